/*
 * Construction stores the device interface, builds the controls, replaces their captions from the
 * Texts classes and reads the device clock once. Get repeats that read, Now copies the PC clock
 * into the controls without sending anything, and Set validates the time edit, merges the picker's
 * date with the edited minutes and writes the result to the device. Every device call goes through
 * the deviceInterface field, and each outcome is reported on the inherited status bar.
 */
#region	used namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SelnoNex.Clock;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;

#endregion	used namespaces

namespace TelnoZo.RxCommander.Base
{
    /// <summary>
    /// Reads and writes the device clock. The date comes from dateTimePicker, and the time of day
    /// from rxTimeEdit as minutes since midnight.
    /// </summary>
    public class FInfo_DateAndTime_Settings : FBaseForm
    {
        #region	declarations of variables of GUI components

        protected Button			buttonSet;
        protected Button			buttonGet;
        protected Button			buttonNow;
        protected DateTimePicker	dateTimePicker;
        protected RxTimeEdit		rxTimeEdit;
        private GroupBox gbDTControler;
        protected System.ComponentModel.Container components = null;

        #endregion	declarations of variables of GUI components

        #region	other declarations of variables

        /// <summary>
        /// Shared by ReadClock and buttonSet_Click. It must not be null, because the constructor's
        /// ReadClock call dereferences it.
        /// </summary>
        protected DeviceInterfaceBase	deviceInterface = null;

        #endregion	other declarations of variables

        #region	method InitializeComponent is required for Windows Forms designer

        /// <summary>
        /// Most Text values set here are overwritten in the constructor. dateTimePicker and
        /// rxTimeEdit sit inside gbDTControler rather than directly on the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonGet = new System.Windows.Forms.Button();
            this.rxTimeEdit = new TelnoZo.RxControls.RxTimeEdit();
            this.buttonNow = new System.Windows.Forms.Button();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.gbDTControler = new System.Windows.Forms.GroupBox();
            this.gbDTControler.SuspendLayout();
            this.SuspendLayout();
            // 
            // conStatusBar
            // 
            this.conStatusBar.Location = new System.Drawing.Point(0, 145);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(202, 22);
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(104, 120);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(88, 23);
            this.buttonSet.TabIndex = 7;
            this.buttonSet.Text = "buttonSet";
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // buttonGet
            // 
            this.buttonGet.Location = new System.Drawing.Point(8, 120);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(88, 23);
            this.buttonGet.TabIndex = 8;
            this.buttonGet.Text = "buttonGet";
            this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            // 
            // rxTimeEdit
            // 
            this.rxTimeEdit.Hour = ((byte)(0));
            this.rxTimeEdit.LabelWidth = ((byte)(100));
            this.rxTimeEdit.Location = new System.Drawing.Point(8, 40);
            this.rxTimeEdit.Minute = ((byte)(0));
            this.rxTimeEdit.MinValue = 0;
            this.rxTimeEdit.Name = "rxTimeEdit";
            this.rxTimeEdit.Size = new System.Drawing.Size(168, 28);
            this.rxTimeEdit.TabIndex = 9;
            this.rxTimeEdit.TextBoxesEnabled = true;
            // 
            // buttonNow
            // 
            this.buttonNow.Location = new System.Drawing.Point(8, 88);
            this.buttonNow.Name = "buttonNow";
            this.buttonNow.Size = new System.Drawing.Size(184, 23);
            this.buttonNow.TabIndex = 10;
            this.buttonNow.Text = "buttonNow";
            this.buttonNow.Click += new System.EventHandler(this.buttonNow_Click);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(8, 16);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(168, 20);
            this.dateTimePicker.TabIndex = 11;
            // 
            // gbDTControler
            // 
            this.gbDTControler.Controls.Add(this.rxTimeEdit);
            this.gbDTControler.Controls.Add(this.dateTimePicker);
            this.gbDTControler.Location = new System.Drawing.Point(8, 8);
            this.gbDTControler.Name = "gbDTControler";
            this.gbDTControler.Size = new System.Drawing.Size(184, 72);
            this.gbDTControler.TabIndex = 12;
            this.gbDTControler.TabStop = false;
            this.gbDTControler.Text = "gbDTControler";
            // 
            // FInfo_DateAndTime_Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(202, 167);
            this.Controls.Add(this.gbDTControler);
            this.Controls.Add(this.buttonNow);
            this.Controls.Add(this.buttonGet);
            this.Controls.Add(this.buttonSet);
            this.Name = "FInfo_DateAndTime_Settings";
            this.Text = "Info_DateAndTime_Settings";
            this.Click += new System.EventHandler(this.FDateAndTime_Settings_Click);
            this.Controls.SetChildIndex(this.conStatusBar, 0);
            this.Controls.SetChildIndex(this.buttonSet, 0);
            this.Controls.SetChildIndex(this.buttonGet, 0);
            this.Controls.SetChildIndex(this.buttonNow, 0);
            this.Controls.SetChildIndex(this.gbDTControler, 0);
            this.gbDTControler.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region	private methods

