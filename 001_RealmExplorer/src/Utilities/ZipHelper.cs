using System.IO;
using System.IO.Compression;
using System.Text;

namespace RealmExplorer.Utilities
{
  /// <summary>
  /// Compresses text for sending: UTF-8 bytes in a GZip stream.
  /// </summary>
  public static class ZipHelper
  {
    public static byte[] Compress(string text)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(text);
      using (MemoryStream output = new MemoryStream())
      {
        using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
        {
          zip.Write(bytes, 0, bytes.Length);
        }
        return output.ToArray();
      }
    }
  }
}
