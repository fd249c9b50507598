using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Interface for login into the device
    /// </summary>
    public interface IAccessLevel_Login
    {
        /// <summary>
        /// Do the login with the password
        /// </summary>
        bool Login(ref AccessLevelOne_Password loginPassword);

        /// <summary>
        /// Cance the actual login operation
        /// </summary>
        bool CancelOperation();

    }

}
