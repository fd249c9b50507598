using System;
using System.Runtime.InteropServices;
using System.Security;
using SelnoNex.IO.CommunicationInterfaces;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.MR51CPR
{
    public static partial class SBrConDrv_MR51CPR
    {
        /// <summary>
        /// Reads the acquisition settings of one device instance over a channel. The native side
        /// returns a single byte, so U1 marshalling maps zero to false and any other value to true;
        /// a four-byte BOOL would read neighbouring stack bytes.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Acquire_Settings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SAcquire_Settings* Settings );

        
        /// <summary>
        /// Returns a 16-bit value for the given index with no device instance. It has no boolean
        /// success flag, so the caller cannot tell a failure from a legitimate value by the return
        /// alone.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe Int16 MR51CPR_Acquire_Settings_Peek(CommunicationChannel* channel, Int16 index);

        
        /// <summary>
        /// Writes acquisition settings. Settings is optional, and operationResult receives the
        /// device's answer when a pointer is given; the boolean return and operationResult are
        /// separate outcomes.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Acquire_Settings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SAcquire_Settings* Settings );

        
        /// <summary>
        /// Reads the per-unit acquisition settings; Indexes, when supplied, is filled with the
        /// index information returned alongside the item.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Acquire_Settings_Unit_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SAcquire_Settings_Unit* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Unlike the other calls, this takes a 32-bit record index and returns a 32-bit value
        /// directly, with no device instance and no success flag.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe UInt32 MR51CPR_MeasuredRecord_Peek(CommunicationChannel* channel, UInt32 measuredRecordIndex);

        
        /// <summary>
        /// MeasuredRecord is required here (Out without Optional), so passing null is outside the
        /// declared contract; only Indexes may be omitted.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_MeasuredRecord_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SAcquire_MeasuredRecord* MeasuredRecord, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Erases measured records. Indexes is passed in as input here, not filled in, so it
        /// selects what is erased rather than reporting back.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_MeasuredRecord_Erase(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Reads the valid record intervals into SAcquire_MeasuredRecordIndexes, four bytes a
        /// field.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_MeasuredRecordIndexes_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SAcquire_MeasuredRecordIndexes* MeasuredRecord);

        
        /// <summary>
        /// Overload addressing the device through a communication interface plus a bus address
        /// instead of a channel. Every channel-based call below has a matching interface-based
        /// overload with deviceAddress inserted before deviceInstance.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Acquire_Settings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SAcquire_Settings* Settings );

        
        /// <summary>
        /// Interface-based write of acquisition settings; same optional pointers and result
        /// semantics as the channel overload.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Acquire_Settings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SAcquire_Settings* Settings );

        
        /// <summary>
        /// Interface-based read of the per-unit settings. It matches the channel overload except
        /// for the added deviceAddress byte. Settings and Indexes are separate buffers owned by the
        /// caller, and a false return means neither should be taken as filled.
        /// SAcquire_Settings_Unit uses default packing, so the native layout must match the padding
        /// that follows its single-byte fields.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Acquire_Settings_Unit_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SAcquire_Settings_Unit* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based measured-record read; MeasuredRecord stays mandatory as in the channel
        /// overload.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_MeasuredRecord_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SAcquire_MeasuredRecord* MeasuredRecord, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based erase; Indexes is input that selects the records to erase.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_MeasuredRecord_Erase(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based read of the valid record intervals. MeasuredRecord points at an
        /// SAcquire_MeasuredRecordIndexes, not at a measured record, and no SSerial_GetIndexed
        /// pointer is taken here. Interval 1 and interval 2 each arrive as a first and last UInt32
        /// pair in that field order.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_MeasuredRecordIndexes_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SAcquire_MeasuredRecordIndexes* MeasuredRecord);

        
        /// <summary>
        /// Reads the calendar header (Specified and Items_count) for one device instance.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Calendar_Settings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SCalendar_Settings* Settings );

        
        /// <summary>
        /// Writes an SCalendar_Settings over a channel, and operationResult, when given, receives
        /// the device's answer. The struct uses default sequential packing: the four header bytes
        /// sit at offsets 0 to 3, so the Int16 ControlTransitionSpeed falls naturally at offset 4
        /// with no padding, and the struct is 6 bytes.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Calendar_Settings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SCalendar_Settings* Settings );

        
        /// <summary>
        /// Reads one calendar table item; the item to read is carried in the Item structure or
        /// described by Indexes, both of which may also be filled on return.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarTable_Item_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SCalendarTable_Item* Item, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes one calendar table item over a channel. There is no separate index argument, so
        /// everything that describes the entry, including its Index byte, travels inside Item. All
        /// eight fields are single bytes, so the pointer hands native code exactly those eight
        /// bytes in field order.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarTable_Item_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SCalendarTable_Item* Item );

        
        /// <summary>
        /// Reads one calendar data item (time window and setting selectors).
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarData_Item_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SCalendarData_Item* Item, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes one calendar data item over a channel. SCalendarData_Item has nine leading bytes,
        /// Index through Index_Next. Default packing then aligns the Int16 Value to offset 10 after
        /// one padding byte, so the struct is 12 bytes, and the native side must use the same
        /// layout.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarData_Item_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SCalendarData_Item* Item );

        
        /// <summary>
        /// Interface-based counterpart of the calendar header read. When Settings is null, the bool
        /// return is all the caller gets back from the exchange.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Calendar_Settings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SCalendar_Settings* Settings );

        
        /// <summary>
        /// Interface-based calendar header write. Here deviceAddress selects the device on the
        /// interface and deviceInstance the instance inside it. The bool return and operationResult
        /// are reported separately, just as in the channel overload.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Calendar_Settings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SCalendar_Settings* Settings );

        
        /// <summary>
        /// Interface-based read of one calendar table item. SCalendarTable_Item holds eight single
        /// bytes, Index through Index_Last, so default packing adds no padding and native code
        /// reads and writes them at offsets 0 to 7.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarTable_Item_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SCalendarTable_Item* Item, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based table-item write. The struct's address is passed unchanged, so DataItem
        /// and DataItem_Activated reach native code as whatever bytes they hold; no enum check
        /// happens on the managed side.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarTable_Item_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SCalendarTable_Item* Item );

        
        /// <summary>
        /// Interface-based read of one calendar data item. Hours and minutes come back as separate
        /// bytes; for example, a window from 07:30 to 16:45 fills Starting_Active_Hour 7,
        /// Starting_Active_Min 30, Ending_Active_Hour 16 and Ending_Active_Min 45.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarData_Item_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SCalendarData_Item* Item, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based data-item write. Index_Prev and Index_Next travel with the item, so the
        /// call sends the chain links exactly as they stand in the struct, together with the time
        /// window and Value.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_CalendarData_Item_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SCalendarData_Item* Item );

        
        /// <summary>
        /// Reads control-parameter group settings; Indexes is optional and receives index
        /// information on return.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_ControlParam_Group_Settings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SControlParam_Group_Settings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes control-parameter group settings over a channel. Unlike the read, it takes no
        /// SSerial_GetIndexed pointer, so the target can only be described by deviceInstance and by
        /// the contents of the SControlParam_Group_Settings passed in.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_ControlParam_Group_Settings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SControlParam_Group_Settings* Settings );

        
        /// <summary>
        /// Interface-based group read. Settings and Indexes are independent caller-owned buffers,
        /// and a false return means neither should be taken as filled.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_ControlParam_Group_Settings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SControlParam_Group_Settings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based group write. operationResult is an output and Settings an input, so the
        /// two pointers must not refer to the same memory.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_ControlParam_Group_Settings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SControlParam_Group_Settings* Settings );

        
        /// <summary>
        /// Reads the device communication settings over a channel. Unlike most reads in this class
        /// it has no SSerial_GetIndexed parameter, so the whole SDeviceCommunication_Settings
        /// structure is the only data returned.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_DeviceCommunication_Settings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SDeviceCommunication_Settings* Settings);

        
        /// <summary>
        /// Writes the device communication settings over a channel, and operationResult receives
        /// the device's answer when a pointer is given. The value sent is whatever the struct holds
        /// at the time of the call.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_DeviceCommunication_Settings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SDeviceCommunication_Settings* Settings );

        
        /// <summary>
        /// Reads the baud-rate setting into a SSerialCommunication_BaudRate value, not into
        /// SDeviceCommunication_BaudRate_Setting.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_DeviceCommunication_BaudRate_Setting_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialCommunication_BaudRate* Baud, [Out, Optional]SSerial_GetIndexed* Indexes);

        
        /// <summary>
        /// Interface-based communication settings read. Apart from deviceAddress it mirrors the
        /// channel overload, including the absence of an Indexes pointer.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_DeviceCommunication_Settings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SDeviceCommunication_Settings* Settings);

        
        /// <summary>
        /// Interface-based communication settings write. Settings is input and operationResult is
        /// output; either may be passed as null where the caller has no data to send or no interest
        /// in the answer.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_DeviceCommunication_Settings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SDeviceCommunication_Settings* Settings );

        
        /// <summary>
        /// Interface-based baud-rate read. As in the channel overload, Baud is typed
        /// SSerialCommunication_BaudRate, so callers must supply that structure and not the device
        /// communication settings type.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_DeviceCommunication_BaudRate_Setting_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialCommunication_BaudRate* Baud, [Out, Optional]SSerial_GetIndexed* Indexes);

        
        /// <summary>
        /// Table is mandatory; the structure carries an index alongside the sensor parameter table
        /// it returns.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_Sensor_ParameterTable_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SInputsAnalog_SensorParametersTableWithIndex* Table, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Reads one analog input channel's settings over a channel. With Pack = 1 the layout is
        /// SatisfiedValue at 0, InputRange at 1, Sensor at 2, ConversionType at 3, then six Int16
        /// values from offset 4, so the struct is 16 bytes.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelSettings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SInputsAnalog_ChannelSettings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes one analog input channel's settings. SatisfiedValue and InputRange are ASCII
        /// codes starting at '0' (0x30). A default-initialised struct therefore carries 0 in both,
        /// which matches no member, so set them before sending.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelSettings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SInputsAnalog_ChannelSettings* Settings );

        
        /// <summary>
        /// Despite the Set name, Calibration is an output buffer and Indexes is the input selector,
        /// so this call reads one calibration value chosen by
        /// SInputsAnalog_ChannelCalibration_Get.Selector.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelCalibration_Set(CommunicationChannel* channel, Byte deviceInstance, [Out]SInputsAnalog_ChannelCalibration* Calibration, [Optional]SInputsAnalog_ChannelCalibration_Get* Indexes );

        
        /// <summary>
        /// Takes and returns a float with no device instance and no success flag.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe float MR51CPR_InputsAnalog_ChannelCalibration_Peek(CommunicationChannel* channel, float Value);

        
        /// <summary>
        /// Writes calibration data; the RC variant reports the device answer through
        /// operationResult.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelCalibration_Set_RC(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SInputsAnalog_ChannelCalibration* Calibration );

        
        /// <summary>
        /// Settings is mandatory for this read; only Indexes may be null.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsBinary_ChannelFunction_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SInputsBinary_ChannelFunction* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Reads binary input channel settings over a channel. With Pack = 1 the fields sit at
        /// ContactMode_Bits 0, Trigger_Bits 4, DebounceTime 8 and Function 9, and the native layout
        /// must match byte for byte.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsBinary_ChannelSettings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SInputsBinary_ChannelSettings* Settings , [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes binary input channel settings. The two masks are plain UInt32 fields, so callers
        /// OR the flag enums and cast them; for example, UP_HIGH_LEVEL_PULSE | UP_RISING_EDGE gives
        /// 0x09. DebounceTime must hold one of the digits '1' to '9'.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsBinary_ChannelSettings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SInputsBinary_ChannelSettings* Settings );

        
        /// <summary>
        /// Interface-based sensor parameter table read. As in the channel overload, Table is the
        /// required output and Indexes the optional one.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_Sensor_ParameterTable_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SInputsAnalog_SensorParametersTableWithIndex* Table, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based read of one analog input channel's settings. The same 16-byte packed
        /// layout applies as in the channel overload.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelSettings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SInputsAnalog_ChannelSettings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based analog input channel write. The ASCII-coded SatisfiedValue and
        /// InputRange bytes are sent as they stand, so a zeroed field reaches the device as 0, not
        /// as '0'.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelSettings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SInputsAnalog_ChannelSettings* Settings );

        
        /// <summary>
        /// Interface-based counterpart of the calibration read: Calibration is filled, Indexes
        /// selects the value.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelCalibration_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SInputsAnalog_ChannelCalibration* Calibration, [Optional]SInputsAnalog_ChannelCalibration_Get* Indexes );

        
        /// <summary>
        /// Interface-based calibration write through the _RC entry point. Calibration is the input
        /// and operationResult the output here, the reverse of the plain Set overload, which fills
        /// Calibration instead.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsAnalog_ChannelCalibration_Set_RC(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SInputsAnalog_ChannelCalibration* Calibration );

        
        /// <summary>
        /// Interface-based read of a binary input channel function. Settings has no Optional
        /// marker, unlike the Indexes pointer that follows it.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsBinary_ChannelFunction_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SInputsBinary_ChannelFunction* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based binary input settings read. Settings and Indexes are both optional
        /// buffers that the caller owns for the length of the call.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsBinary_ChannelSettings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SInputsBinary_ChannelSettings* Settings , [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based binary input settings write. The contact-mode and trigger masks are sent
        /// as raw 32-bit patterns, not as decimal values.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_InputsBinary_ChannelSettings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SInputsBinary_ChannelSettings* Settings );

        
        /// <summary>
        /// Reads binary output channel settings over a channel. With Pack = 1, OutputState is at 0,
        /// ContactMode_bits at 1 and Function at 5. OutputState arrives as an ASCII '0' or '1'.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsBinary_ChannelSettings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SOutputsBinary_ChannelSettings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes binary output channel settings. ContactMode_bits takes
        /// SOutputsBinary_ChannelSettings_ContactMode flags combined by OR, so setting both
        /// UP_HIGH_LEVEL_ACTIVE and DOWN_LOW_LEVEL_ACTIVE gives 0x03.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsBinary_ChannelSettings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SOutputsBinary_ChannelSettings* Settings );

        
        /// <summary>
        /// Reads the binary output channel function; Settings is mandatory.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsBinary_ChannelFunction_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SOutputsBinary_ChannelFunction* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Reads analog output channel settings over a channel. With Pack = 1 the offsets are Bits
        /// 0, RampMask 4, Destination_Value 8, Minimum_Maximum_Range 9, command_ValueA 10,
        /// command_ValueB 14 and Function 18, so the struct is 19 bytes.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelSettings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SOutputsAnalog_ChannelSettings* Settings , [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes analog output channel settings. Destination_Value uses the ASCII signs '+' and
        /// '-', so a zero byte matches neither, while a zero Minimum_Maximum_Range selects
        /// _0_20_MA.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelSettings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SOutputsAnalog_ChannelSettings* Settings );

        
        /// <summary>
        /// Calibration is mandatory for this read; only Indexes may be omitted.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelCalibration_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SOutputsAnalog_ChannelCalibration* Calibration, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Writes analog output calibration over a channel. operationResult receives the device's
        /// answer when given, separately from the bool return.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelCalibration_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SOutputsAnalog_ChannelCalibration* Calibration );

        
        /// <summary>
        /// Reads the analog output channel function over a channel. Settings carries no Optional
        /// marker; only Indexes does.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelFunction_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SOutputsAnalog_ChannelFunction* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based read of binary output settings. It uses the same 5-byte-plus-Function
        /// packed layout as the channel overload.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsBinary_ChannelSettings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SOutputsBinary_ChannelSettings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based binary output write. OutputState is sent as the ASCII code it holds, so
        /// a numeric 0 is neither OPEN nor CLOSED.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsBinary_ChannelSettings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SOutputsBinary_ChannelSettings* Settings );

        
        /// <summary>
        /// Interface-based read of the binary output function. Settings is the required output
        /// buffer.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsBinary_ChannelFunction_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SOutputsBinary_ChannelFunction* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based analog output settings read. Its packed layout matches the channel
        /// overload byte for byte.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelSettings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SOutputsAnalog_ChannelSettings* Settings , [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based analog output settings write. Bits and RampMask are raw UInt32 masks
        /// built from the Direction and RampMask flag enums.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelSettings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SOutputsAnalog_ChannelSettings* Settings );

        
        /// <summary>
        /// Interface-based analog output calibration read. Calibration is the required output, and
        /// Indexes is optional.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelCalibration_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SOutputsAnalog_ChannelCalibration* Calibration, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Interface-based analog output calibration write. The bool return and operationResult
        /// report separate outcomes.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelCalibration_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult , [Optional]SOutputsAnalog_ChannelCalibration* Calibration );

        
        /// <summary>
        /// Interface-based read of the analog output channel function. Settings is required, and
        /// Indexes is optional.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_OutputsAnalog_ChannelFunction_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SOutputsAnalog_ChannelFunction* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        
        /// <summary>
        /// Reads the producer record (a 16-byte name and a check byte).
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Producer_Settings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SProducerSettings* Settings);

        
        /// <summary>
        /// Writes the producer settings over a channel, and operationResult receives the device's
        /// answer when a pointer is given.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Producer_Settings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SProducerSettings* Settings );

        
        /// <summary>
        /// Interface-based producer settings read. When Settings is null, only the bool return
        /// comes back.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Producer_Settings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SProducerSettings* Settings);

        
        /// <summary>
        /// Interface-based producer settings write. Settings is input and operationResult is
        /// output.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_Producer_Settings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SProducerSettings* Settings );

        
        /// <summary>
        /// Settings is mandatory; Indexes is optional and filled on return.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevelOne_Settings_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SAccessLevelOne_Settings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );

        /// <summary>
        /// Writes the level-one access settings over a channel. Like the other writes, it takes no
        /// Indexes pointer, unlike its read counterpart.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevelOne_Settings_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SAccessLevelOne_Settings* Settings );


        /// <summary>
        /// Returns a 16-bit state word for the given index, with no device instance and no separate
        /// success flag.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe UInt16 MR51CPR_AccessLevel_LogState_Peek(CommunicationChannel* channel, UInt16 index);


        /// <summary>
        /// Fills the log states of all access levels into States, which must not be null.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevel_LogState_Get(CommunicationChannel* channel, Byte deviceInstance, [Out]SAccessLevel_LogsStates* States);


        /// <summary>
        /// Logs in at an access level. The login parameters are input only; result is mandatory and
        /// receives the outcome, which is distinct from the boolean transport result.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern bool MR51CPR_AccessLevel_LogIn(CommunicationChannel* channel, Byte deviceInstance, [Out]SAccessLevel_LogResult* result , [In, Optional]SAccessLevel_LoginParameters* AccessLevel_LoginParameters);


        /// <summary>
        /// Writes the level-one password from an 8-byte fixed buffer; the buffer is sent as raw
        /// bytes, not as a terminated string.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevelOne_Password_Set(CommunicationChannel* channel, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SAccessLevelOne_Password* Password );


        /// <summary>
        /// Interface-based login. The In and Out markers on these raw pointers only annotate them;
        /// the addresses themselves are passed, so native code reads the login parameters from, and
        /// writes the result into, the caller's own memory.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern bool MR51CPR_AccessLevel_LogIn(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SAccessLevel_LogResult* result , [In, Optional]SAccessLevel_LoginParameters* AccessLevel_LoginParameters);


        /// <summary>
        /// Interface-based level-one password write. The 8-byte buffer in the password struct is
        /// sent as raw bytes, and operationResult receives the answer when a pointer is given.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevelOne_Password_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SAccessLevelOne_Password* Password );


        /// <summary>
        /// Interface-based read of every access level's log state into States, which has no
        /// Optional marker.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevel_LogState_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SAccessLevel_LogsStates* States);


        /// <summary>
        /// Interface-based level-one settings read. Settings is required, and Indexes is optional.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevelOne_Settings_Get(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out]SAccessLevelOne_Settings* Settings, [Out, Optional]SSerial_GetIndexed* Indexes );


        /// <summary>
        /// Interface-based level-one settings write. Settings is input and operationResult is
        /// output.
        /// </summary>
        [DllImport(BrConDrvMR51CPR, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, PreserveSig = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe bool MR51CPR_AccessLevelOne_Settings_Set(AbstractCommunicationInterfaces* communicationInterface, Byte deviceAddress, Byte deviceInstance, [Out, Optional]SSerialResult* operationResult, [Optional]SAccessLevelOne_Settings* Settings );


        /// <summary>
        /// Copies the four bytes of a native log state into the managed record by byte offset, so
        /// the source layout must stay packed bytes: active level at 0, minimal level at 1, then
        /// the two time bytes at 2 and 3.
        /// </summary>
        public static unsafe void AccessLevel_LogState_Copy( ref MR51CPR.AccessLevel_LogState sDest , SAccessLevel_LogState* sSource )
        {
            // The first byte is cast straight to EAccessLevels; a byte with no matching member
            // still converts without error.
            sDest.levelActive = (EAccessLevels)(*(Byte*)sSource);
            // The minimal level is the byte at offset 1, cast the same unchecked way as the active
            // level. sSource is dereferenced without a null test, so the caller must pass a valid
            // address.
            sDest.levelMinimal = (EAccessLevels)(*((Byte*)(sSource) + sizeof( Byte )));
            // sizeof(Byte) is 1, so these offsets are 2 and 3; the time values are single bytes,
            // so anything above 255 cannot be represented.
            sDest.bTimeAtLastCommand = *((Byte*)(sSource) + sizeof( Byte ) * 2);
            // This is offset 3. For source bytes 02 01 0A 3C, the copy gives levelActive 2,
            // levelMinimal 1, bTimeAtLastCommand 10 and bTimeOfValidity 60. Any other fields of
            // sDest are left as they were.
            sDest.bTimeOfValidity = *((Byte*)(sSource) + sizeof( Byte ) * 3);
        }

    }
}
