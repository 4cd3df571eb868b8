// Stand-in for the zlib stream library of the FrameWork namespace, written for this project: writes a zlib
// (RFC 1950) stream to an output stream: the 2-byte header, the deflate body made by the framework's
// DeflateStream, and the Adler-32 checksum of the written bytes when disposed.
using System;
using System.IO;
using System.IO.Compression;

namespace FrameWork
{
    public class ZOutputStream : IDisposable
    {
        private const int NoFlush = 0;
        private const uint AdlerModulo = 65521;

        private readonly Stream output;
        private readonly DeflateStream deflate;
        private uint adlerA = 1;
        private uint adlerB = 0;
        private long written;
        private bool disposed;

        /// <summary>
        /// Starts a zlib stream on output with the zlib compression level (0 none, 1 fastest .. 9 best,
        /// -1 default). The output stays open after Dispose.
        /// </summary>
        public ZOutputStream(Stream output, int level)
        {
            this.output = output;
            CompressionLevel compression;
            int headerLevel;
            if (level == 0)
            {
                compression = CompressionLevel.NoCompression;
                headerLevel = 0;
            }
            else if (level >= 1 && level <= 5)
            {
                compression = CompressionLevel.Fastest;
                headerLevel = level == 1 ? 0 : 1;
            }
            else
            {
                compression = CompressionLevel.Optimal;
                headerLevel = level == 6 || level < 0 ? 2 : 3;
            }

            // CMF: deflate with a 32K window; FLG: the level, and check bits making CMF*256+FLG a multiple of 31.
            int cmf = 0x78;
            int flg = headerLevel << 6;
            flg += 31 - (cmf * 256 + flg) % 31;
            this.output.WriteByte((byte)cmf);
            this.output.WriteByte((byte)flg);
            this.deflate = new DeflateStream(output, compression, true);
        }

        /// <summary>
        /// The zlib flush done after each Write; anything but 0 (Z_NO_FLUSH) flushes the DeflateStream
        /// (under Mono a sync flush that pushes the data written so far out to the output).
        /// </summary>
        public int FlushMode { get; set; }

        public void Write(byte[] buffer, int offset, int count)
        {
            this.deflate.Write(buffer, offset, count);
            this.written += count;
            for (int i = offset; i < offset + count; i++)
            {
                this.adlerA = (this.adlerA + buffer[i]) % AdlerModulo;
                this.adlerB = (this.adlerB + this.adlerA) % AdlerModulo;
            }
            if (this.FlushMode != NoFlush)
                this.deflate.Flush();
        }

        /// <summary>
        /// Ends the deflate body and writes the Adler-32 checksum (big-endian).
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
                return;
            this.disposed = true;
            this.deflate.Dispose();
            // The framework's DeflateStream writes no block at all when given no data; zlib needs a final
            // block, so an empty one (fixed Huffman codes, end of block only) is written instead.
            if (this.written == 0)
            {
                this.output.WriteByte(0x03);
                this.output.WriteByte(0x00);
            }
            uint adler = (this.adlerB << 16) | this.adlerA;
            this.output.WriteByte((byte)(adler >> 24));
            this.output.WriteByte((byte)(adler >> 16));
            this.output.WriteByte((byte)(adler >> 8));
            this.output.WriteByte((byte)adler);
        }
    }
}
