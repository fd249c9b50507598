/*
 * Provides bilingual pieces for displaying a process state, each RxTexts holding Czech first and
 * English second. The aszProcessState entries alternate a label with a newline-plus-indent
 * separator, so a value can follow each separator; an error caption and two status lines complete
 * the set.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty související se strojovými instrukcemi
   /// </summary>
   public class TextsInteroperability
   {
      /// <summary>
      /// popis proměnné ProcessState
      /// </summary>
      public static readonly RxTexts[] aszProcessState = new RxTexts[] 
      {
         new RxTexts( new string[]{ "požadovaná hodnota:", "wanted value:" } ),
         new RxTexts( new string[]{ "\n    ", "\n    " } ),
         new RxTexts( new string[]{ "\nskutečná hodnota:", "\nreal value:" } ),
         new RxTexts( new string[]{ "\n    ", "\n    " } ),
      };

      /// <summary>
      /// Texty k chybám
      /// </summary>
      public static readonly RxTexts szProcessStateError = new RxTexts( new string[]{ "chyba", "system error" } );

      /// <summary>
      /// Index 0 is the OK line and index 1 the error line; both start with a newline so they begin
      /// on a new line when appended after earlier text.
      /// </summary>
      public static readonly RxTexts[] aszProcessState_Errors = new RxTexts[] 
      {
         new RxTexts( new string[]{ "\nsystem OK", "\nsystem OK" } ),
         new RxTexts( new string[]{ "\n!! CHYBA !!", "\n!! SYSTEM ERROR !!" } ),
      };
   }
}
