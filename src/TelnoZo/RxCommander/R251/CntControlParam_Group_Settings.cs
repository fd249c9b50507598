/*
 * Builds a panel of seven editor rows for a group's control parameters, stacked 28 pixels apart,
 * with Get and Set buttons below: time, allowed deviation, proportional, derivation and
 * integration constants, control type and maximal reduced power. The host passed in as
 * ICallbackReadSave does all device traffic. Get calls its ReadFrom, which fills the editors
 * through the MyData setter. Set calls its SaveTo only after every numeric editor passes IsOK, and
 * SaveTo collects the values through the MyData getter. The constructor ends with a read, so the
 * host must already answer ReadFrom before it has added this control to its window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;

namespace TelnoZo.RxCommander.R251
{
    /// <summary>
    /// Summary description for CntControlParam_Group_Settings.
    /// </summary>
    public class CntControlParam_Group_Settings : System.Windows.Forms.UserControl
    {
        #region .private members

        /// <summary>
        /// Integer editors for the five constants; MyData moves their values in and out through
        /// ValueB.
        /// </summary>
        protected RxExtEditDW	cntTimeConst;
        protected RxExtEditDW	cntAllowedDeviation;
        protected RxExtEditDW	cntProportionalConstant;
        protected RxExtEditDW	cntDerivationConstant;
        protected RxExtEditDW	cntIntegrationConstant;
        /// <summary>
        /// Its selected index is read and written as an EControlTypes value, so the entries of
        /// TextControlParam.aszControlTypes must follow that enum's numbering.
        /// </summary>
        protected RxComboBox	cntControlType;
        /// <summary>
        /// Editor for the maximal reduced power, exchanged with the data object as its raw short
        /// through ValueS.
        /// </summary>
        protected RxExtEditREAL	cntMaxRedPower;
        protected Button		buttonRead;
        /// <summary>
        /// Public so the hosting form can make it its AcceptButton.
        /// </summary>
        public Button		buttonWrite;


        /// <summary>
        /// Supplies the sensor's bFlotingPoint and the bounds for the power editor; it is read only
        /// while the constructor builds that row.
        /// </summary>
        protected ConParm_Constants constants;
        /// <summary>
        /// Host that performs reads and writes; both buttons hand this control to it as the caller.
        /// </summary>
        protected ICallbackReadSave readSave;

        private System.ComponentModel.Container components = null;

        #endregion

        #region .constructors and destructors

        public CntControlParam_Group_Settings(ConParm_Constants constants,ICallbackReadSave readSave)
		{
            this.constants=constants;
            this.readSave=readSave;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Layout is suspended while rows are added. iTop moves down by each row's height, and
            // iTabIndex serves both as the tab order and as the index of the row's label text.
            SuspendLayout();
            // The rows must stay in the same order as aszControlParam_Items.
            int iTop=4;
            int iTabIndex=0;
            cntTimeConst				= new RxExtEditDW();
            {
                cntTimeConst.Name		= "cntTimeConst";
                cntTimeConst.Location	= new Point(4,iTop);
                cntTimeConst.Size		= new Size(360,28);
                cntTimeConst.ValueBoxWidth=180;
                cntTimeConst.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                // The starting value is built from the ControlParam_Group_Settings.TimeConstant
                // member; the next four rows do the same with their own members.
                cntTimeConst.Value		= new RxDWORD(1,ControlParam_Group_Settings.TimeConstant);
                cntTimeConst.TabIndex	= iTabIndex++;
                Controls.Add(cntTimeConst);
            }
            iTop+=28;
            
            cntAllowedDeviation			= new RxExtEditDW();
            {
                cntAllowedDeviation.Name		= "cntAllowedDeviation";
                cntAllowedDeviation.Location	= new Point(4,iTop);
                cntAllowedDeviation.Size		= new Size(360,28);
                cntAllowedDeviation.ValueBoxWidth=180;
                cntAllowedDeviation.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                cntAllowedDeviation.Value		= new RxDWORD(1,ControlParam_Group_Settings.AllowedDeviation);
                cntAllowedDeviation.TabIndex	= iTabIndex++;
                Controls.Add(cntAllowedDeviation);
            }
            iTop+=28;

            cntProportionalConstant		= new RxExtEditDW();
            {
                cntProportionalConstant.Name		= "cntProportionalConstant";
                cntProportionalConstant.Location	= new Point(4,iTop);
                cntProportionalConstant.Size		= new Size(360,28);
                cntProportionalConstant.ValueBoxWidth= 180;
                cntProportionalConstant.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                cntProportionalConstant.Value		= new RxDWORD(1,ControlParam_Group_Settings.ProportionalConstant);
                cntProportionalConstant.TabIndex	= iTabIndex++;
                Controls.Add(cntProportionalConstant);
            }
            iTop+=28;

            cntDerivationConstant		= new RxExtEditDW();
            {
                cntDerivationConstant.Name		= "cntDerivationConstant";
                cntDerivationConstant.Location	= new Point(4,iTop);
                cntDerivationConstant.Size		= new Size(360,28);
                cntDerivationConstant.ValueBoxWidth= 180;
                cntDerivationConstant.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                cntDerivationConstant.Value		= new RxDWORD(1,ControlParam_Group_Settings.DerivateConstant);
                cntDerivationConstant.TabIndex	= iTabIndex++;
                Controls.Add(cntDerivationConstant);
            }
            iTop+=28;

            cntIntegrationConstant		= new RxExtEditDW();
            {
                cntIntegrationConstant.Name		= "cntIntegrationConstant";
                cntIntegrationConstant.Location	= new Point(4,iTop);
                cntIntegrationConstant.Size		= new Size(360,28);
                cntIntegrationConstant.ValueBoxWidth= 180;
                cntIntegrationConstant.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                cntIntegrationConstant.Value	= new RxDWORD(1,ControlParam_Group_Settings.IntegrationConstant);
                cntIntegrationConstant.TabIndex	= iTabIndex++;
                Controls.Add(cntIntegrationConstant);
            }
            iTop+=28;

            cntControlType			= new RxComboBox();
            {
                cntControlType.Name		= "cntControlType";
                cntControlType.Location	= new Point(4,iTop);
                cntControlType.Size		= new Size(360,28);
                cntControlType.ValueBoxWidth=180;
                cntControlType.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                cntControlType.ItemsAdd(TextControlParam.aszControlTypes);
                // Starts on the first list entry until the initial read replaces it.
                cntControlType.Value	= (uint)0;
                cntControlType.TabIndex	= iTabIndex++;
                Controls.Add(cntControlType);
            }
            iTop+=28;
            
            cntMaxRedPower			= new RxExtEditREAL();
            {
                cntMaxRedPower.Name		= "cntMaxRedPower";
                cntMaxRedPower.Location	= new Point(4,iTop);
                cntMaxRedPower.Size		= new Size(360,28);
                cntMaxRedPower.ValueBoxWidth=180;
                cntMaxRedPower.Text		= TextControlParam.aszControlParam_Items[iTabIndex];
                // Starts at raw 0 and uses the sensor's bFlotingPoint and allowed minimum. The
                // input set's sMaxValue takes the slot that the analog panel fills with the
                // sensor's allowed maximum.
                cntMaxRedPower.Value	= new RxREAL(
					(short)0,
					constants.sensorParameters.table.bFlotingPoint,
					constants.sensorParameters.allowed.Min,
					constants.inSet.sMaxValue);
                cntMaxRedPower.TabIndex	= iTabIndex++;
                Controls.Add(cntMaxRedPower);
            }
            iTop+=28;

            // Get and Set share one row at the same iTop. Get spans x 4 to 184 and Set spans x 184
            // to 364, matching the 360-wide rows above.
            buttonRead			= new Button();
            {
                buttonRead.Location	= new Point(4,iTop);
                buttonRead.Size		= new Size(180,24);
                buttonRead.Name		= "buttonRead";
                buttonRead.TabIndex	= iTabIndex++;
                buttonRead.Text		= TextsButtons.szGet;
                buttonRead.Click	+=new EventHandler(buttonRead_Click);
                Controls.Add(buttonRead);
            }
            buttonWrite			= new Button();
            {
                buttonWrite.Location=new Point(184,iTop);
                buttonWrite.Size	= new Size(180,24);
                buttonWrite.Name	= "buttonWrite";
                buttonWrite.TabIndex= iTabIndex++;
                buttonWrite.Text	= TextsButtons.szSet;
                buttonWrite.Click	+=new EventHandler(buttonWrite_Click);
                Controls.Add(buttonWrite);
            }
            // Seven rows of 28 from a top of 4 place the buttons at 200; adding their 24 gives a
            // height of 224, which goes with the width 360 to Cnt_Size.
            iTop+=24;

            ResumeLayout(false);

            Size=RxControl.Cnt_Size(360,iTop);

            // Loads the current values at once, so the host's ReadFrom runs while this constructor
            // is still executing.
            buttonRead_Click(this,null);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is released here; child controls sit in Controls and are
            // left to base.Dispose.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name="CntControlParam_Group_Settings";
		}
		#endregion

        #endregion

        #region .class properties

        /// <summary>
        /// Converts between the editors and a ControlParam_Group_Settings. The getter builds a new
        /// instance from the current editor values without validating them, and the setter pushes
        /// an instance back into all seven rows. SaveTo in the host uses the getter and ReadFrom
        /// uses the setter.
        /// </summary>
        public ControlParam_Group_Settings MyData
        {
            get
            {
                ControlParam_Group_Settings o_retData=new ControlParam_Group_Settings();

                o_retData.bTimeConstant			=cntTimeConst.ValueB;
                o_retData.bAllowedDeviation		=cntAllowedDeviation.ValueB;
                o_retData.bProportionalConstant	=cntProportionalConstant.ValueB;
                o_retData.bDerivateConstant		=cntDerivationConstant.ValueB;
                o_retData.bIntegrationConstant	=cntIntegrationConstant.ValueB;
                o_retData.controlType			=(EControlTypes)cntControlType.Value;
                o_retData.sMaximalReducedPower	=cntMaxRedPower.ValueS;

                return o_retData;
            }
            set
            {
                cntTimeConst.ValueB			=value.bTimeConstant;
                cntAllowedDeviation.ValueB	=value.bAllowedDeviation;
                cntProportionalConstant.ValueB=value.bProportionalConstant;
                cntDerivationConstant.ValueB=value.bDerivateConstant;
                cntIntegrationConstant.ValueB=value.bIntegrationConstant;
                cntControlType.Value		=(uint)value.controlType;
                cntMaxRedPower.ValueS		=value.sMaximalReducedPower;
            }
        }

        #endregion
        
        #region .private methods

        
        /// <summary>
        /// True only when every numeric editor reports IsOK; the control type list is not checked.
        /// The &amp;&amp; chain stops at the first editor that fails.
        /// </summary>
        private bool ValuesError_Check()
		{
            return (cntAllowedDeviation.IsOK()
                && cntDerivationConstant.IsOK()
                && cntIntegrationConstant.IsOK()
                && cntMaxRedPower.IsOK()
                && cntTimeConst.IsOK()
                && cntProportionalConstant.IsOK());
        }

        #endregion
        
        #region .events handlers

        /// <summary>
        /// Invalid input shows the shared wrong-values message and sends nothing. Otherwise the
        /// host saves this control's MyData, with UART given as the medium.
        /// </summary>
        private void buttonWrite_Click(object sender, EventArgs e)
        {
            if (!ValuesError_Check())
            {
                TextsMessages.WrongValuesMessageBox_Show();
            }
            else
            {
                readSave.SaveTo(this,EMediumType.UART);
            }
        }

        /// <summary>
        /// The constructor also calls this, passing a null EventArgs; neither argument is used.
        /// </summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            readSave.ReadFrom(this,EMediumType.UART);
        }

        #endregion
    }
}
