/*
 * Provides bilingual labels for the eight entries of a ZedGraph chart context menu, kept in the
 * order of that control's standard menu items.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class ZedGraphContextMenu
    {
        /// <summary>
        /// Items are held in one array, so code that matches them to menu entries by position
        /// depends on this order.
        /// </summary>
        public static readonly RxTexts[] szContextMenu_Items =
        {
            new RxTexts("Kopírovat", "Copy"),
            new RxTexts("Uložit obrázek jako...", "Save Image As..."),
            new RxTexts("Nastavení stránky...", "Page Setup..."),
            new RxTexts("Tisk...", "Print..."),
            new RxTexts("Zobrazovat hodnoty bodů", "Show Point Values"),
            new RxTexts("Odzoomovat", "Un-Zoom"),
            new RxTexts("Zpět všechy Zoomy/Posuvy", "Undo All Zoom/Pan"),
            new RxTexts("Nastavit výchozí měřítko", "Set Scale to Default"),
        };
    }
}
