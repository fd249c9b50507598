using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Stavové typy přihlášení
   /// </summary>
   public class TextsAccessLevelsBase
   {
      ////////////////////////////////////////////////////////////////////////////////
      //////////////////////      stavy přihlášení      //////////////////////////////
      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// texty k typům přihlášení (AccessLevels)
      /// </summary>
      public static readonly RxTexts[] aszLoginTypes = new RxTexts[]
      {
         new RxTexts( new string[]{ "odhlášen", "logged out" } ),
         new RxTexts( new string[]{ "úroveň obsluhy", "staff level" } ),
         new RxTexts( new string[]{ "úroveň programátora", "programs level" } ),
         new RxTexts( new string[]{ "technologická úroveň", "technology level" } ),
         new RxTexts( new string[]{ "servisní úroveň", "service level" } ),
         new RxTexts( new string[]{ "úroveň výrobce", "producer level" } ),
      };
      /// <summary>
      /// Převede enumerāční hodnotu na text
      /// </summary>
      /// <param name="level">požadovaná úroveň přístupu</param>
      /// <returns>texty k danému typu přihlášení</returns>
      public static RxTexts AccessLevelToString( EAccessLevels level )
      {
         // The enum value is used directly as an index, so EAccessLevels must run from 0 in the
         // same order as aszLoginTypes, with six entries. A value outside 0..5 throws
         // IndexOutOfRangeException and is not caught here.
         return aszLoginTypes[ (int)level ];
      }

      ////////////////////////////////////////////////////////////////////////////////
      /////////////////////     stavy zámků    ///////////////////////////////////////
      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Typy popisků k zámkům
      /// </summary>
      public static readonly RxTexts[] aszLockTypes = new RxTexts[]
      {

         new RxTexts( new string[]{ "odemčen", "unlocked" } ),
         new RxTexts( new string[]{ "úroveň obsluhy", "staff level" } ),
         new RxTexts( new string[]{ "úroveň programátora", "programs level" } ),
         new RxTexts( new string[]{ "technologická úroveň", "technology level" } ),
         new RxTexts( new string[]{ "servisní úroveň", "service level" } ),
         new RxTexts( new string[]{ "úroveň výrobce", "producer level" } ),
      };
      /// <summary>
      /// Převede enumerāční hodnotu na text
      /// </summary>
      /// <param name="level">požadovaná úroveň zámku</param>
      /// <returns>texty k danému typu zámku</returns>
      public static RxTexts LockToString( EAccessLevels level )
      {
         // Uses the same index rule as AccessLevelToString, but the table is aszLockTypes, whose
         // entry 0 reads "unlocked" instead of "logged out". Both tables must keep six entries in
         // the order of EAccessLevels, and a value outside 0..5 throws IndexOutOfRangeException.
         return aszLockTypes[ (int)level ];
      }
      
   }
}
