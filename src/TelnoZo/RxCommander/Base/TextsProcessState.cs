using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Použité v Dialog_ProcessState aj. 
   /// </summary>
   public class TextsProcessState
   {

      /// <summary>
      /// označení dialogové skupiny: {"Naměřené hodnoty:","Actual values:"}
      /// </summary>
      public static RxTexts aszActualValue = new RxTexts( new string[] { "Naměřené hodnoty:", "Actual values:" } );

      /// <summary>
      /// označení dialogové skupiny: {"Cílové hodnoty:", "Dest. values:"}
      /// </summary>
      public static RxTexts aszDestValue = new RxTexts( new string[] { "Cílové hodnoty:", "Dest. values:" } );

      /// <summary>
      /// označení dialogové skupiny: {"Číslo programu:", "Program number:"}
      /// </summary>
      public static RxTexts aszProgramNumber = new RxTexts( new string[] { "Číslo programu:", "Program number:" } );

      /// <summary>
      /// označení dialogové skupiny: {"Úsek programu:", "Program etap: "}
      /// </summary>
      public static RxTexts aszProgramEtap = new RxTexts( new string[] { "Úsek programu:", "Program etap: " } );

      /// <summary>
      /// označení dialogové skupiny {"Čas:", "Time:"}
      /// </summary>
      public static RxTexts aszTime = new RxTexts( new string[] { "Čas:", "Time:" } );

      /// <summary>
      /// texty podávají informaci o tom, zda příslušný program nebo rampa neběží
      /// </summary>
      public static RxTexts notRunning = new RxTexts( new string[] { "neběží", "not running" } );


      /// <summary>
      /// texty podávají informaci o tom, že hodnota není k dispozici
      /// </summary>
      public static RxTexts notAvailable = new RxTexts( new string[] { "N/A", "N/A" } );


   }
}
