using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    ///  change AccessLevelOne
    /// </summary>
    public interface IAccessLevel_Settings : ICallbackReadSave
    {
        /// <summary>
        /// change Password1
        /// </summary>
        /// <param name="loginPassword">new P1</param>
        /// <returns></returns>
        bool ChangePassword(ref AccessLevelOne_Password loginPassword);
    }
}
