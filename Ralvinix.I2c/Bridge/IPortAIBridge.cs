/*
 * I2C bridge that speaks a text protocol. Each transfer sets the destination address with its
 * read/write bit cleared, sends each byte as "~" plus two hex digits, and reads the reply as text.
 * The integer overloads turn the command into big-endian bytes and fold the reply bytes into one
 * number, most significant first.
 */
using System;
using System.Collections.Generic;
using Ralvinix.Common;

namespace Ralvinix.I2c.Bridge
{
    public class IPortAIBridge
        : IPortBridge
    {
        public IPortAIBridge(uint handle)
            : base(handle)
        {
        }

        public override uint Read(byte address, ushort command, byte commandBytes, byte dataBytes, bool alt)
        {
            uint result = 0;
            // Folds every byte the reply parse yields, not just dataBytes of them: 0x01 then 0x02
            // gives 258.
            foreach (byte b in Read(address, Endian.ToBytes(command, commandBytes), commandBytes, dataBytes, alt))
            { result = (256 * result) + b; }
            return result;
        }

        public override void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes)
        {
            Write(address, Endian.ToBytes(command, commandBytes), commandBytes, Endian.ToBytes(data, dataBytes), dataBytes);
        }

        public override byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt)
        {
            this.SetDestinationAddress((byte)(address & 0xFE));
            this.MasterTransmit(ToText(command, commandBytes));
            string s = this.MasterRead(dataBytes);

            List<byte> data = new List<byte>();
            // The parse drops every "/MRC" marker and splits on "~", skipping empty pieces, so the
            // text "~1A~2B" gives the bytes 0x1A and 0x2B.
            foreach (string b in s.Replace("/MRC", String.Empty).Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
            { data.Add(Convert.ToByte(b.Trim(), 16)); }
            return data.ToArray();
        }

        public override void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes)
        {
            this.SetDestinationAddress((byte)(address & 0xFE));
            // Command and data go out in a single transmit: command 0x05 with data 0x3C is sent as
            // "~05~3C".
            this.MasterTransmit(ToText(command, commandBytes) + ToText(data, dataBytes));
        }

        private static string ToText(byte[] bytes, byte count)
        {
            string s = String.Empty;
            for (int i = 0; i < count; i++)
            { s += String.Format("~{0:X2}", bytes[i]); }
            return s;
        }
    }
}
