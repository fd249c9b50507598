using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Texty použité při načítání a zapisování textových souborů
   /// </summary>
   public class TextFileOperations
   {
      /// <summary>
      /// hlavičkové menu File
      /// </summary>
      public static readonly RxTexts szFile = new RxTexts( new string[]{ "Soubor",
                                                                         "File" } );
      
      /// <summary>
      /// menu save
      /// </summary>
      public static readonly RxTexts szSave = new RxTexts( new string[]{ "Uložit..",
                                                                          "Save.." } );

      /// <summary>
      /// menu load
      /// </summary>
      public static readonly RxTexts szLoad = new RxTexts( new string[]{ "Otevřít..",
                                                                          "Load.." } );

      /// <summary>
      /// menu Export
      /// </summary>
      public static readonly RxTexts szExport = new RxTexts( new string[]{ "Export..", 
                                                                            "Export.." } );
   }
}
