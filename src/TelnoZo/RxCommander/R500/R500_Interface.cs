#region Using directives

using System;

using TelnoZo.RxTypes;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

#endregion

namespace TelnoZo.RxCommander.R500
{
    #region interface for implemetation parametric program visual prties
    
    public interface IProgramOne_Constants
    {
        ProgramOne_Constants Constants { get; }
        ProgramOne Program { get; }

        /// <summary>
        /// This reports whether a step edit of the given type changed the program, so the caller
        /// can decide whether a save is needed.
        /// </summary>
        bool StepIsChanged(ProgramOne_Step step, EEditType eType);
        bool RealyIsChanged(ProgramOne_Relay relay);

        Int32 ActualStepsCount { get; }
    };
    public interface IProgramOne_Step_Interface
    {
        ProgramOne_Step MyData { get; set; }
    };
    #endregion

    /// <summary>
    /// interface for handling login form
    /// </summary>
    public interface IAccessLevel_Login
    {
        /// <summary>
        /// The password is passed by ref so that the implementation can replace the caller's
        /// instance. A false return means the login did not succeed.
        /// </summary>
        bool Login(ref AccessLevelOne_Password loginPassword);

        bool CancelOperation();
    }

    /// <summary>
    /// interface to changing passwords
    /// changes level I. password that is stored in settings
    /// for level II. password is used as implemented by  ICallbackReadSave
    /// </summary>
    public interface IAccessLevel_Settings : ICallbackReadSave
    {
        bool ChangePassword(ref AccessLevelOne_Password loginPassword);
    }

    /// <summary>
    /// interface for changing password of given access level
    /// </summary>
    public interface ICallbackPassword : ICallbackReadSave
    {
        /// <summary>
        /// The old password is passed along with the new one. Callers should expect false when the
        /// change is rejected.
        /// </summary>
        bool ChangePassword(EAccessLevels level, string szPasswordOld, string szPasswordNew);

        EAccessLevels LevelActive { get; }
    }

    /// <summary>
    /// interface for changing lock level of a program record
    /// </summary>
    public interface IProgramRecord_ChangeLock
    {
        /// <summary>
        /// iIndex identifies the program record within the sender's list. The sender is passed so
        /// that an implementation serving several lists can tell them apart.
        /// </summary>
        bool ChangeLock(object sender, int iIndex, EAccessLevels newLock);
    }

    /// <summary>
    /// interface for changing lock level and deleting a program record
    /// </summary>
    public interface IProgramRecord_ChangeLockAndDelete : IProgramRecord_ChangeLock
    {
        bool Delete(object sender, int iIndex);
    }

    public interface IActiveGroupChangeable
    {
        /// <summary>
        /// bActive is the requested active parameter group. False means the switch was not made.
        /// </summary>
        bool ChangeActiveGroup(Byte bActive);
        /// <summary>
        /// This changes how many parameter groups exist. It takes a count, unlike
        /// ChangeActiveGroup, which takes an index.
        /// </summary>
        void ChangeGroupNumber(Byte bGroupCount);
    }

}
