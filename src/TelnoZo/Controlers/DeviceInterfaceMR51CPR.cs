/*
 * Extends the base device interface with MR51CPR access and calendar operations built on
 * item-level calls. A new instance shares the channel of an existing interface and issues an
 * access-log-state read while it is being constructed. Whole-table reads ask for the item count
 * first and then fetch items by index. Counts come from requesting an out-of-range index and
 * reading the count out of the item filled in alongside the BAD_ARG_INDEX result.
 */
using System;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers
{
    /// <summary>
    /// Asynchroní nadstavba komunikačního kanálu nad instancí komunikaceninadstavby
    /// </summary>
    [Serializable]
    public partial class DeviceInterfaceMR51CPR : DeviceInterfaceBase
    {
        /// <summary>
        /// Takes its channel from the interface passed in, so both objects talk over the same
        /// channel, and sends an access-log-state request before the constructor returns.
        /// </summary>
        public DeviceInterfaceMR51CPR(DeviceInterfaceBase lpcCommanderBase)
            : base(lpcCommanderBase.ComChannel_Get(), true)
        {
            MR51CPR.AccessLevel_LogsStates accessLogState;

            accessLogState = new MR51CPR.AccessLevel_LogsStates();

            this.AccessLevel_LogsStates_Get(ref accessLogState);
        }

        /// <returns>Kód chyby RxErrors</returns>
        public virtual RxErrors AccessLevel_Logout()
        {
            TelnoZo.Controlers.Base.AccessLevel_LogResult logSettings;
            MR51CPR.AccessLevelOne_Password password;

            password = new MR51CPR.AccessLevelOne_Password();
            logSettings = new TelnoZo.Controlers.Base.AccessLevel_LogResult();

            // Logging out is done as a login at the user level with a freshly constructed
            // password. Only the error code reaches the caller, and the login result stays local.
            password.level = TelnoZo.Controlers.Base.EAccessLevels.user;

            return this.AccessLevel_Login(ref password, ref logSettings);
        }

        /// <summary>
        /// Načte tabulku položek kalendáře
        /// </summary>
        /// <param name="lpsTable"></param>
        /// <returns></returns>
        public virtual RxErrors CalendarTable_Get(MR51CPR.CalendarTable lpsTable)
        {
            RxErrors err;
            int count;
            int index_Total = 0;

            if ((err = CalendarTable_Items_Count(ref index_Total)) != RxErrors.NONE)
            {
                return err;
            }

            // The array is sized from the count before any item is fetched. If a fetch fails, the
            // failing entry is partly filled and the entries after it stay null. Example: a count
            // of 3 with a failure at index 1 leaves items[2] null. A count of 0 gives an empty
            // array and NONE.
            lpsTable.items = new MR51CPR.CalendarTable_Item[index_Total];

            for (count = 0; count < index_Total; count++)
            {
                lpsTable.items[count] = new MR51CPR.CalendarTable_Item();

                // Any error per item stops the read and is returned to the caller.
                if ((err = CalendarTable_Item_Get(count, lpsTable.items[count])) != RxErrors.NONE)
                {
                    return err;
                }
            }

            return RxErrors.NONE;
        }

        /// <summary>
        /// Zapíše tabulku položek kalendáře
        /// </summary>
        /// <param name="lpsTable"></param>
        /// <returns></returns>
        public virtual RxErrors CalendarTable_Set(MR51CPR.CalendarTable lpsTable)
        {
            int count;
            RxErrors err;

            // Items are sent in array order. The first failure returns at once, and items sent
            // before it are not rolled back.
            for (count = 0; count < lpsTable.items.Length; count++)
            {
                if ((err = CalendarTable_Item_Set(lpsTable.items[count])) != RxErrors.NONE)
                {
                    return err;
                }
            }

            return RxErrors.NONE;
        }

        /// <param name="iCount"></param>
        /// <returns></returns>
        public virtual RxErrors CalendarTable_Items_Count(ref int iCount)
        {
            RxErrors err;
            MR51CPR.CalendarTable_Item item;

            item = new MR51CPR.CalendarTable_Item();

            // Index -1 is a count probe. A BAD_ARG_INDEX result counts as success, and the count
            // is taken from bIndex_This of the returned item, so it lies in 0..255. Any other
            // result, NONE included, is returned unchanged and leaves iCount as passed.
            err = this.CalendarTable_Item_Get(-1, item);
            if (err == RxErrors.BAD_ARG_INDEX)
            {
                iCount = item.bIndex_This;
                err = RxErrors.NONE;
            }

            return err;
        }

        /// <param name="iCount"></param>
        /// <returns></returns>
        public virtual RxErrors CalendarData_Item_Count(ref int iCount)
        {
            RxErrors err;
            MR51CPR.CalendarData_Item item;

            // The request is a count probe.
            item = new MR51CPR.CalendarData_Item(MR51CPR.CalendarData_Item.InvalidIndex);

            err = this.CalendarData_Item_Get(item);
            if (err == RxErrors.BAD_ARG_INDEX)
            {
                iCount = item.bIndex_This;
                err = RxErrors.NONE;
            }

            return err;
        }
    }
}
