/*
 * Edits one analog input channel: a sensor type list, a read-only range line, maximal value, value
 * offset and compensation editors, and Get and Set buttons. Choosing a sensor type rebounds the
 * maximal value editor with that sensor's row from constants.inputsTable and shows its range as
 * text. The host's ReadFrom fills the editors through MyData, and the constructor triggers this at
 * once. Its SaveTo reads them back, but only after the three numeric editors pass IsOK.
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
    /// Summary description for CntInputsAnalog_ChannelSettings.
    /// </summary>
    public class CntInputsAnalog_ChannelSettings : System.Windows.Forms.UserControl
    {
        #region .private members

        /// <summary>
        /// A list position equals an index into constants.inputsTable because items are added in
        /// table order; that index is what MyData exchanges as bInputType.
        /// </summary>
        protected RxComboBox	cntSenrorType;
        /// <summary>
        /// Shows the selected sensor's range as text and holds no editable value.
        /// </summary>
        protected RxLabel		cntInputRange;
        /// <summary>
        /// Gets its value and bounds only from a sensor table row, either on a type change or
        /// through MyData; the constructor gives it none.
        /// </summary>
        protected RxExtEditREAL	cntMaxValue;
        protected RxExtEditLONG	cntValueOffset;
        protected RxExtEditREAL	cntCompensation;
        protected Button		buttonRead;
        public Button			buttonWrite;

        /// <summary>
        /// Kept for the life of the control because both the type change handler and the MyData
        /// setter look up rows in it.
        /// </summary>
        protected InputsAnalog_Constants constants;
        protected ICallbackReadSave readSave;

        private System.ComponentModel.Container components = null;

        #endregion

        #region .constructors and destructors

        public CntInputsAnalog_ChannelSettings(InputsAnalog_Constants constants,ICallbackReadSave readSave)
		{
            this.constants=constants;
            this.readSave=readSave;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            SuspendLayout();
            int iTabIndex=0;
            int iTop=4;
            cntSenrorType				= new RxComboBox();
            {
                cntSenrorType.Name		= "cntSenrorType";
                cntSenrorType.Location	= new Point(4,iTop);
                cntSenrorType.Size		= new Size(360,28);
                cntSenrorType.ValueBoxWidth=180;
                cntSenrorType.Text		= TextInputsAnalog.aszInputsAnalog_Items[iTabIndex];
                cntSenrorType.TabIndex	= iTabIndex++;
                foreach(InputsAnalog_SensorParametersTable table in constants.inputsTable)
                    cntSenrorType.Items.Add(table.szName);
                // Every selection change rebuilds cntMaxValue for the chosen sensor.
                cntSenrorType.RxValueIsChanged+=new TelnoZo.RxControls.DValueIsChanged(cntSenrorType_RxValueIsChanged);
                Controls.Add(cntSenrorType);
            }
            iTop+=28;
            
            cntInputRange				= new RxLabel();
            {
                cntInputRange.Name		= "cntInputRange";
                cntInputRange.Location	= new Point(4,iTop);
                // Half-height row, so iTop advances by 16 here instead of 28.
                cntInputRange.Size		= new Size(360,16);
                cntInputRange.ValueBoxWidth=180;
                cntInputRange.Text		= TextInputsAnalog.aszInputsAnalog_Items[iTabIndex];
                cntInputRange.TabIndex	= iTabIndex++;
                Controls.Add(cntInputRange);
            }
            iTop+=16;

            cntMaxValue			= new RxExtEditREAL();
            {
                cntMaxValue.Name		= "cntMaxValue";
                cntMaxValue.Location	= new Point(4,iTop);
                cntMaxValue.Size		= new Size(360,28);
                cntMaxValue.ValueBoxWidth= 180;
                cntMaxValue.Text		= TextInputsAnalog.aszInputsAnalog_Items[iTabIndex];
                cntMaxValue.TabIndex	= iTabIndex++;
                Controls.Add(cntMaxValue);
            }
            iTop+=28;

            cntValueOffset				= new RxExtEditLONG();
            {
                cntValueOffset.Name			= "cntValueOffset";
                cntValueOffset.Location		= new Point(4,iTop);
                cntValueOffset.Size			= new Size(360,28);
                cntValueOffset.ValueBoxWidth= 180;
                cntValueOffset.Text			= TextInputsAnalog.aszInputsAnalog_Items[iTabIndex];
                // The offset starts at 0 and is limited to -25 through +50.
                cntValueOffset.Value		= new RxLONG(0,-25,+50);
                cntValueOffset.TabIndex		= iTabIndex++;
                Controls.Add(cntValueOffset);
            }
            iTop+=28;

            cntCompensation			= new RxExtEditREAL();
            {
                cntCompensation.Name		= "cntCompensation";
                cntCompensation.Location	= new Point(4,iTop);
                cntCompensation.Size		= new Size(360,28);
                cntCompensation.ValueBoxWidth=180;
                cntCompensation.Text		= TextInputsAnalog.aszInputsAnalog_Items[iTabIndex];
                cntCompensation.TabIndex	= iTabIndex++;
                // Passes 2 in the slot that the other REAL editors fill with bFlotingPoint, with
                // bounds 0 and 9999.
                cntCompensation.Value		= new RxREAL(
					(short)0,
					(byte)2,
					(short)0,(short)9999);
                Controls.Add(cntCompensation);
            }
            iTop+=28;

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
            iTop+=24;

            ResumeLayout(false);

            // Row heights 28, 16, 28, 28 and 28 from a top of 4 place the buttons at 132; with
            // their 24 the control is 156 high.
            Size=RxControl.Cnt_Size(360,iTop);

            buttonRead_Click(this,null);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
            this.Name="CntInputsAnalog_ChannelSettings";
		}
		#endregion
        #endregion

        #region .class properties

        /// <summary>
        /// The getter reads the four values and scales compensation to hundredths. The setter
        /// requires bInputType to be a valid index into constants.inputsTable because it looks up
        /// that row directly.
        /// </summary>
        public InputsAnalog_ChannelSettings MyData
        {
            get
            {
                InputsAnalog_ChannelSettings o_retData=new InputsAnalog_ChannelSettings();

                o_retData.bInputType			=cntSenrorType.ValueB;
                o_retData.sMaxValue			    =cntMaxValue.ValueS;
                o_retData.sInputValue_Offset	=cntValueOffset.ValueS;
                // A compensation of 12.5 becomes 1250. The uint cast drops any fraction left after
                // multiplying, and the result is then narrowed to Int16.
                o_retData.sInputCompensation	=(System.Int16)(uint)(cntCompensation.ValueR *100.0f);

                return o_retData;
            }
            set
            {
                uint dwSensorType			=value.bInputType;
                
                InputsAnalog_SensorParametersTable table=constants.inputsTable[dwSensorType];
                // The maximal value is rebuilt rather than just assigned, so its decimals and
                // bounds match the stored sensor type before that type is shown.
                cntMaxValue.Value			=new RxREAL(
                    value.sMaxValue,
                    table.table.bFlotingPoint,
                    table.allowed.Min,table.allowed.Max);
                cntValueOffset.ValueS		=value.sInputValue_Offset;
                // Reverse scaling: a stored 1250 shows as 12.5.
                cntCompensation.ValueR		=value.sInputCompensation*0.01f;
                // The type is set last, when cntMaxValue already holds the stored raw value with
                // that sensor's bounds. If this raises the change handler, it reads that same raw
                // value back.
                cntSenrorType.Value			=dwSensorType;
            }
        }

        #endregion
        
        #region .private methods

        /// <summary>
        /// The sensor type is a list choice and is not checked; the three editors are tested in
        /// order, and the first failure ends the check.
        /// </summary>
        private bool ValuesError_Check()
		{
            return (cntCompensation.IsOK()
                && cntValueOffset.IsOK()
                && cntMaxValue.IsOK());

        }

        #endregion
        
        #region .events handlers

        /// <summary>
        /// Same guard as the control parameter panel: a failed check shows the wrong-values message
        /// and nothing is written.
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

        private void buttonRead_Click(object sender, EventArgs e)
        {
            readSave.ReadFrom(this,EMediumType.UART);
        }

        /// <summary>
        /// An index at or past the end of inputsTable is ignored, so the editors keep their current
        /// state.
        /// </summary>
        private void cntSenrorType_RxValueIsChanged(object oSender, uint dwValue)
        {
            if(dwValue>=constants.inputsTable.Length)
                return;

            // Any exception during the rebuild is swallowed, so a selection change never passes an
            // error up to the list control.
            try
            {
                // The current raw short is carried over. Switching sensors therefore keeps the raw
                // number, while its decimal setting and bounds follow the new row.
                short sLastValue=cntMaxValue.ValueS;
                InputsAnalog_SensorParametersTable table=constants.inputsTable[dwValue];
                RxREAL	val=new RxREAL(sLastValue,table.table.bFlotingPoint,table.allowed.Min,table.allowed.Max);
                cntMaxValue.Value=val;
                // The range text uses the bounds as converted by the new RxREAL, not the raw table
                // values.
                cntInputRange.Value=
                    String.Format(TextInputsAnalog.szRangeAtTo,val.rMin.ToString(),val.rMax.ToString());
            }
            catch {}
        }
#endregion
    }
}
