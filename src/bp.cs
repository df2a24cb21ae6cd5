using System.Collections.Generic;

namespace Uart_Debug
{
    /// <summary>
    /// One entry of the listing map: a source row number as text, or a symbol's name under
    /// "SYMBOLTABLE", with the address of its code. A symbol holds one address only.
    /// </summary>
    public class bp
    {
        public string Row;
        public uint Address;
        // The flags of the instruction at Address: bit 0 after a cpsid i, 4 a BL, 8 a BLX.
        public uint Instrction;

        public virtual uint EndAddress
        {
            get
            {
                return Address;
            }
        }

        public bool Contains(uint address)
        {
            return address >= Address && address <= EndAddress;
        }

        public virtual int howMuchBLandBLX(uint startAddress, uint endAddress)
        {
            return 0;
        }
    }

    /// <summary>
    /// One block of a source line in the listing, filled by addaAddress once per instruction, in
    /// order. Address is its first instruction, where a breakpoint goes; EndAddress its last.
    /// </summary>
    public class bpNum : bp
    {
        private List<uint> addresses = new List<uint>();
        private List<uint> instrctions = new List<uint>();

        public override uint EndAddress
        {
            get
            {
                return addresses.Count == 0 ? Address : addresses[addresses.Count - 1];
            }
        }

        public void addaAddress(uint address, uint instrction)
        {
            if (addresses.Count == 0)
            {
                Address = address;
                Instrction = instrction;
            }
            addresses.Add(address);
            instrctions.Add(instrction);
        }

        /// <summary>
        /// Counts the BL (4) and BLX (8) instructions of the block from startAddress to endAddress.
        /// </summary>
        public override int howMuchBLandBLX(uint startAddress, uint endAddress)
        {
            int howMuch = 0;
            for (int i = 0; i < addresses.Count; i++)
            {
                if (addresses[i] >= startAddress && addresses[i] <= endAddress && (instrctions[i] & 0x0C) != 0)
                    howMuch++;
            }
            return howMuch;
        }
    }
}
