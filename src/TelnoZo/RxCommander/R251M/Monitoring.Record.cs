using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
	public partial class Monitoring
	{
		/// <summary>
		/// Record of what the chart has measured so far: one value a second of the first band,
		/// running while the program runs.
		/// </summary>
		private void CreateRecordFromChart()
		{
			ProgramRecords newRecord = new ProgramRecords();
			newRecord.header.bProgramNumber = this.runningProgram.header.bProgramNumber;
			newRecord.header.bRecordInterval = 1;
			newRecord.header.dwRecordTime = this.record.header.dwRecordTime;
			newRecord.header.bValidity = bLastProcessEtap != (byte)EProgramRunningState.PROGRAM_IDLE ? EProgramRecordValidity.validity_running : EProgramRecordValidity.validity_finished;
			newRecord.data = this.progressChart.GetBandTemperaturesR251M(0);
			newRecord.header.wLength = (ushort)newRecord.data.Count;
			this.record = newRecord;
		}
	}
}
