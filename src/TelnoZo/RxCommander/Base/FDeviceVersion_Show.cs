/*
 * Shows a small window with the connected device's identification. The constructor asks the given
 * device interface for version data and, only if that succeeds, for the serial number and
 * production time, then writes the formatted results into labels. All querying happens once, when
 * the window is built, and the window does not refresh afterwards; its one action is the close
 * button.
 */
#region	used namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SelnoNex.Clock;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

#endregion used namespaces

namespace TelnoZo.RxCommander.Base
{
    public class FDeviceVersion_Show : FBaseForm	// Loads and shows device version
    {
        #region declarations of variables of GUI components

        protected Label			labelDeviceVersion;
        protected Button		buttonOK;
        protected Label			labelVersionText;
        protected Label			labelSerialNumber;
        protected Container		components;

        #endregion declarations of variables of GUI components

        #region	constructors and destructors

        /// <summary>
        /// Designer texts are replaced with localized ones before any query, so the labels read
        /// sensibly whichever query fails. If the version query fails, the version label gets a
        /// fixed message and the serial label keeps only its localized prefix.
        /// </summary>
        public FDeviceVersion_Show(DeviceInterfaceBase deviceInterface)
        {
            // Required designer variable.
            this.components = null;

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            buttonOK.Text = TextsButtons.szClose;	//"Close";
            this.Text = TextsBase_VersionGet.szWindowTitle;
            labelVersionText.Text = TextsBase_VersionGet.szVesionTexts;
            labelDeviceVersion.Text = "";
            labelSerialNumber.Text = TextsBase_VersionGet.szSerialNumber[0];

            Identification_DeviceVersion	di = new Identification_DeviceVersion();

            if(deviceInterface.Identification_Version_Get(ref di) == RxErrors.RxE_ERR_OK)
            {
                // Builds three lines: the device family, then major.minor of the version, then
                // common.derivation of the interface, with both second parts passed to
                // RxConvert.ToString with a width argument of 3.
                labelDeviceVersion.Text = di.deviceFamily.ToString() +
                                          "\n" + di.bVersionMajor + "." +
                                          RxConvert.ToString(di.wVersionMinor, 3) +
                                          "\n" + di.bInterfaceCommon + "." +
                                          RxConvert.ToString(di.bInterfaceDerivation, 3);

                Identification_SerialNumber	si = default(Identification_SerialNumber);

                // Queried only after the version call succeeded; if this call fails, the serial
                // label keeps just the prefix set earlier.
                if(deviceInterface.Identification_SerialNumber_Get(ref si) == RxErrors.RxE_ERR_OK)
                {
                    labelSerialNumber.Text = TextsBase_VersionGet.szSerialNumber[0]
                        + si.dwNumber + TextsBase_VersionGet.szSerialNumber[1];

                    // A zero time field means no production time is stored, so N/A is appended;
                    // any other value is taken as seconds and converted to a date and time.
                    if(si.dwTime != 0)
                    {
                        Info_DateTime	madeTime = new Info_DateTime();

                        ClockConvertors.ConvertSecondsToTime(
                            si.dwTime, ref madeTime);

                        labelSerialNumber.Text += madeTime.ToString();
                    }
                    else
                    {
                        labelSerialNumber.Text += " N/A";
                    }
                }
            }
            else
                labelDeviceVersion.Text = "zařízení není připojeno";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion	constructors and destructors

        #region	Windows Form Designer generated code

        /// <summary>
        /// The placeholder texts set here are all overwritten by the constructor. conStatusBar is
        /// not declared in this class, so it comes from the base form. Each SetChildIndex moves its
        /// control to index 0, which leaves the last one, the status bar, in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDeviceVersion = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelVersionText = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // conStatusBar
            // 
            this.conStatusBar.Location = new System.Drawing.Point(0, 145);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(234, 22);
            // 
            // labelDeviceVersion
            // 
            this.labelDeviceVersion.Location = new System.Drawing.Point(104, 8);
            this.labelDeviceVersion.Name = "labelDeviceVersion";
            this.labelDeviceVersion.Size = new System.Drawing.Size(128, 56);
            this.labelDeviceVersion.TabIndex = 0;
            this.labelDeviceVersion.Text = "devices";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(72, 120);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelVersionText
            // 
            this.labelVersionText.Location = new System.Drawing.Point(8, 8);
            this.labelVersionText.Name = "labelVersionText";
            this.labelVersionText.Size = new System.Drawing.Size(88, 56);
            this.labelVersionText.TabIndex = 2;
            this.labelVersionText.Text = "names";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(8, 64);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(224, 56);
            this.labelSerialNumber.TabIndex = 3;
            this.labelSerialNumber.Text = "labelSerialNumber";
            // 
            // FDeviceVersion_Show
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(234, 167);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.labelVersionText);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelDeviceVersion);
            this.Name = "FDeviceVersion_Show";
            this.Text = "FDeviceVersion_Show";
            this.Controls.SetChildIndex(this.labelDeviceVersion, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.labelVersionText, 0);
            this.Controls.SetChildIndex(this.labelSerialNumber, 0);
            this.Controls.SetChildIndex(this.conStatusBar, 0);
            this.ResumeLayout(false);
        }

        #endregion	Windows Form Designer generated code

        #region	event methods

        protected void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion	event methods
    }
}
