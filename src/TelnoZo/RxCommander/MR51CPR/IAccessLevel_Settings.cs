using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Interface for callback password (acces level) changed
    /// </summary>
    public interface IAccessLevel_Settings : ICallbackReadSave
    {
        /// <summary>
        /// Change access level password
        /// </summary>
        /// <param name="loginPassword">New password</param>
        /// <returns>Is the change succeeded</returns>
        bool ChangePassword(ref AccessLevelOne_Password loginPassword);
    }
}
