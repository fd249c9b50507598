using System;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Interface for callback password (acces level) changed
    /// </summary>
    public interface ICallbackPassword : ICallbackReadSave
    {
        /// <summary>
        /// Change access level password
        /// </summary>
        /// <param name="level">Level to change</param>
        /// <param name="wPasswordOld">old password</param>
        /// <param name="wPasswordNew">New password</param>
        /// <returns>Is the change succeeded</returns>
        bool ChangePassword(EAccessLevels level, UInt16 wPasswordOld, UInt16 wPasswordNew);
        /// <summary>
        /// Active acces level returned from the device
        /// </summary>
        EAccessLevels LevelActive
        {
            // Only a getter is declared, so callers cannot set the level here; it reports the
            // access level the device returned, and changes go through ChangePassword instead.
            get;
        }
    }
}
