using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty k dialogu VersionGet
   /// </summary>
   public class TextsBase_VersionGet
   {
      /// <summary>
      /// titulek okna
      /// </summary>
      public static readonly RxTexts szWindowTitle = new RxTexts( new string[ 2 ] { "Identifikace zařízení",
                                                                                   "Device Identification" });
      /// <summary>
      /// popis k textovým položkám, které zobrazují verzi HW, verzi software a Interface verzi
      /// </summary>
      public static readonly RxTexts szVesionTexts = new RxTexts( new string[]{ "Zařízení:\nverze:\nrozhraní:", 
                                                                                "Device:\nversion:\ninterface:" } );
      /// <summary>
      /// texty pro sériové číslo
      /// </summary>
      public static readonly RxTexts[] szSerialNumber = new RxTexts[]{
      new RxTexts( new string[]{ "Výrobní číslo: ", "Serial number: " } ),
      new RxTexts( new string[]{ "\nVyrobeno: ", "\nCreated: " } ) };

   }
}
