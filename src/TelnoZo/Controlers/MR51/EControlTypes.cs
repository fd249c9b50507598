/*
 * Controller modes as byte codes, from none at 0x00 to PI at 0x06.
 */
namespace TelnoZo.Controlers.MR51
{
    public enum EControlTypes
    {
        control_PI = 0x06,
        control_PID = 0x05,
        control_PD_I = 0x04,
        control_PD = 0x03,
        control_P = 0x02,
        control_state = 0x01,
        control_none = 0x00
    }
}
