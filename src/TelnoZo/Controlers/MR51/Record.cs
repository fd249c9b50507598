using System;
using TelnoZo.Controlers.Base;
using System.Collections;
using System.IO;


namespace TelnoZo.Controlers.MR51
{
    /// <summary>
    /// Class with all needed for record of operational data from heating system
    /// </summary>
    public class Record
    {
        /// <summary>
        /// method processed data from heating system and prepare it to record
        /// </summary>
        /// <param name="sValues"></param>
        /// <returns></returns>
        public static sProtocol PrepareProtocol(Interoperability_ProcesValues_MR51 sValues)
        {
            // sProtocol is a fresh value built only from the passed process values plus the local
            // clock.
            sProtocol protocol = new sProtocol();

            // The active flag is stored as a byte, 1 for true and 0 for false.
            protocol.bActive = Convert.ToByte(sValues.band.bfActive);
            protocol.rValueTarget = sValues.band.rValueTarget;
            protocol.rValueMeasured = sValues.band.rValueMeasured;
            protocol.wTime = sValues.header.dwSecTime;
            protocol.bEtap = sValues.header.bProcessState;
            // This is the PC time of the sample, not the controller time held in wTime. The export
            // prints only this time.
            protocol.dtActualTime = DateTime.Now;
            return protocol;
        }

        /// <summary>
        /// move all ArrayList to the left in input array
        /// </summary>
        /// <param name="input">input RecordedData - array of ArrayList with recorded data to export or show in charts (not null RecordedData should be first in this structure)</param>
        /// <returns>empty element in RecordData ([sRecordConstants.max_selected_items]) in local variable allways will be null!</returns>
        public static ArrayList[] SortList(ArrayList[] input)
        {
            // shift is the index of the first null slot found so far, or -1 while none has been
            // seen.
            int shift = -1; //pozice prvniho prazdneho prvku

            // This compacts the array in place, keeping order. For example [a, null, b, null, c]
            // becomes [a, b, c, null, null]. The same array is returned, so callers see the change
            // in both references.
            for (int ctr = 0; ctr < input.Length; ctr++)
            {
                if (input[ctr] == null)//polozka s indexem "ctr" je prazdna
                {
                    if (shift == -1)
                        shift = ctr;
                }
                else
                {
                    if (shift != -1)//polozka s indexem "ctr" je plna a shift je inicializovan na validni hodnotu k presunu
                    {
                        // Moves the item into the lowest free slot. That slot then advances by
                        // one, since every slot from shift to ctr-1 is null.
                        input[shift] = input[ctr];
                        input[ctr] = null;
                        shift++;
                    }
                }
            }
            return input;
        }

        /// <summary>
        /// Add record "data" to first element of "list"
        /// </summary>
        /// <param name="list">input RecordedData - array of ArrayList with recorded data to export or show in charts (not null RecordedData should be first in this structure)</param>
        /// <param name="data">one record to add</param>
        public static void RecordedData_Add(ref ArrayList[] list, Object data)
        {
            // Slot 0 holds the live recording. Its list is created lazily on the first sample.
            if (list[0] == null)
                list[0] = new ArrayList();
            list[0].Add(data);
        }

        private static string RecordToText(sProtocol data)
        {
            // Uses the current culture's date format. The decimals also use the culture separator,
            // which may be a comma even though fields are split with "; ".
            string timeString = data.dtActualTime.ToString();
            string valString = data.rValueMeasured.ToString("0.00");
            string valGoalString = data.rValueTarget.ToString("0.00");

            return timeString + "; " + valString + "; " + valGoalString;
        }

        /// <summary>
        /// write all records in list to file by line
        /// </summary>
        /// <param name="szFilename">name of file to write records into</param>
        /// <param name="list">arraylist to write</param>
        public static RxErrors RecordsExport(string szFilename, ArrayList list)
        {
            StreamWriter writer = null;
            try
            {
                // CreateText overwrites an existing file.
                writer = File.CreateText(szFilename);
                writer.WriteLine("DateTime; Value; GoalValue");        // export header
                // Every element must be an sProtocol. Any other type throws at the cast and ends
                // in the catch.
                foreach (sProtocol obj in list)
                {
                    writer.WriteLine(Record.RecordToText(obj));
                }
            } catch
            {
                // Any failure, from creating the file or writing a line, gives this single code. A
                // partly written file may remain on disk.
                return RxErrors.INTERNAL_CONSTANT;
            } finally
            {
                // Runs on both success and failure, so the file handle is released before either
                // return.
                if (writer != null) writer.Close();
            }
            return RxErrors.NONE;
        }

        /// <summary>
        /// Counts the non-null slots. frmRecording enables export only when this returns exactly 1.
        /// </summary>
        public static int CountOccupatedArrayList(ArrayList[] input)
        {
            int ret = 0;
            foreach (ArrayList ht in input) if (ht != null) ret++;
            return ret;
        }
    }
}
