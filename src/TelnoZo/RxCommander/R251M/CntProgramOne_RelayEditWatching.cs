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
	/// Editor relatka: Hlidani
	/// </summary>
	public class CntProgramOne_RelayEditWatching : ProgramOne_RelayEdit
	{
        /// <summary>
        /// Watched maximum, bounded by the first band's allowed range.
        /// </summary>
        protected RxExtEditLONG cntMaxValue;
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
		public CntProgramOne_RelayEditWatching(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            #region create controls
			const int posX = 4;
			int posY = 4;
			cntMaxValue = new RxExtEditLONG();
			cntMaxValue.Location = new Point(posX, posY);
			cntMaxValue.Size = new Size(360, 28);
			cntMaxValue.ValueBoxWidth = 180;
			cntMaxValue.Name = "cntMaxValue";
			cntMaxValue.Text = TextsProgramOne.szRelayEditWatchingItems;
			int index;
			index = 0;
			// Starts at the minimum of band 0. The allowed range also comes from band 0, not from
			// the relay index.
			cntMaxValue.Value = new RxLONG(constantInt.Constants.bands[index].iValueAllowed_Min, constantInt.Constants.bands[index].iValueAllowed_Min, constantInt.Constants.bands[index].iValueAllowed_Max);
			Controls.Add(cntMaxValue);
			posY += 28;
			// One row of 28 below the top margin of 4.
			this.Size = RxControl.Cnt_Size(360, posY);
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
            // CntProgramOne_RelayEditWatching
            // 
            this.Name = "CntProgramOne_RelayEditWatching";

		}
		#endregion

        /// <summary>
        /// Your input/output data
        /// </summary>
        public override ProgramOne_Relay MyData { get { // from controls to outside world
            // Only the function and the maximum are overwritten. Other fields come from the relay
            // last passed to the setter.
            relay.programFunction = ERelayProgramFunctions.watching;
			relay.watching.sMaxValue = cntMaxValue.ValueS;
            return relay;
        } set { // from outside world to controls
            relay = value;
			cntMaxValue.ValueS = relay.watching.sMaxValue;
        } }
	}//CntProgramOne_RelayEditWatching

}//TelnoZo.RxCommander.R251M
