using System.IO;
using System.Text;

namespace WelteTix.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Writes the url's bytes into the file at offset and fills the rest of the length bytes
        /// with zeros, so the slot holds the new address.
        /// </summary>
        public static void WriteUrl(string file, string url, long offset, int length)
        {
            byte[] slot = new byte[length];
            Encoding.ASCII.GetBytes(url, 0, url.Length, slot, 0);
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Write))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                stream.Write(slot, 0, length);
            }
        }
    }
}
