/*
 * A dialog for editing a SettingsBase: the language, whether connected devices are remembered, and
 * the refresh time. The constructor creates the controls in code, stacking them in rows, and then
 * loads a copy of the given settings through MyData. After the dialog closes, the caller reads
 * MyData, whose getter copies the control values back into that copy, so the caller's own object
 * stays unchanged unless it takes the returned one. DialogResult becomes OK only when the OK
 * button is pressed while the refresh time is valid.
 */
#region	used namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;

#endregion	used namespaces

namespace TelnoZo.RxCommander.Base
{
    public class FSettingsBase_Settings : FBaseForm
    {
        #region	some used classes declarations

        protected RxComboBox	cntLanguage;
        protected RxCheckBox	cntRemeberConectedDevices;
        protected RxExtEditLONG cntRefreashTime;
        protected Button		buttonOK;
        protected Button		buttonCancel;

        #endregion some used classes declarations

        protected SettingsBase settingsBase;

        #region	Constructors

        protected System.ComponentModel.Container components = null;

        /// <summary>
        /// Rows are 28 px apart and the buttons are 24 px high, so iNextY goes 4, 32, 60, 88 and
        /// ends at 112, which becomes the client height at a width of 360.
        /// </summary>
        public FSettingsBase_Settings(SettingsBase settingsBase)
        {
            InitializeComponent();
            SuspendLayout();

            // Preset so that closing with the Cancel button, the Escape key or the window box
            // reports Cancel; only buttonOK_Click changes it.
            DialogResult = DialogResult.Cancel;	// behind Cancel button

            this.Text = TextsBase_SelectLanguage.szWindowTitle;

            // add controls
            int			iNextY = 4;
            cntLanguage = new RxComboBox();
            cntLanguage.Name = "cntLanguage";
            cntLanguage.Location = new Point(4, iNextY);
            cntLanguage.Size = new Size(360, 28);
            cntLanguage.ValueBoxWidth = 180;
            cntLanguage.Text = TextsBase_SelectLanguage.szItemsNames[0];
            // MyData passes Language straight to the combo's Value and reads it back the same way,
            // so the order of these items must match the numbers stored in Language.
            for(int i = 0; i < TextsBase_SelectLanguage.szImplemented_Languages.Count; i++)
                cntLanguage.Items.Add(TextsBase_SelectLanguage.szImplemented_Languages.GetText(i));
            // This selection is only a placeholder; MyData overwrites it with the stored language.
            cntLanguage.Value = 0;
            Controls.Add(cntLanguage);

            iNextY += 28;

            cntRemeberConectedDevices = new RxCheckBox();
            cntRemeberConectedDevices.Name = "cntRemeberConectedDevices";
            cntRemeberConectedDevices.Location = new Point(4, iNextY);
            cntRemeberConectedDevices.Size = new Size(360, 28);
            cntRemeberConectedDevices.Text = TextsBase_SelectLanguage.szItemsNames[1];
            cntRemeberConectedDevices.Value = false;
            Controls.Add(cntRemeberConectedDevices);

            iNextY += 28;

            cntRefreashTime = new RxExtEditLONG();
            cntRefreashTime.Name = "cntRefreashTime";
            cntRefreashTime.Location = new Point(4, iNextY);
            cntRefreashTime.Size = new Size(360, 28);
            cntRefreashTime.ValueBoxWidth = 180;
            cntRefreashTime.Text = TextsBase_SelectLanguage.szItemsNames[2];
            // Starts from MIN_REFRESH_SEC; the real value is loaded later through MyData.
            cntRefreashTime.Value = new RxLONG(
                SettingsBase.MIN_REFRESH_SEC,
                SettingsBase.MIN_REFRESH_SEC,
                1000);
            Controls.Add(cntRefreashTime);

            iNextY += 28;

            int		iNextX = 4;
            buttonOK = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Location = new Point(iNextX, iNextY);
            buttonOK.Size = new Size(180, 24);
            buttonOK.Text = TextsButtons.szOk;
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            Controls.Add(buttonOK);

            // Cancel sits to the right of OK, at x 4 and 184, each 180 wide, so together they fill
            // the 360 px row.
            iNextX += 180;

            buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Location = new Point(iNextX, iNextY);
            buttonCancel.Size = new Size(180, 24);
            buttonCancel.Text = TextsButtons.szCancel;
            buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            Controls.Add(buttonCancel);

            iNextY += 24;

            ResumeLayout(false);

            this.WindowClientSizeSet(360, iNextY);

            // set at last as it accesses forms controls !
            this.MyData = settingsBase;

            // menu buttons possibility
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The setter clones its input and needs the controls to exist already. The getter writes
        /// the current control values into that clone and returns it, so each read reflects the
        /// dialog as it stands. LastCOM and LastAdr are not shown in the dialog and pass through
        /// the clone unchanged.
        /// </summary>
        public SettingsBase MyData
        {
            set
            {
                settingsBase = (SettingsBase)value.Clone();

                cntLanguage.Value = (uint)settingsBase.Language;
                cntRemeberConectedDevices.Value = settingsBase.RemeberConectedDevices;
                cntRefreashTime.ValueL = settingsBase.RefreashTime;
            }
            get
            {
                settingsBase.Language = (int)cntLanguage.Value;
                settingsBase.RemeberConectedDevices = cntRemeberConectedDevices.Value;
                settingsBase.RefreashTime = cntRefreashTime.ValueL;

                return settingsBase;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion	Constructors

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // conStatusBar
            // 
            this.conStatusBar.Location = new System.Drawing.Point(0, 137);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(282, 22);
            // 
            // FSettingsBase_Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(282, 159);
            this.Name = "FSettingsBase_Settings";
            this.Text = "FSettingsBase_Settings";
            this.ResumeLayout(false);

        }
        #endregion

        #region	event methods

        protected void buttonOK_Click(object sender, System.EventArgs e)
        {
            // An invalid refresh time leaves the dialog open, with DialogResult still Cancel.
            if(!cntRefreashTime.IsOK())
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        protected void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion	event methods
    }
}
