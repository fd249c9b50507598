/*
 * Output device codes; relay is zero, so it is the default.
 */
namespace TelnoZo.Controlers.MR51
{
    public enum OutputDeviceType
    {
        relay = 0x00,
        ssr = 0x01
    }
}
