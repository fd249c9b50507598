using TelnoZo.RxTypes;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty k dialogu DeviceAddress
   /// </summary>
   public class TextsBase_DeviceAddress
   {

      /// <summary>
      /// label pro název okna
      /// </summary>
      public static readonly RxTexts szWindowTitle = new RxTexts( new string[ 2 ] { "Nastavení adresy zařízení",
                                                                                   "Device address settings"} );

      /// <summary>
      /// labely pro položky
      /// </summary>
      public static readonly RxTexts[] aszItemsNames = new RxTexts[]{
      new RxTexts( new string[]{ "port", "port" } ),
      new RxTexts( new string[]{ "výrobní číslo", "serial number"} ),
      new RxTexts( new string[]{ "nová adresa", "new address"} )};

      /// <summary>
      /// zpráva pro chybu operace
      /// </summary>
      public static readonly RxTexts[] aszOperationFail = new RxTexts[]{
      new RxTexts( new string[]{ "operace se nezdařila" , "operation fail" } ),
      new RxTexts( new string[]{ "zařízení neodpovídá", "device not respond"} ) };

      /// <summary>
      /// zpráva upozorňující na nepoužitelnost komunikačního portu
      /// </summary>
      public static readonly RxTexts[] aszUnusabePort = new RxTexts[]{
      new RxTexts( new string[]{ "nepoužitelný hardware" , "unusable hardware"} ),
      new RxTexts( new string[]{ "Vybraný komunikační port nelze použít" , "Selected communication port is unusable"} )};

   }
}
