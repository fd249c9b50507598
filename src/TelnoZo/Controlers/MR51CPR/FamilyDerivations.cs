/*
 * Decodes one packed device byte. The low three bits (mask 0x7) give the control type, and bits
 * 0x8, 0x10 and 0x20 are separate capability flags. Example: 0x1B yields control 3 (dfd_calendar),
 * with acquisition and relay times enabled and process state disabled.
 */
using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.MR51CPR
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FamilyDerivations
    {
        public FamilyDerivations(byte bFamilyDerivation)
        {
            this.bFamilyDerivation = bFamilyDerivation;
        }
        private byte bFamilyDerivation;

        public EFamilyDerivationsControl ControlType()
        {
            // Masked values 5 to 7 have no named enum member.
            return (EFamilyDerivationsControl)(this.bFamilyDerivation & 0x7);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanAcquire()
        {
            return (this.bFamilyDerivation & 0x8) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanRecordRelayTimes()
        {
            return (this.bFamilyDerivation & 0x10) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanRecordProcessState()
        {
            return (this.bFamilyDerivation & 0x20) != 0;
        }
    }
}
