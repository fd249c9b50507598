/*
 * Holds the settings editor for binary output channels: a per-channel control and the tabbed
 * window that hosts it. Each control stacks editors for function, logic, control input, current
 * check, servo logic and hysteresis, plus Get and Set buttons. Both buttons and the control's
 * construction call back into the window through ICallbackReadSave. The window creates a tab for
 * each manned channel but builds a channel's control only when its tab is first shown. It uses a
 * table to turn a tab position into a channel number. Choosing a function enables only the editors
 * that function uses. Choosing a control input resets the hysteresis from that input's allowed
 * range.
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
    /// A single binary output channel. Its MyData property converts between the editor values and
    /// an OutputsBinary_ChannelSettings object.
    /// </summary>
    public class CntOutputsBinary_ChannelSettings : UserControl
    {
        private Button[] buttons = null;

        private OutputsBinary_ChannelSettings_Constants constants;
        /// <summary>
        /// The owner that does the actual device read and write; it receives this control as the
        /// caller.
        /// </summary>
        private ICallbackReadSave readSave = null;
        protected int iChannelIndex = 0;
        private System.ComponentModel.Container components = null;
        public int ChannelIndex
        {
            get
            {
                return iChannelIndex;
            }
        }


        /// <summary>
        /// The getter builds a new settings object from the current editor values each time it is
        /// read. The setter pushes the values of a settings object into the editors.
        /// </summary>
        public OutputsBinary_ChannelSettings MyData
        {
            get
            {
                OutputsBinary_ChannelSettings _Data = new OutputsBinary_ChannelSettings();
				_Data.bFunction = valFunction.ValueB;
				_Data.bLogic = valLogic.ValueB;
				_Data.bControlInput = valControlInput.ValueB;
				_Data.bfUseCurrentCheck = valCurrentCheck.Value;
				_Data.bServoLogic = valServoLogic.ValueB;
				_Data.iHysteresis = valServoHysteresis.ValueS;

                return _Data;
            }
            set
            {
				valFunction.ValueB = value.bFunction;
				valLogic.ValueB = value.bLogic;
                // The hysteresis is reset from the new input's range before the stored hysteresis
                // is assigned below, so the value read from the device is the one that remains.
                this.ControlInputChange( value.bControlInput);
				valControlInput.ValueB = value.bControlInput;
				valCurrentCheck.Value = value.bfUseCurrentCheck;
				valServoLogic.ValueB = value.bServoLogic;
				valServoHysteresis.ValueS = value.iHysteresis;
            }
        }

		/// <summary>
		/// Sets the hysteresis editor from a quarter of the absolute span between the input's
		/// allowed maximum and minimum, cast to short. For example, a maximum of 1000 and a minimum
		/// of 200 give 800 / 4 = 200. The index must be valid for constants.inputAnalog.
		/// </summary>
		protected void ControlInputChange( int iInputIndex)
		{
			valServoHysteresis.Value = new RxLONG(
				0, 0,
				(short) ( Math.Abs( constants.inputAnalog[ iInputIndex].iValueAllowed_Max - constants.inputAnalog[ iInputIndex].iValueAllowed_Min)/4));
		}

        private void valControlInput_RxValueIsChanged(object oSender, uint dwValue)
        {
			// The selected combo index is used directly as the analog input index, which matches
			// the order in which input names were added in the constructor.
			ControlInputChange( (int)dwValue);
        }

        /// <summary>
        /// Only the hysteresis editor is validated; the combo and check values are accepted as they
        /// are.
        /// </summary>
        private bool ValuesError_Check()
        {
			if( !valServoHysteresis.IsOK())
				return false;

            return true;
        }

        /// <summary>
        /// Funkce nacte nastaveni kanalu z pristroje
        /// </summary>
        /// <param name="sender">Instance OBJECT odesilatele</param>
        /// <param name="e">Argumenty udalosti</param>
        public void MenuFile_ReadFromDev(object sender, EventArgs e)
        {
			readSave.ReadFrom( this, EMediumType.Device);
        }

        /// <summary>
        /// Funkce zapise nastaveni kanalu do pristroje
        /// </summary>
        /// <param name="sender">Instance OBJECT odesilatele</param>
        /// <param name="e">Argumenty udalosti</param>
        public void MenuFile_WriteToDev(object sender, EventArgs e)
        {
            // Invalid values show a message box, and nothing is sent to the device.
            if( !ValuesError_Check())
            {
                TextsMessages.WrongValuesMessageBox_Show();
                return;
            }
			readSave.SaveTo( this, EMediumType.Device);
        }

        private void valFunction_RxValueIsChanged(object oSender, uint dwValue)
        {
            SuspendLayout();

			// Every dependent editor is disabled first, so any function code not handled below
			// (for example 0 or above 14) leaves all of them disabled. valLogic is never touched
			// here and stays enabled.
			valControlInput.Enabled = false;
			valCurrentCheck.Enabled = false;
			valServoLogic.Enabled = false;
			valServoHysteresis.Enabled = false;

			switch( dwValue)
			{
					// Nastav relé
				case 1: // Reléový                                                           
				case 2: // Omezovač podpětí rychlého stoupání                                       
				case 3: // Omezovač přetížení                                       
				case 4:	// Omezovač přetížení s omezeným doběhem sepnutí                                            
					// Codes 1 to 4 enable hysteresis, current check and control input, but not
					// servo logic.
					valServoHysteresis.Enabled = true;
					valCurrentCheck.Enabled = true;
					valControlInput.Enabled = true;
					break;

				case 5:	//Časovač po vynechání impulsů                                             
				case 6:  // Interní světelná signalizace                                             
				case 7:	// Pulsní zkušební výstup                       
				case 8:  // Zkušební výstup řízený ostatními vstupy
				case 9:	// Povelový výstup 1 s                         
					// Codes 5 to 9 and 14 keep all four dependent editors disabled.
					break;

					// Deaktivuj relé
				case 10: // Servisní
				case 12: // Servisní přetíž. s řízeným návratem
				case 13: // Servisní-časovač návratu
					// Codes 10, 12 and 13 enable hysteresis and control input only.
					valServoHysteresis.Enabled = true;
					valControlInput.Enabled = true;
					break;
				case 11: // Diferenční
					// Code 11 is the only one that enables servo logic, together with control
					// input and hysteresis.
					valControlInput.Enabled = true;
					valServoLogic.Enabled = true;
					valServoHysteresis.Enabled = true;
					break;
				case 14:// Generátor Water-PWM
					break;
			}
            ResumeLayout();
        }
        

		private RxComboBox valFunction = null;
		private RxComboBox valLogic = null;
		private RxComboBox valControlInput = null;
		private RxCheckBox valCurrentCheck = null;
		private RxComboBox valServoLogic = null;
		private RxExtEditLONG valServoHysteresis = null;

		public CntOutputsBinary_ChannelSettings( int iChannelIndex, 
			ICallbackReadSave readSave,
			OutputsBinary_ChannelSettings_Constants constants)
		{
            this.iChannelIndex = iChannelIndex;
            this.readSave = readSave;
			this.constants = constants;
            
            InitializeComponent();

            SuspendLayout();

			// id supplies consecutive tab indexes for the editors and then the buttons. iRow moves
			// down 28 pixels for each editor row.
			int id = 0;
			int iRow = 4;
			valFunction = new RxComboBox();
			valFunction.Location = new Point( 4, iRow);
			valFunction.Size = new Size( 360, 28);
			valFunction.ValueBoxWidth = 180;
			valFunction.Text = TextsOutputsBinary.aszChannelItems[ id];
			valFunction.TabIndex = id++;
			valFunction.RxValueIsChanged += new DValueIsChanged(this.valFunction_RxValueIsChanged);
			// The function list comes from the device constants, so a function's combo index
			// follows the order of channelFunctions.
			for( int i = 0; i < constants.channelFunctions.Length; i++)
				valFunction.Items.Add( constants.channelFunctions[i].szName);
			this.Controls.Add( valFunction);
			iRow += 28;
			
			valLogic = new RxComboBox();
			valLogic.Location = new Point( 4, iRow);
			valLogic.Size = new Size( 360, 28);
			valLogic.ValueBoxWidth = 180;
			valLogic.Text = TextsOutputsBinary.aszChannelItems[ id];
			valLogic.TabIndex = id++;
			for( int i = 0; i < TextsOutputsBinary.aszLogic.Length; i++)
				valLogic.Items.Add( TextsOutputsBinary.aszLogic[i].Text);
			this.Controls.Add( valLogic);
			iRow += 28;
			
			valControlInput = new RxComboBox();
			valControlInput.Location = new Point( 4, iRow);
			valControlInput.Size = new Size( 360, 28);
			valControlInput.ValueBoxWidth = 180;
			valControlInput.Text = TextsOutputsBinary.aszChannelItems[ id];
			valControlInput.TabIndex = id++;
			// One entry is added for each analog input the device reports, which is what makes the
			// combo index usable as an input index.
			for( int i = 0; i < constants.mannedDev.inAnalog.bCount; i++)
				valControlInput.Items.Add( TextsInputsAnalog.ChannelName(i));
			valControlInput.RxValueIsChanged += new DValueIsChanged(this.valControlInput_RxValueIsChanged);
			this.Controls.Add( valControlInput);
			iRow += 28;
			
			valCurrentCheck = new RxCheckBox();
			valCurrentCheck.Location = new Point( 4, iRow);
			valCurrentCheck.Size = new Size( 360, 28);
			valCurrentCheck.Text = TextsOutputsBinary.aszChannelItems[ id];
			valCurrentCheck.TabIndex = id++;
			iRow += 28;
			
			valServoLogic = new RxComboBox();
			valServoLogic.Location = new Point( 4, iRow);
			valServoLogic.Size = new Size( 360, 28);
			valServoLogic.ValueBoxWidth = 180;
			valServoLogic.Text = TextsOutputsBinary.aszChannelItems[ id];
			valServoLogic.TabIndex = id++;
			for( int i = 0; i < TextsOutputsBinary.aszServoLogic.Length; i++)
				valServoLogic.Items.Add( TextsOutputsBinary.aszServoLogic[i].Text);
			this.Controls.Add( valServoLogic);
			iRow += 28;
			
			valServoHysteresis = new RxExtEditLONG();
			valServoHysteresis.Location = new Point( 4, iRow);
			valServoHysteresis.Size = new Size( 360, 28);
			valServoHysteresis.ValueBoxWidth = 180;
			valServoHysteresis.Text = TextsOutputsBinary.aszChannelItems[ id];
			valServoHysteresis.TabIndex = id++;
			this.Controls.Add( valServoHysteresis);
			iRow += 28;

            // tlacitka
            buttons = new Button[ 2];
            // The 360-pixel row is split evenly between the buttons: 360 / 2 = 180 each, placed at
            // x = 4 and x = 184.
            int iButtonWidth = 360;
            iButtonWidth /= buttons.Length;
            int iCol = 4;
            for( int i = 0; i < buttons.Length; i++)
            {
                Button _Button = buttons[ i] = new Button();
                _Button.Location = new Point( iCol, iRow);
                iCol += iButtonWidth;
                _Button.Name = "button" + id.ToString();
                _Button.TabIndex = id++;
                _Button.Size = new Size( iButtonWidth, 24);
                Controls.Add( _Button);
            }
            buttons[ 0].Text = TextsButtons.szGet;
            buttons[ 0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
            buttons[ 1].Text = TextsButtons.szSet;
            buttons[ 1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
            iRow += 24;


            ResumeLayout( false);
            // After six rows, iRow is 4 + 6 × 28 = 172, and the buttons add 24 to make 196, so the
            // control is 368 × 200.
            this.Size = new Size( 368, iRow + 4);

			// Creating the control immediately reads the channel from the device through the
			// owner, so readSave and the device must be usable by the time the constructor runs.
			readSave.ReadFrom( this, EMediumType.Device);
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
            // CntOutputsBinary_ChannelSettings
            //
            this.Size = new System.Drawing.Size(408, 344);
        }
        #endregion
    }


    /// <summary>
    /// Summary description for FOutputsBinary_Settings.
    /// </summary>
    public class FOutputsBinary_Settings : FBaseForm, ICallbackReadSave
    {
        private System.ComponentModel.Container components = null;

        protected TabControl tabControl;
        protected TabPage[] pages = null;

        protected CntOutputsBinary_ChannelSettings[] channels = null;

        protected DeviceInterfaceR500 device = null;
        
        protected OutputsBinary_ChannelSettings_Constants constants;

        /// <summary>
        /// Maps a tab position to a channel number. Only the first manned-count entries are filled,
        /// and the rest stay 0. For example, if channels 0, 2 and 3 are manned, the table starts 0,
        /// 2, 3, so tab 1 edits channel 2.
        /// </summary>
        protected int[] aiRelaysMaskTable;

        public FOutputsBinary_Settings( DeviceInterfaceR500 device)
        {
            this.device = device;
            constants = new OutputsBinary_ChannelSettings_Constants( this, device);

            InitializeComponent();

            SuspendLayout();

            
            Text = TextsOutputsBinary.szWindowTitle;

            //
            // tabControl
            //
            tabControl = new TabControl();
            tabControl.Location = new System.Drawing.Point( 4, 4);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.TabIndex = 0;
            // Tab changes build the selected channel's control when it is first needed.
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            Controls.Add(tabControl);
            int id = 0;

            aiRelaysMaskTable = new int[ OutputsBinary_Constants.Number];
            pages = new TabPage[ OutputsBinary_Constants.Number];
            channels = new CntOutputsBinary_ChannelSettings[ OutputsBinary_Constants.Number];
            // Only pages are created here, and channels[] stays all null until ChangePage fills a
            // slot.
            for( int i = 0; i < channels.Length; i++)
            {
                if( constants.mannedDev.outBinaryMask[ i] != EDeviceManned.Manned)
                    continue;

                TabPage page = new TabPage(
                    TextsOutputsBinary.ChannelName(i));
                tabControl.Controls.Add( page);
                pages[i] = page;

                aiRelaysMaskTable[ id++] = i;
            }
            ResumeLayout( false);
            // Builds the first tab's control now, so its size is available below to set the tab
            // size.
            ChangePage( 0);
            
            //
            // Velikost se odvozuje od prvniho pouziteho CntOutputsBinary_ChannelSettings
            CntOutputsBinary_ChannelSettings refChannelSettings = channels[ aiRelaysMaskTable[ 0]];
            if( null != refChannelSettings)
                tabControl.Size = RxControl.Tab_Size(
                    refChannelSettings.Size.Width,
                    refChannelSettings.Size.Height);
            
            WindowClientSizeSet( tabControl.Size.Width, tabControl.Size.Height);
        }

        /// <summary>
        /// Turns a tab position into a channel number and builds that channel's control once. A
        /// channel that already has a control, or that has no page, is left alone. Building the
        /// control also reads the channel from the device.
        /// </summary>
        public void ChangePage( int iIndex)
        {
            iIndex = aiRelaysMaskTable[ iIndex];
            if( null != channels[ iIndex])
                return;

            //
            // Definice stranek a jejich vlastnich objektu
            //
            if( null == pages[ iIndex])
                return;

            channels[ iIndex] = new CntOutputsBinary_ChannelSettings( iIndex, this, constants);
            pages[ iIndex].Controls.Add( channels[ iIndex]);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangePage( tabControl.SelectedIndex);
        }

        #region ICallbackReadSave Members

        public bool SaveTo( object oCaller, EMediumType eMedium)
        {
            RxErrors eError = RxErrors.operation_is_not_implemented;

            if( !( oCaller is CntOutputsBinary_ChannelSettings))
                return false;
            CntOutputsBinary_ChannelSettings refUnit = (CntOutputsBinary_ChannelSettings) oCaller;

            OutputsBinary_ChannelSettings _Data = refUnit.MyData;
            switch( eMedium & EMediumType.Channel_Mask)
            {
                case EMediumType.Device:
                    eError = device.OutputsBinary_ChannelSettings_Set( refUnit.ChannelIndex, _Data);
                    break;
                case EMediumType.File:
                    break;
                case EMediumType.Serial:
                    break;
                case EMediumType.User:
                    break;
            }
            // The result is whatever StatusBar_OperationState reports for the error code. The
            // non-Device media leave the code at operation_is_not_implemented.
            return StatusBar_OperationState(eError);
        }

        public bool ReadFrom( object oCaller, EMediumType eMedium)
        {
            RxErrors eError = RxErrors.operation_is_not_implemented;

            if( !( oCaller is CntOutputsBinary_ChannelSettings))
                return false;
            CntOutputsBinary_ChannelSettings refUnit = (CntOutputsBinary_ChannelSettings) oCaller;

            OutputsBinary_ChannelSettings _Data = new OutputsBinary_ChannelSettings();
            switch( eMedium & EMediumType.Channel_Mask)
            {
                case EMediumType.Device:
                    eError = device.OutputsBinary_ChannelSettings_Get( refUnit.ChannelIndex, _Data);
                    break;
                case EMediumType.File:
                    break;
                case EMediumType.Serial:
                    break;
                case EMediumType.User:
                    break;
            }
            // The control is updated only when the status bar reports the operation as successful;
            // otherwise it keeps its current values.
            if( StatusBar_OperationState( eError))
            {
                refUnit.MyData = _Data;
                return true;
            }
            return false;
        }

        #endregion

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
            this.Name = "FOutputsBinary_Settings";
            this.Text = "FOutputsBinary_Settings";
        }
        #endregion
    }
}