        /// <summary>
        /// Returns true when the values are valid. Only the time edit is checked, because the
        /// picker cannot hold an invalid date.
        /// </summary>
        private bool ValuesError_Check()
        {
            // A false result makes buttonSet_Click show the wrong-values message and skip the
            // device write entirely.
            return rxTimeEdit.IsOK();
        }

        #endregion	private methods

        #region	Constructors

        public FInfo_DateAndTime_Settings(DeviceInterfaceBase deviceInterface)
        {
            this.deviceInterface = deviceInterface;

            // ReadClock below writes into the controls, so it must run after InitializeComponent.
            // deviceInterface is assigned first for the same reason.
            InitializeComponent();

            this.Text = TextsDateAndTime.szWindowTitle;

            buttonSet.Text = TextsButtons.szSet;
            buttonGet.Text = TextsButtons.szGet;
            buttonNow.Text = TextsDateAndTime.szButtonNow;
            gbDTControler.Text = TextsDateAndTime.szGBDTController;
            rxTimeEdit.Text = TextsDateAndTime.szRxTimeEdit;

            ReadClock();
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
            // Runs whether or not disposing is true, so the base form can release its own
            // resources in both cases.
            base.Dispose(disposing);
        }

        #endregion	Constructors

        #region	event methods

        protected void buttonSet_Click(object sender, System.EventArgs e)
        {
            // check values
            if(ValuesError_Check() == false)
            {
                // Wrong Values MessageBox

                TextsMessages.WrongValuesMessageBox_Show();
            }
            else
            {
                Info_DateTime	clock = new Info_DateTime();
                DateTime		dt = dateTimePicker.Value;

                // Copies the picker's date into the device structure before the time of day is
                // overwritten below.
                clock.FromSysDateTime(ref dt);
                // This runs after FromSysDateTime, so the time from rxTimeEdit replaces whatever
                // time the picker held. Seconds are zeroed because the edit has no seconds field.
                clock.HoursInMinutes_Set(rxTimeEdit.Value);
                clock.bSecond = 0;


                // The whole structure is sent in one call, so the date and the time reach the
                // device together.
                RxErrors	eResult =
                    deviceInterface.Info_DateTime_Set(
                    ref clock);

                // One call reports both outcomes from the result code, unlike ReadClock, which
                // picks a different status method for success and for failure.
                StatusBar_OperationState(eResult);
            }
        }

        protected void buttonGet_Click(object sender, System.EventArgs e)
        {
            // Rereads the device, discarding any unsent edits in the controls.
            ReadClock();
        }

        protected void buttonNow_Click(object sender, System.EventArgs e)
        {
            // This only fills the controls with the PC time. Nothing is sent until Set is pressed.
            // Example: 14:35 gives 35 + 14*60 = 875. The maximum, 1439, fits in UInt16.
            DateTime		dt = DateTime.Now;

            dateTimePicker.Value = dt;
            rxTimeEdit.Value = (UInt16)(dt.Minute + dt.Hour * 60);
        }

        protected void ReadClock()
        {
            Info_DateTime	clock = new Info_DateTime();

            // On failure the controls keep their previous values; only the status bar reports the
            // failure.
            if(deviceInterface.Info_DateTime_Get(ref clock) == RxErrors.RxE_ERR_OK)
            {
                // The picker receives the full converted value, but the time of day the user edits
                // comes from the next line.
                dateTimePicker.Value = clock.ToSysDateTime();
                rxTimeEdit.Value = clock.HoursInMinutes_Get();

                // Passes the success code explicitly, since this branch is reached only when the
                // read returned RxE_ERR_OK.
                StatusBar_OpReadOk(RxErrors.RxE_ERR_OK);
            }
            else
                StatusBar_OpReadFail();
        }

        /// <summary>
        /// Wired to the form's own Click, so a click on an empty area of the form closes the
        /// dialog.
        /// </summary>
        protected void FDateAndTime_Settings_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion	event methods

    }
}
