// Stand-in for the zlib stream library of the FrameWork namespace, written for this project: the zlib flush
// constant that the terrain sender passes to ZOutputStream.FlushMode.
namespace FrameWork
{
    public static class zlibConst
    {
        /// <summary>
        /// Flush all output after each write (zlib's value).
        /// </summary>
        public const int Z_FULL_FLUSH = 3;
    }
}
