namespace TelnoZo.Controlers.MR51
{
    /// <summary>
    /// mr51d and none share the value zero, so a zero read back from the device cannot tell them
    /// apart and both names compare equal.
    /// </summary>
    public enum DevicesFamilyDerivations
    {
        mr51c = 0x20,
        mr51e = 0x10,
        mr51d = 0x0,
        none  = 0x0,
        /// <summary>
        /// Names the panel uses for the variants.
        /// </summary>
        A_MR51D = mr51d,
        B_MR51E = mr51e,
        C_MR51C = mr51c,
    }
}
