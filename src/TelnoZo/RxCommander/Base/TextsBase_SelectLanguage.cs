using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty k dialogu SelectLanguag
   /// </summary>
   public class TextsBase_SelectLanguage
   {
      /// <summary>
      /// titulek okna
      /// </summary>
      public static readonly RxTexts szWindowTitle = new RxTexts( new string[ 2 ] { "Základní nastavení", 
                                                                                                    "Basic settings" } );

      /// <summary>
      /// texty vedle položek, které lze nastavit
      /// </summary>
      public static readonly RxTexts[] szItemsNames = new RxTexts[]{
      new RxTexts( new string[]{ "jazyk", "language" } ),
      new RxTexts( new string[]{ "připojiovat zařízení automaticky", "automatic connections devices" } ),
      new RxTexts( new string[]{ "automaticky číst", "automatic refresh" } )
      
      };


      /// <summary>
      /// čti zde názvy v implementovaných jazycích
      /// </summary>
      public static readonly RxTexts szImplemented_Languages = new RxTexts( new string[]{ "český",
                                                                                         "english"} );
   }
}
