/*
 * Collects Czech and English message texts for device read and write results, error descriptions
 * and two warning dialogs, each RxTexts holding the Czech text first and the English second. The
 * integer constants are indexes into aszErrorMessages rather than independent codes. The two
 * static methods show a Windows Forms warning box whose body and caption both come from that
 * array, with entry 0, the generic error text, as the caption.
 */
using System;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.Base
{
   /// <summary>
   /// Zprávy
   /// </summary>
   public class TextsMessages
   {
      /// <summary>
      /// Požadovaná operace není implementována
      /// </summary>
      public static readonly RxTexts szOpIsNotImplemented = new RxTexts( new string[ 2 ] 
      { "Požadovaná operace není implementována",
        "Requested operation is not implemented",
      } );

      /// <summary>
      /// Nepodařilo se načíst data
      /// </summary>
      public static readonly RxTexts szReadDataFail = new RxTexts( new string[ 2 ]
      { "Nepodařilo se načíst data, zařízení neodpovídá",
        "Read data fail, device is not respond"
      } );

      /// <summary>
      /// Mím přečteny operační data
      /// </summary>
      public static readonly RxTexts[] szReadDataOk = new RxTexts[]
      {
         new RxTexts( new string[]{ "Data načtena", "Data OK" } ),
         new RxTexts( new string[]{ "Data načtena, obsahují chybné nastavení!", "Data ready, contain some error!" } ),
         new RxTexts( new string[]{ "Zvolte název adresáře", "Select directory name" } )
      };

      /// <summary>
      /// Nepodařilo se zapsat
      /// </summary>
      public static readonly RxTexts szWriteDataFail = new RxTexts( new string[ 2 ]
      { "Nepodařilo se zapsat data, zařízení neodpovídá",
        "Write data fail, device is not responding",
      } );

      /// <summary>
      /// Zapsány operační data
      /// </summary>
      public static readonly RxTexts[] szWriteDataOk = new RxTexts[]
      {
         new RxTexts( new string[]{ "Data zapsána", "Data OK" } ),
         new RxTexts( new string[]{ "Data se nepodařilo zapsat", "Write data fail" } ),
         new RxTexts( new string[]{ "Přenáším data...", "Data transfer in progress..." } )
      };

      /// <summary>
      /// Indexy popisů chyb v aszErrorMessages; chyby komunikace a adresy nemají vlastní text
      /// </summary>
      public const int eUndefined = 0;
      /// <summary>
      /// eSucess selects entry 1, the success text, while eUndefined above selects entry 0, the
      /// same generic error text the message boxes use as their caption.
      /// </summary>
      public const int eSucess = 1;
      /// <summary>
      /// Selects entry 2, the corrupted-data text, for an invalid serial number.
      /// </summary>
      public const int eIdentification_SerialNumber_InvalidSerialNumber = 2;
      /// <summary>
      /// This constant and the next both equal 4 and select the index-out-of-range text, so
      /// comparing a value against them cannot tell the two apart.
      /// </summary>
      public const int eIdentification_Address_InvalidAddress = 4;
      public const int eIdentification_Address_IdentificationAddressIncorrect = 4;
      /// <summary>
      /// Three constants share index 6, the operation-fail text, so a cancel, a user break and a
      /// communication exception all produce the same message.
      /// </summary>
      public const int eOperationCanceled = 6;
      public const int eCommunication_BreakByUser = 6;
      public const int eCommunication_Exception = 6;
      /// <summary>
      /// Selects index 7, the time-out text.
      /// </summary>
      public const int eIdentification_NoResponse = 7;
      /// <summary>
      /// Selects index 8, the write-fail, device-not-responding text.
      /// </summary>
      public const int eAddressFail = 8;
      /// <summary>
      /// Selects index 11, the operation-not-allowed text.
      /// </summary>
      public const int eIdentification_Address_Conflict = 11;
      /// <summary>
      /// The index 15 text ends with a space, so anything concatenated after it stays separated
      /// from the words; indexes 3, 5, 9, 10, 12 to 14 and 16 have no named constant.
      /// </summary>
      public const int eCommunication_Undefined = 15;

      /// <summary>
      /// Popisy chyb
      /// </summary>
      public static readonly RxTexts[] aszErrorMessages = new RxTexts[]
      {
         new RxTexts( new string[]{ "Chyba", "Error" } ),
         new RxTexts( new string[]{ "Operace proběhla úspěšně", "Success" } ),
         new RxTexts( new string[]{ "Data jsou porušena", "Data are corrupted" } ),
         new RxTexts( new string[]{ "Přístup zamítnut", "Access denied" } ),
         new RxTexts( new string[]{ "Index mimo povolené meze", "Index out of range" } ),
         new RxTexts( new string[]{ "Operace není implementována", "Operation is not implemented" } ),
         new RxTexts( new string[]{ "Operace neproběhla", "Operation fail" } ),
         new RxTexts( new string[]{ "Vypršel povolený interval", "operation time out" } ),
         new RxTexts( new string[]{ "Data se nepodařilo zapsat, zařízení neodpovídá", "Write data fail, device not respond" } ),
         new RxTexts( new string[]{ "Data se nepodařilo načíst, zařízení neodpovídá", "Read data fail, device not respond" } ),
         new RxTexts( new string[]{ "Přečten neplatný index", "index read invalid" } ),
         new RxTexts( new string[]{ "Požadovaná operace není povolena", "Requested operation is not allowed" } ),
         new RxTexts( new string[]{ "Položka je zamčena", "Item is locked" } ),
         new RxTexts( new string[]{ "Export/import úspěšný", "Export/import successfull" } ),
         new RxTexts( new string[]{ "!Export/import neúspěšný!", "!Export/import unsuccessfull!" } ),
         new RxTexts( new string[]{ "Chyba přenosu v části ", "Trasnsfer error in " } ),
         new RxTexts( new string[]{ "Některá z položek obsahuje nepovolené hodnoty!", "Some values are out of range!" } )
      };
      /// <summary>
      /// Zobraz upozornění, že operace skončila neuspíchem kvůli problémům s daty
      /// </summary>
      public static void WrongValuesMessageBox_Show()
      {
         // The body index 16 and caption index 0 are literals, not named constants. Inserting or
         // removing an entry in aszErrorMessages therefore shifts what is shown here and what the
         // constants above select; 16 is the last of the seventeen entries. Passing RxTexts where
         // MessageBox.Show takes strings relies on an implicit string conversion defined on
         // RxTexts.
         System.Windows.Forms.MessageBox.Show( aszErrorMessages[ 16 ],
                                               aszErrorMessages[ 0 ],
                                               System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Warning );
      }
      /// <summary>
      /// Zobraz upozornění, že operace skončila neuspíchem kvůli špatnému heslu
      /// </summary>
      public static void WrongPasswordMessageBox_Show()
      {
         // Same layout with entry 3, the access-denied text, as the body; like the method above,
         // the call blocks until the user presses OK.
         System.Windows.Forms.MessageBox.Show( aszErrorMessages[ 3 ],
                                               aszErrorMessages[ 0 ],
                                               System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Warning );
      }
   }
}
