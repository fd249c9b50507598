using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// set ProgramOne on
    /// </summary>
    public interface IProgramOne_Constants
    {
        /// <summary>
        /// Construct for prog One
        /// </summary>
        ProgramOne_Constants Constants { get; }

        /// <summary>
        /// Prog to work
        /// </summary>
        ProgramOne Program { get;}

        /// <summary>
        /// Reports whether a step was changed; the edit type says which kind of edit was made to
        /// it.
        /// </summary>
        bool StepIsChanged(ProgramOne_Step step,EEditType eType);

        /// <summary>
        /// Reports whether a relay was changed; unlike steps, no edit type is passed.
        /// </summary>
        bool RealyIsChanged(ProgramOne_Relay relay);

        /// <summary>
        /// load actual progCount
        /// </summary>
        int ActualStepsCount { get; }

    }
}
