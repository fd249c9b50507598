/*
 * Holds eight Czech and English RxTexts pairs for the chart context menu items, kept in a fixed
 * order in one static array, so anything reading them by index depends on that order.
 */
#region User

using TelnoZo.RxTypes;

#endregion


namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// ZedGraph context menu texts
  /// </summary>
  public class ZedGraphContextMenu
  {
    static public readonly RxTexts[] szContextMenu_Items = new RxTexts[8]
    {
      new RxTexts("Kopírovat","Copy"),
      new RxTexts("Uložit obrázek jako...","Save Image As..."),
      new RxTexts("Nastavení stránky...","Page Setup..."),
      new RxTexts("Tisk...","Print..."),
      new RxTexts("Zobrazovat hodnoty bodů","Show Point Values"),
      new RxTexts("Odzoomovat","Un-Zoom"),
      new RxTexts("Zpět všechy Zoomy/Posuvy","Undo All Zoom/Pan"),
      new RxTexts("Nastavit výchozí měřítko","Set Scale to Default")
    };
  }
}
