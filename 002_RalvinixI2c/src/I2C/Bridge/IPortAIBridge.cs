using System;
using System.Collections.Generic;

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
            this.SetDestinationAddress((byte)(address & 0xFE));
            this.MasterTransmit(ToText(command, commandBytes));
            string s = this.MasterRead(dataBytes);

            s = s.Replace("/MRC", String.Empty);
            s = s.Replace("~", String.Empty);
            s = s.Trim();
            return Convert.ToUInt32(s, 16);
        }

        public override void Write(byte address, ushort command, byte commandBytes, uint data, byte dataBytes)
        {
            this.SetDestinationAddress((byte)(address & 0xFE));
            this.MasterTransmit(ToText(command, commandBytes) + ToText(data, dataBytes));
        }

        public override byte[] Read(byte address, byte[] command, byte commandBytes, byte dataBytes, bool alt)
        {
            this.SetDestinationAddress((byte)(address & 0xFE));
            this.MasterTransmit(ToText(command, commandBytes));
            string s = this.MasterRead(dataBytes);

            List<byte> data = new List<byte>();
            foreach (string b in s.Replace("/MRC", String.Empty).Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
            { data.Add(Convert.ToByte(b.Trim(), 16)); }
            return data.ToArray();
        }

        public override void Write(byte address, byte[] command, byte commandBytes, byte[] data, byte dataBytes)
        {
            this.SetDestinationAddress((byte)(address & 0xFE));
            this.MasterTransmit(ToText(command, commandBytes) + ToText(data, dataBytes));
        }

        /// <summary>
        /// "~XX" per byte, most significant byte first
        /// </summary>
        private static string ToText(uint value, byte count)
        {
            string s = String.Empty;
            for (int i = count - 1; i >= 0; i--)
            { s += String.Format("~{0:X2}", (byte)(value >> (8 * i))); }
            return s;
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
