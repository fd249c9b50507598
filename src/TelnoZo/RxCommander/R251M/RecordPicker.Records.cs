using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
	public partial class RecordPicker
	{
		/// <summary>
		/// Reads the directory header of each record of the unit and lists them; a record that
		/// cannot be read is listed as empty.
		/// </summary>
		private void PopulateRecords()
		{
			lbRecords.Items.Clear();
			for(byte bIndex = 0; bIndex < recordHeaders.Length; bIndex++)
			{
				if(device.ProgramRecord_Directory_Header_Get(bIndex, ref recordHeaders[bIndex]) != RxErrors.NoError)
					recordHeaders[bIndex].bValidity = EProgramRecordValidity.NOTHING;
				lbRecords.Items.Add(FormatRecord(recordHeaders[bIndex], bIndex));
			}
			if(lbRecords.Items.Count > 0)
				lbRecords.SelectedIndex = 0;
		}
	}
}
