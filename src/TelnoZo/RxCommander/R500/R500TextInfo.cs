/*
 * Holds fixed Czech and English text pairs for three windows: regulator information, energy
 * consumption and test results. It also holds a list of file names. Each RxTexts is built from two
 * strings, Czech first and English second. Every member is a static readonly field set once when
 * its class is first used, so no call order is needed. The arrays are positional: an entry's index
 * is its only identity.
 */
using System;
using TelnoZo.RxCommander.R500;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
  /// <summary>
  /// Texts for the regulator information window: its title and tab names, the tracked-value labels,
  /// and its File and Erase menus.
  /// </summary>
  public class TextInfos
  {
    public static readonly RxTexts szWindowTitle = new RxTexts("Informace o regulátoru", "Regulator Information");
    public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání informací", "Information reading");
    public static readonly RxTexts szInfoConsumption = new RxTexts("Přepočet na spotřebu", "Consumption calculation");

    /// <summary>
    /// Four tab names in fixed order, from index 0 "global" to index 3 "at production"; any code
    /// that picks a tab name by position depends on this order.
    /// </summary>
    public static readonly RxTexts[] aszInfoTabPagesName = new RxTexts[] { new RxTexts("globální", "global"), 
                                                                           new RxTexts("poslední cyklus", "last cycle"),
                                                                           new RxTexts("sledovací období", "monitoring time"),
                                                                           new RxTexts("od výroby", "at production")};

    /// <summary>
    /// Five labels for values tracked over the monitoring period, from the start of monitoring to
    /// relay switch-on times.
    /// </summary>
    public static readonly RxTexts[] aszTrackedValues_Monitored = new RxTexts[] {new RxTexts("začátek monitorování", "began of monitoring"),
                                                                                 new RxTexts("celková doba trvání programů", "progam total time"),
                                                                                 new RxTexts("teploty na svorkách regulátoru", "temperature of controler clamps"),
                                                                                 new RxTexts("hodnoty dosažené v jednotlivých pásmech", "values of controler in bands"),
                                                                                 new RxTexts("doby sepnutí jednotlivých rele", "times of relays switch on")};

    /// <summary>
    /// The third entry ends with a space in both languages, so text appended after it stays
    /// separated from the word.
    /// </summary>
    public static readonly RxTexts[] aszTrackedValues_Global = new RxTexts[] { new RxTexts("počet zapnutí regulátoru", "count of regulator turn-on"),
                                                                               new RxTexts("počet spuštěných programů", "count of started programs"),
                                                                               new RxTexts("záznam ", "record ")};

    public static readonly RxTexts[] aszInfo_TurnOnOff_Times = new RxTexts[] { new RxTexts("čas zapnutí regulátoru", "switch on time"),
                                                                               new RxTexts("čas vypnutí regulátoru", "switch off time")};

    /// <summary>
    /// The leading space on index 0 and the trailing space on index 1 belong to the text itself and
    /// are kept as written.
    /// </summary>
    public static readonly RxTexts[] aszInfo_MinimalMaximal = new RxTexts[] { new RxTexts(" minimální", " minimal"),
                                                                              new RxTexts("maximální ", "maximal ")};

    /// <summary>
    /// In these menu strings, the character after &amp; is the usual menu access-key marker, e.g.
    /// "&amp;Close" gives C.
    /// </summary>
    public static readonly RxTexts[] aszMenuFile = new RxTexts[] { new RxTexts("&Zavřít", "&Close") };
    /// <summary>
    /// Four erase commands that match the four tabs of aszInfoTabPagesName one for one and in the
    /// same order.
    /// </summary>
    public static readonly RxTexts[] aszMenuItems = new RxTexts[] { new RxTexts("&Smazat globální", "&Erase global"),
                                                                    new RxTexts("&Smazat poslední cyklus", "&Erase last cycle"),
                                                                    new RxTexts("&Smazat sledovací", "&Erase monitoring"),
                                                                    new RxTexts("&Smazat od výroby", "&Erase at production")};

    /// <summary>
    /// Top-level menu captions: index 0 heads aszMenuFile and index 1 heads aszMenuItems.
    /// </summary>
    public static readonly RxTexts[] aszMainMenu  = new RxTexts[] { new RxTexts("&Soubor", "&File"),
                                                                    new RxTexts("S&mazat", "&Erase")};
  }


  /// <summary>
  /// Window title and field labels for the consumption view: switch-on time, power, consumed and
  /// total.
  /// </summary>
  public class TextsConsumption
  {
    public static readonly RxTexts szWindowTitle = new RxTexts("Spotřeba energie", "Energy consumption");

    public static readonly RxTexts lbRunTime = new RxTexts("Doba sepnutí", "Switch on time");
    public static readonly RxTexts lbPower = new RxTexts("Příkon", "Power");
    public static readonly RxTexts lbConsumed = new RxTexts("Spotřebováno", "Consumed");
    public static readonly RxTexts lbTotal = new RxTexts("Celkem", "Total");
  }

  /// <summary>
  /// Texts for the test results window, with the same layout of title, menus and captions as
  /// TextInfos.
  /// </summary>
  public class TextErrors
  {
    public static readonly RxTexts szWindowTitle = new RxTexts("Výsledky testů", "Tests results");

    public static readonly RxTexts[] aszMenuFile = new RxTexts[] { new RxTexts("&Zavřít", "&Close") };
    public static readonly RxTexts[] aszMenuItems = new RxTexts[] { new RxTexts("stav &kontroly fazí", "&power check state") };

    public static readonly RxTexts[] aszMainMenu = new RxTexts[] {  new RxTexts("&Soubor", "&File"),
                                                                    new RxTexts("&Zobraz", "&Show")};

    /// <summary>
    /// Four captions: three error groups (program, runtime, settings), then a command to run a
    /// test.
    /// </summary>
    public static readonly RxTexts[] aszTitles = new RxTexts[] { new RxTexts("Chyby programů", "Program errors"),
                                                                 new RxTexts("Chyby běhu", "Runtime errors"),
                                                                 new RxTexts("Chyby nastavení", "Settings errors"),
                                                                 new RxTexts("Provést test", "Run test")};
  }


  /// <summary>
  /// File names, each with its own extension.
  /// </summary>
  public class Filenames
  {
    /// <summary>
    /// "\\" in a C# string is one backslash, so each entry starts with a separator. It can then be
    /// appended straight to a directory path that has no trailing separator.
    /// </summary>
    public static readonly String[] aszFilename = new String[] {"\\bands.bns",
                                                                "\\cntrlparam.cps",
                                                                "\\OutputsBin.obs",
                                                                "\\DeviceGlobalSet.dgs",
                                                                "\\PowerMeasure.pms",
                                                                "\\ProgramGlobals.pgs",
                                                                "\\Producer.pds",
                                                                "\\InputsBin.ibs",
                                                                "\\OutputsAn.oas",
                                                                "\\Printer.pts"};
  }
}
