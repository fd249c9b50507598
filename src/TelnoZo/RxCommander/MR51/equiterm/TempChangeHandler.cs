using System.Windows.Forms;

namespace TelnoZo.RxCommander.MR51.equiterm {
   /// <summary>
   /// Handlers get only the sender, so the new temperature must be read from the sender or
   /// elsewhere.
   /// </summary>
   public delegate void TempChangeHandler(object sender);       // a pointer to a method of type void with an argument object, which points to a method, with accepts the correct parameter
}
