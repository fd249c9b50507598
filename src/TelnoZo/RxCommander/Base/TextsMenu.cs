using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Menu
   /// </summary>
   public class TextsMenu
   {

      /// <summary>
      /// Texty k jednotlivým úrovním přístupu
      /// </summary>
      public static readonly RxTexts[] aszMenu_AccessLevels = new RxTexts[]
      {
        new RxTexts( new string[]{ "přihlásit se..", "login.." } ),
        new RxTexts( new string[]{ "nastavení..", "settins.." } ),
      };
   }
}
