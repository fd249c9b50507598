namespace TelnoZo.Controlers.MR51
{
    /// <summary>
    /// Field order sets the layout exchanged with the device: header first, then one band;
    /// reordering fields changes that layout.
    /// </summary>
    [System.Serializable]
    public struct Interoperability_ProcesValues_MR51
    {
        public Interoperability_ProcesValue_Header header;
        public Interoperability_ProcesValue_OneBand band;

        /// <summary>
        /// goal value of the band in °C, as the panel shows it
        /// </summary>
        public string TargetValues_ToString()
        {
            return band.rValueTarget.ToString("0.0");
        }

        /// <summary>
        /// measured value of the band in °C, as the panel shows it
        /// </summary>
        public string MeasuredValues_ToString()
        {
            return band.rValueMeasured.ToString("0.0");
        }
    }
}
