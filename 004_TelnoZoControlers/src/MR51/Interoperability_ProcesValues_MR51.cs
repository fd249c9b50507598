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
    }
}
