/*
 * Holds the Czech and English labels for the date and time dialog as static RxTexts, each built
 * from an array with the Czech text first and the English text second.
 */
using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty k dialogu DateAndTime
   /// </summary>
   public class TextsDateAndTime
   {
      /// <summary>
      /// titulek okna
      /// </summary>
      public static readonly RxTexts szWindowTitle = new RxTexts( new string[ 2 ]{ "Nastavení času a data", 
                                                                                    "Time and Date Settings",} );

      /// <summary>
      /// text tlačítka pro nastavení tlačítka na aktuální čas v počítači
      /// </summary>
      public static readonly RxTexts szButtonNow = new RxTexts( new string[]{ "&Aktuální čas a datum",
                                                                               "Date and time &Now"} );
      /// <summary>
      /// Label for the time entry; the HH:MM pattern is only display text, and nothing in this
      /// class parses or checks input against it.
      /// </summary>
      public static readonly RxTexts szRxTimeEdit = new RxTexts( new string[]{ "čas (HH:MM)", 
                                                                                "time (HH:MM)" } );

      /// <summary>
      /// Group caption for the controller's own date and time, kept apart from the computer time
      /// named by the Now button text above.
      /// </summary>
      public static readonly RxTexts szGBDTController = new RxTexts( new string[]{ "Čas a datum regulátoru", 
                                                                                    "Controller's date and time" } );
   }
}
