/*
 * Base user control for a program's ending step: the MyData getter returns a new default
 * ProgramOne_EndingStep and the setter discards the value, while both members are virtual for
 * subclasses.
 */
namespace TelnoZo.RxCommander.R251
{
	using System.Windows.Forms;
	using TelnoZo.Controlers.R251;
	using TelnoZo.RxTypes;
	using TelnoZo.RxControls;

	/// <summary>
	/// Summary description for CntProgramOne_EndingStepBase.
	/// </summary>
	public class CntProgramOne_EndingStepBase : System.Windows.Forms.UserControl
	{
		public delegate void  ValuesChangedHandler (object sender);

		public virtual  event ValuesChangedHandler ValuesChangedEvent ;

		public virtual ProgramOne_EndingStep MyData
		{
			get
			{
				return new ProgramOne_EndingStep();
			}
			set
			{
			}
		}
	}
}
