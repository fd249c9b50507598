using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Interface allow canllbacks
    /// </summary>
    public interface ICallbackPassword : ICallbackReadSave
    {
        /// <summary>
        /// acces level Active
        /// </summary>
        EAccessLevels LevelActive { get;}

        /// <summary>
        /// change Password
        /// </summary>
        /// <param name="level"></param>
        /// <param name="wPasswordOld">old value</param>
        /// <param name="wPasswordNew">new new</param>
        /// <returns></returns>
        bool ChangePassword(EAccessLevels level, ushort wPasswordOld, ushort wPasswordNew);
    }
}
