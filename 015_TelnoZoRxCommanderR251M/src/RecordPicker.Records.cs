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
			for(byte bIndex = 0; bIndex < lpsHeader.Length; bIndex++)
			{
				if(device.ProgramRecord_Directory_Header_Get(bIndex, ref lpsHeader[bIndex]) != RxErrors.NoError)
					lpsHeader[bIndex].bValidity = EProgramRecordValidity.NOTHING;
				lbRecords.Items.Add(FormatRecord(lpsHeader[bIndex], bIndex));
			}
			if(lbRecords.Items.Count > 0)
				lbRecords.SelectedIndex = 0;
		}
	}
}
