using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using SelnoNex.Clock;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Editor relatka: pasmo (banda)
	/// </summary>
	public class CntProgramOne_RelayEditBands : ProgramOne_RelayEdit
	{
        /// <summary>
        /// Reuses the segments editor for the step selection and adds the minus and plus deviation
        /// limits below it.
        /// </summary>
        protected CntProgramOne_RelayEditSegments cntSegments;
        protected RxExtEditDW cntMinus;
        protected RxExtEditDW cntPlus;
        protected IProgramOne_Constants constantInt;
        protected int iRelayIndex;
        /// <summary>
        /// Your input/output data
        /// </summary>
        protected ProgramOne_Relay relay;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CntProgramOne_RelayEditBands(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            #region create controls
			const int posX = 4;
			int posY = 4;
            // The segments editor goes first. Its height sets where the deviation rows start, and
            // its width sets their width.
            cntSegments = new CntProgramOne_RelayEditSegments(iRelayIndex, constantInt);
            cntSegments.Location = new Point(posX, posY);
			cntSegments.Name = "cntSegments";
			Controls.Add(cntSegments);
			posY += cntSegments.Size.Height;
			var width = cntSegments.Size.Width;
			cntMinus = new RxExtEditDW();
			cntMinus.Location = new Point(posX, posY);
			cntMinus.Size = new Size(width, 28);
            // The value box takes half the row, and the label uses the other half.
            cntMinus.ValueBoxWidth = width / 2;
			cntMinus.Name = "cntMinus";
            cntMinus.Text = TextsProgramOne.szRelayEditBandsItems[0];
			// The limits stay within a byte, because the value is read and written through ValueB.
			cntMinus.Value = new RxDWORD(0, 0, 250);
			Controls.Add(cntMinus);
			posY += 28;
			cntPlus = new RxExtEditDW();
			cntPlus.Location = new Point(posX, posY);
			cntPlus.Size = new Size(width, 28);
            cntPlus.ValueBoxWidth = width / 2;
			cntPlus.Name = "cntPlus";
            cntPlus.Text = TextsProgramOne.szRelayEditBandsItems[1];
			cntPlus.Value = new RxDWORD(0, 0, 250);
			Controls.Add(cntPlus);
			posY += 28;
			// Height covers the segments block plus two rows of 28, starting from the top margin
			// of 4.
			this.Size = RxControl.Cnt_Size(posX + width, posY);
            #endregion
		}//constructor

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
            // 
            // CntProgramOne_RelayEditBands
            // 
            this.Name = "CntProgramOne_RelayEditBands";

		}
		#endregion

        /// <summary>
        /// Your input/output data
        /// </summary>
        public override ProgramOne_Relay MyData { get { // from controls to outside world
            // The step mask comes from the segments editor first. The function is then forced to
            // band, and the two deviations are written onto that same result.
            relay = cntSegments.MyData;
            relay.programFunction = ERelayProgramFunctions.original_band;
			relay.band.bDeviationMinus = cntMinus.ValueB;
			relay.band.bDeviationPlus = cntPlus.ValueB;
            return relay;
        } set { // from outside world to controls
            // The segments editor loads its checkboxes from the same incoming relay before the
            // deviations are shown.
            relay = value;
            cntSegments.MyData = relay;
			cntMinus.ValueB = relay.band.bDeviationMinus;
			cntPlus.ValueB = relay.band.bDeviationPlus;
        } }
	}//CntProgramOne_RelayEditBands

}//TelnoZo.RxCommander.R251M
