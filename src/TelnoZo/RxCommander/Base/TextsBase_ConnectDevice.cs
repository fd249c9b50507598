using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty k dialogu ConnectDevice
   /// </summary>
   public class TextsBase_ConnectDevice
   {
      /// <summary>
      /// titulek okna
      /// </summary>
      public static readonly RxTexts szWindowTitle = new RxTexts( new string[ 2 ]{ "Připoj zařízení",
                                                                                   "Connect device"});
      /// <summary>
      /// label pro port
      /// </summary>
      public static readonly RxTexts szLabelPortName = new RxTexts( new string[]{ "port",
                                                                                "port" } );

      /// <summary>
      /// label pro adresu
      /// </summary>
      public static readonly RxTexts szLabelAddress = new RxTexts( new string[]{ "adresa",
                                                                                 "address" } );

      /// <summary>
      /// text tlačítke, která pak volá dialogové okno
      /// </summary>
      public static readonly RxTexts szConnectText = new RxTexts( new string[]{ "&připojit",
                                                                                 "&connect" } );
      /// <summary>
      /// chybové hlášky pokusu o připojení
      /// </summary>
      public static readonly RxTexts[] szConnectinError = new RxTexts[]{
      new RxTexts( new string[]{ "Chyba zařízení", "Device Error" } ),
      new RxTexts( new string[]{ "Zařízení na adrese {0}\nse nepodařilo připojit !",
                                   "Connect device \non the address {0} fail !" } ),
      new RxTexts( new string[]{ "Na adrese {0} je již připojeno jiné zařízení !",
                                   "On the address {0} is another device conected !" } ) };

   }
}
