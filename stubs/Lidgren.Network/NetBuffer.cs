// Stand-in for the Lidgren.Network library, written for this project: the bit-packed message buffer.
// Values are packed bit by bit, least significant bit first: a bool takes one bit, a ranged integer only the
// bits its range needs, everything else its full width (multi-byte values little-endian); strings are a
// 7-bit-encoded byte count followed by UTF-8 bytes. Reads take the values back in the order they were written.
namespace Lidgren.Network
{
    using System;
    using System.Text;

    /// <summary>Bit-packed buffer written by <see cref="NetOutgoingMessage"/> and read by <see cref="NetIncomingMessage"/>.</summary>
    public class NetBuffer
    {
        private byte[] data;
        private int lengthBits;
        private int position;

        internal NetBuffer(byte[] data, int lengthBits)
        {
            this.data = data ?? new byte[0];
            this.lengthBits = lengthBits;
        }

        /// <summary>Length of the content in bytes (a started byte counts).</summary>
        public int LengthBytes
        {
            get { return (this.lengthBits + 7) >> 3; }
        }

        /// <summary>Read position in whole bytes.</summary>
        public int PositionInBytes
        {
            get { return this.position >> 3; }
        }

        internal int LengthBits
        {
            get { return this.lengthBits; }
        }

        internal byte[] Data
        {
            get { return this.data; }
        }

        #region Writing
        public void Write(bool value)
        {
            this.WriteBits(value ? 1UL : 0UL, 1);
        }

        public void Write(byte value)
        {
            this.WriteBits(value, 8);
        }

        public void Write(short value)
        {
            this.WriteBits((ushort)value, 16);
        }

        public void Write(ushort value)
        {
            this.WriteBits(value, 16);
        }

        public void Write(int value)
        {
            this.WriteBits((uint)value, 32);
        }

        public void Write(uint value)
        {
            this.WriteBits(value, 32);
        }

        public void Write(ulong value)
        {
            this.WriteBits(value, 64);
        }

        public void Write(float value)
        {
            this.WriteBits((uint)BitConverter.ToInt32(BitConverter.GetBytes(value), 0), 32);
        }

        /// <summary>Writes a string: its UTF-8 byte count (7 bits a byte), then the bytes. Null is written as "".</summary>
        public void Write(string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            var count = (uint)bytes.Length;
            while (count >= 0x80)
            {
                this.WriteBits((count & 0x7F) | 0x80, 8);
                count >>= 7;
            }
            this.WriteBits(count, 8);
            this.Write(bytes);
        }

        /// <summary>Writes the bytes as they are (no length).</summary>
        public void Write(byte[] value)
        {
            if ((this.lengthBits & 7) == 0)
            {
                this.EnsureBits(this.lengthBits + value.Length * 8);
                Buffer.BlockCopy(value, 0, this.data, this.lengthBits >> 3, value.Length);
                this.lengthBits += value.Length * 8;
                return;
            }
            foreach (var b in value) this.WriteBits(b, 8);
        }

        /// <summary>Writes value - min in just the bits that max - min needs.</summary>
        public void WriteRangedInteger(int min, int max, int value)
        {
            this.WriteBits((uint)(value - min), BitsFor((uint)(max - min)));
        }

        /// <summary>Fills the current byte with zero bits, so that the next write starts on a byte.</summary>
        public void WritePadBits()
        {
            this.EnsureBits((this.lengthBits + 7) & ~7);
            this.lengthBits = (this.lengthBits + 7) & ~7;
        }

        private void WriteBits(ulong value, int count)
        {
            this.EnsureBits(this.lengthBits + count);
            for (var i = 0; i < count; i++, this.lengthBits++)
            {
                if (((value >> i) & 1) != 0)
                    this.data[this.lengthBits >> 3] |= (byte)(1 << (this.lengthBits & 7));
            }
        }

        private void EnsureBits(int bits)
        {
            var bytes = (bits + 7) >> 3;
            if (bytes > this.data.Length)
                Array.Resize(ref this.data, Math.Max(bytes, this.data.Length * 2));
        }
        #endregion

        #region Reading
        public bool ReadBoolean()
        {
            return this.ReadBits(1) != 0;
        }

        public byte ReadByte()
        {
            return (byte)this.ReadBits(8);
        }

        public short ReadInt16()
        {
            return (short)this.ReadBits(16);
        }

        public ushort ReadUInt16()
        {
            return (ushort)this.ReadBits(16);
        }

        public int ReadInt32()
        {
            return (int)this.ReadBits(32);
        }

        public uint ReadUInt32()
        {
            return (uint)this.ReadBits(32);
        }

        public ulong ReadUInt64()
        {
            return this.ReadBits(64);
        }

        public float ReadFloat()
        {
            return BitConverter.ToSingle(BitConverter.GetBytes((uint)this.ReadBits(32)), 0);
        }

        public string ReadString()
        {
            var count = 0;
            for (var shift = 0; ; shift += 7)
            {
                var b = this.ReadByte();
                count |= (b & 0x7F) << shift;
                if ((b & 0x80) == 0) break;
                if (shift > 28) throw new NetException("Malformed string length.");
            }
            return Encoding.UTF8.GetString(this.ReadBytes(count));
        }

        public byte[] ReadBytes(int count)
        {
            this.CheckRead(count * 8);
            var bytes = new byte[count];
            if ((this.position & 7) == 0)
            {
                Buffer.BlockCopy(this.data, this.position >> 3, bytes, 0, count);
                this.position += count * 8;
                return bytes;
            }
            for (var i = 0; i < count; i++) bytes[i] = this.ReadByte();
            return bytes;
        }

        public int ReadRangedInteger(int min, int max)
        {
            return (int)((uint)min + (uint)this.ReadBits(BitsFor((uint)(max - min))));
        }

        /// <summary>Skips to the next byte, past the bits <see cref="WritePadBits"/> wrote.</summary>
        public void SkipPadBits()
        {
            this.position = (this.position + 7) & ~7;
        }

        private ulong ReadBits(int count)
        {
            this.CheckRead(count);
            ulong value = 0;
            for (var i = 0; i < count; i++, this.position++)
            {
                if ((this.data[this.position >> 3] & (1 << (this.position & 7))) != 0)
                    value |= 1UL << i;
            }
            return value;
        }

        private void CheckRead(int bits)
        {
            if (bits < 0 || this.position + bits > this.lengthBits)
                throw new NetException("Read past the end of the message (" + this.lengthBits + " bits, at " + this.position + ", wanted " + bits + ").");
        }
        #endregion

        private static int BitsFor(uint range)
        {
            var bits = 0;
            while (range != 0)
            {
                bits++;
                range >>= 1;
            }
            return bits;
        }
    }

    /// <summary>Thrown on misuse of the library, such as reading past the end of a message.</summary>
    public class NetException : Exception
    {
        public NetException(string message) : base(message)
        {
        }
    }
}
