using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Chybové zprávy
   /// </summary>
   public class TextsErrorMessages
   {
      /// <summary>
      /// Zpráva při pokusu o zobrazení dialogu pro neosazenou část
      /// </summary>
      public static readonly RxTexts[] szNotManned = new RxTexts[]
      {
         new RxTexts( new string[]{ "Požadovaný dialog nelze zobrazit,\nprotože nastavovaná část není osazena", 
                                    "Dialog can not be showed\nbecause this item is not manned" } ),
         new RxTexts( new string[]{ "Neosazená část", 
                                    "Nomanned item"} )
      };
      
       
      
   }
}
