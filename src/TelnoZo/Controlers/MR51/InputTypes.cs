/*
 * Input kinds as byte codes; the default value, zero, is THERMO.
 */
namespace TelnoZo.Controlers.MR51
{
    [System.Serializable]
    public enum InputTypes
    {
        CURRENT = 0x10,
        VOLTAGE = 0x40,
        THERMO = 0x00,
        R3000 = 0x30,
        R300 = 0x20,
    }
}
