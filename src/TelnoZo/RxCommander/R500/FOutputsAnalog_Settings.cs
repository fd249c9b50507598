/*
 * Shows a window with one tab for each analog output channel that the device reports as manned,
 * and puts a CntOutputsAnalog_ChannelSettings control on each tab. The form is also the
 * ICallbackReadSave for those controls. A channel control passes itself to SaveTo or ReadFrom, and
 * the form moves that channel's settings between the control and the device, then reports the
 * outcome on the status bar. The device's producer settings are read into the shared constants
 * object before any control is built. A device with no analog outputs makes the constructor throw,
 * so no window is built. The menu offers closing the window and opening a modal view of the actual
 * output states.
 */
namespace TelnoZo.RxCommander.R500
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TelnoZo.Controlers;
    using TelnoZo.Controlers.R500;
    using TelnoZo.Controlers.Base;

    using TelnoZo.RxTypes;
    using TelnoZo.RxControls;

    using TelnoZo.RxCommander;
    using TelnoZo.RxCommander.Base;

    /// <summary>
    /// Summary description for FOutputsAnalog_Settings.
    /// </summary>
    public class FOutputsAnalog_Settings : FBaseMenuForm, ICallbackReadSave
    {
        private System.ComponentModel.Container components = null;

        private TabControl tabControl;
        /// <summary>
        /// Indexed by channel number and sized to the maximum channel count, so the slots of
        /// unmanned channels stay null.
        /// </summary>
        private TabPage[] pages = null;

        private CntOutputsAnalog_ChannelSettings[] channels = null;

        protected DeviceInterfaceR500 device = null;
        
        /// <summary>
        /// Built once per window and shared by every channel control; its mannedDev holds the count
        /// and mask of channels the device reports.
        /// </summary>
        private OutputsAnalog_ChannelSettings_Constants constants;

        public FOutputsAnalog_Settings( DeviceInterfaceR500 device)
        {
            this.device = device;
            // The constants are read from the device before InitializeComponent, so a failed read
            // or a zero count ends construction before any control exists.
            constants = new OutputsAnalog_ChannelSettings_Constants( this, device);

            if(constants.mannedDev.OutputsAnalog_Count == 0)
                throw new Exception_FeatureIsNotManned();

            InitializeComponent();

            SuspendLayout();

            
            Text = TextsOutputsAnalog.szWindowTitle;

            //
            // tabControl
            //
            tabControl = new TabControl();
            tabControl.Location = new System.Drawing.Point( 4, 4);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.TabIndex = 0;
            Controls.Add(tabControl);
            //
            // Definice stranek a jejich vlastnich objektu
            //
            CntOutputsAnalog_ChannelSettings refChannelSettings = null;
            
            // The arrays use the producer's maximum count rather than the device's count, so slot
            // i always equals channel i. This needs outAnalogMask to have at least
            // OutputsAnalog_CountMax entries.
            pages = new TabPage[ ProducerSettings.OutputsAnalog_CountMax];
            channels = new CntOutputsAnalog_ChannelSettings[ ProducerSettings.OutputsAnalog_CountMax];
            for( int i = 0; i < channels.Length; i++)
            {
                // Toto je vynechano jen pro nevyuziti objektu
                // je to zcela zpetne kompatibilni
                if( constants.mannedDev.outAnalogMask[ i] != EDeviceManned.Manned)
                    continue;

                TabPage page1 = new TabPage(
                    TextsOutputsAnalog.ChannelName(i));
                tabControl.Controls.Add( page1);
                pages[i] = page1;

                // Each control receives its channel number, this form as its read/save callback,
                // and the shared constants.
                refChannelSettings = new CntOutputsAnalog_ChannelSettings( i, this, constants);
                page1.Controls.Add( refChannelSettings);
                channels[i] = refChannelSettings;
            }
            
            // Velikost se odvozuje od posledniho pouziteho CntOUtputsAnalog_ChannelSettings
            tabControl.Size = RxControl.Tab_Size(
                refChannelSettings.Size.Width,
                refChannelSettings.Size.Height);

            // The client height is the tab height plus 8 pixels, and the width is the tab width
            // unchanged.
            int iHeight = tabControl.Size.Height + 8;

            ResumeLayout( false);
            // The client size is set after ResumeLayout, once the tab control has its final size.
            WindowClientSizeSet( tabControl.Size.Width, iHeight);
        }

        /// <summary>
        /// Builds two top-level menus: the first holds only Close, and the second holds only the
        /// actual-states window.
        /// </summary>
        protected override RxMenuItem[] MenuItems_GetAll()
        {
            RxMenuItem[] aMenuFile = new RxMenuItem[] {
                    new RxMenuItem( TextsOutputsAnalog.aszMenuFile[ 0], new EventHandler(MenuFile_Close))
            };
            RxMenuItem[] aMenuShow = new RxMenuItem[] {
                    new RxMenuItem( TextsOutputsAnalog.aszMenuItems[ 0] /* Aktualni_stav */, new EventHandler(MenuShow_ActualStatesShow))
            };

            return new RxMenuItem[] {
                new RxMenuItem( TextsOutputsAnalog.aszMainMenu[ 0] /* Soubor */, (EventHandler)null, aMenuFile),
                new RxMenuItem( TextsOutputsAnalog.aszMainMenu[ 1] /* Ostatni */, (EventHandler)null, aMenuShow)
            };
        }

        /// <summary>
        /// Funkce zobrazi okno FOutputs_ActualStatesShow
        /// </summary>
        /// <param name="sender">Instance odesilatele</param>
        /// <param name="e">Argumenty udalosti</param>
        public void MenuShow_ActualStatesShow(object sender, EventArgs e)
        {
            // The window is shown modally with this form as owner, so the handler returns only
            // after the user closes it.
            FOutputs_ActualStatesShow frm = new FOutputs_ActualStatesShow( device);
            frm.ShowDialog( this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing)
        {
            if( disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // conStatusBar
            //
            conStatusBar.Location = new Point( 0, 251);
            conStatusBar.Name = "conStatusBar";
            conStatusBar.Size = new System.Drawing.Size(292, 22);
            //
            // Form1
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FOutputsAnalog_Settings";
            this.Text = "FOutputsAnalog_Settings";
        }
        #endregion

        #region ICallbackReadSave Members

        public bool SaveTo( object oCaller, EMediumType eMedium)
        {
            // Starts at operation_is_not_implemented, so a medium that performs no operation is
            // reported as a failure.
            RxErrors eError = RxErrors.operation_is_not_implemented;

            // A caller that is not an analog channel control gets false back, and the status bar
            // is left unchanged.
            if( !( oCaller is CntOutputsAnalog_ChannelSettings))
                return false;
            CntOutputsAnalog_ChannelSettings refUnit = (CntOutputsAnalog_ChannelSettings) oCaller;

            // The values are taken from the control before the device call, so they reflect what
            // the user has entered at this moment.
            OutputsAnalog_ChannelSettings _Data = refUnit.MyData;
            // Only the channel bits of the medium are tested. Only Device does any work. File,
            // Serial and User leave eError at its starting value, so they return false.
            switch( eMedium & EMediumType.Channel_Mask)
            {
                case EMediumType.Device:
                    eError = device.OutputsAnalog_ChannelSettings_Set( refUnit.ChannelIndex, ref _Data);
                    break;
                case EMediumType.File:
                    break;
                case EMediumType.Serial:
                    break;
                case EMediumType.User:
                    break;
            }
            // The status bar is updated whatever the medium, and the result is true only for
            // RxErrors.Success.
            StatusBar_OperationState(eError);
            return eError == RxErrors.Success;            
        }

        public bool ReadFrom( object oCaller, EMediumType eMedium)
        {
            RxErrors eError = RxErrors.operation_is_not_implemented;

            if( !( oCaller is CntOutputsAnalog_ChannelSettings))
                return false;
            CntOutputsAnalog_ChannelSettings refUnit = (CntOutputsAnalog_ChannelSettings) oCaller;

            // The read goes into a fresh object, and the control is updated only after the read
            // succeeds.
            OutputsAnalog_ChannelSettings _Data = new OutputsAnalog_ChannelSettings();
            switch( eMedium & EMediumType.Channel_Mask)
            {
                case EMediumType.Device:
                    eError = device.OutputsAnalog_ChannelSettings_Get( refUnit.ChannelIndex, ref _Data);
                    break;
                case EMediumType.File:
                    break;
                case EMediumType.Serial:
                    break;
                case EMediumType.User:
                    break;
            }

            // NotSupportedByThisDevice shows a read failure, while BufferOverrun and
            // ReadMaterialCorrupted show a bad read. Every other non-success code, including the
            // untouched operation_is_not_implemented, shows "not implemented". Each of these
            // returns false and leaves the control unchanged.
            switch( eError)
            {
                case RxErrors.NotSupportedByThisDevice:
                    StatusBar_OpReadFail();
                    return false;
                case RxErrors.BufferOverrun:
                case RxErrors.ReadMaterialCorrupted:
                    StatusBar_OpReadBad();
                    return false;
                case RxErrors.Success:
                    break;
                default:
                    StatusBar_OpNotImplemented();
                    return false;
            }
            // This is reached only on Success, so a failed read never overwrites what the user
            // sees.
            refUnit.MyData = _Data;
            StatusBar_OpReadOk( eError);
            return true;
        }

        #endregion
    }
}
