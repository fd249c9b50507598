/*
 * Shows the device's overall tracked values: two counters and a series of recorded turn-on and
 * turn-off time pairs. The constructor lays the child controls out from top to bottom and sizes
 * the control to the height they take up. Refresh then reads one snapshot from the device and
 * fills the controls. The device passed to the constructor is the only data source, so it must be
 * set before Refresh runs.
 */
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;

using SelnoNex.Clock;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Implements IRefreshContects so the owning form can size the control through SizeSet and
	/// redraw it through Refresh.
	/// </summary>
	public class CntInfo_TrackedValues_GlobalAll : System.Windows.Forms.UserControl, IRefreshContects
	{
		private System.ComponentModel.Container components = null;
		//
		// External objects
		protected DeviceInterfaceR500 device;
		protected Info_Constants constants;
		//
		// Contents of controles
		protected RxLabel cntCountOfTurnOn, cntProgramRunCount;		// '.dwCountOfTurnOn', '.dwProgramRunCount'
		protected CntInfo_TurnOnOff_Times[] cntOnOffTimes;			// .turnOnOff[4],

		public CntInfo_TrackedValues_GlobalAll(DeviceInterfaceR500 device, Info_Constants constants)
		{
			this.device = device;
			this.constants = constants;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Controley
			//
			int iLeft, iTop;
			// iTop is a running vertical cursor: each control is placed at it and then moves it
			// down, so its final value is the height of the content.
			iLeft = 4;
			iTop = 4;
			// Tab order follows creation order, and the same counter picks the captions of the two
			// labels, so entries 0 and 1 of aszTrackedValues_Global must hold those captions.
			int iUserControlIndex = 0;
			int iRxLabelWidth = 432;
			//
			// Počet zapnutí programu
			this.cntCountOfTurnOn = new RxLabel();
			//
			this.cntCountOfTurnOn.Location = new System.Drawing.Point(iLeft, iTop);
			this.cntCountOfTurnOn.TabIndex = iUserControlIndex;
			this.cntCountOfTurnOn.Name = "cntCountOfTurnOn";
			this.cntCountOfTurnOn.Size = new System.Drawing.Size(iRxLabelWidth, 16);
			this.cntCountOfTurnOn.ValueBoxWidth = 180;
			this.cntCountOfTurnOn.Text = TextInfos.aszTrackedValues_Global[iUserControlIndex];
			this.Controls.Add(this.cntCountOfTurnOn);
			//
			iTop += 16;
			iUserControlIndex++;
			//
			// Počet spuštění viditelného programu
			this.cntProgramRunCount = new RxLabel();
			//
			this.cntProgramRunCount.Location = new System.Drawing.Point(iLeft, iTop);
			this.cntProgramRunCount.TabIndex = iUserControlIndex;
			this.cntProgramRunCount.Name = "cntProgramRunCount";
			this.cntProgramRunCount.Size = new System.Drawing.Size(iRxLabelWidth, 16);
			this.cntProgramRunCount.ValueBoxWidth = 180;
			this.cntProgramRunCount.Text = TextInfos.aszTrackedValues_Global[iUserControlIndex];
			this.Controls.Add(this.cntProgramRunCount);
			//
			iTop += 24;
			iUserControlIndex++;
			//
			// Poslední čtyři změny stavu programu
			this.cntOnOffTimes = new CntInfo_TurnOnOff_Times[Info_TrackedValues_GlobalAll.TimesBlock_Count];
			for(int i = 0; i < this.cntOnOffTimes.Length; i++)
			{
				CntInfo_TurnOnOff_Times cnt = new CntInfo_TurnOnOff_Times();
				//
				cnt.Location = new System.Drawing.Point(iLeft, iTop);
				cnt.TabIndex = iUserControlIndex;
				cnt.Name = "cntOnOffTimes" + i.ToString();
				// Every block uses caption entry 2 with its index appended, so only the number
				// tells the captions apart.
				cnt.Text = TextInfos.aszTrackedValues_Global[2] + i.ToString();
				// Each step is the block's height plus a 4 pixel gap; a block 40 high puts the
				// next block 44 pixels lower.
				iTop += cnt.Size.Height + 4;
				//
				this.Controls.Add(cnt);
				this.cntOnOffTimes[i] = cnt;
				iUserControlIndex++;
			}
			//
			// Velikost plochy
			this.Size = RxControls.RxControl.Cnt_Size(440, iTop);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			// CntInfo_TrackedValues_GlobalAll
			//
			this.Name = "CntInfo_TrackedValues_GlobalAll";
			this.Size = new System.Drawing.Size(468, 396);
		}
		#endregion

		public override void Refresh()
		{
			Info_TrackedValues_GlobalAll globalAll = new Info_TrackedValues_GlobalAll();
			RxErrors error;

			// Only a write timeout stops the update; any other result still goes on to show
			// whatever values globalAll holds.
			error = device.Info_TrackedValues_GlobalAll_Get(ref globalAll);
			//
			if(error == RxErrors.WriteTimeout)
				return;		// Pokud nastala chyba, tak zatím nekontinuovat
			//
			// Znovu vykreslit
			//
			this.cntCountOfTurnOn.Value = globalAll.global.dwCountOfTurnOn.ToString();
			this.cntProgramRunCount.Value = globalAll.global.dwProgramRunCount.ToString();
			//
			// Aktualizovat počet zapnutí / vypnutí
			for(int i = 0; i < cntOnOffTimes.Length; i++)
			{
				// Each display block needs a matching entry in the turnOnOff array read from the
				// device.
				System.Diagnostics.Debug.Assert(i < globalAll.turnOnOff.Length);
				//
				Info_TurnOnOff_Times time = globalAll.turnOnOff[globalAll.global.bActualIndex];
				globalAll.global.ActualIndex_Next();
				//
				cntOnOffTimes[i].ValueOn = ClockConvertors.ConvertSecondsToTime(time.dwTurnOn);
				cntOnOffTimes[i].ValueOff = ClockConvertors.ConvertSecondsToTime(time.dwTurnOff);
			}
		}

		/// <summary>
		/// Called by the owning form to fit the control to its tab page.
		/// </summary>
		public void SizeSet(Size sSize)
		{
			this.Size = sSize;
		}
	}
}
