using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Interface to Login
    /// </summary>
    public interface IAccessLevel_Login
    {
        /// <summary>
        /// init a item when login correct
        /// </summary>
        /// <param name="loginPassword">correct login</param>
        /// <returns>lidaition</returns>
        bool Login(ref AccessLevelOne_Password loginPassword);

        /// <summary>
        /// ends process, canceled
        /// </summary>
        /// <returns></returns>
        bool CancelOperation();


    }
}
