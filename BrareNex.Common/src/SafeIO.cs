using System.IO;

namespace BrareNex.Common.SafeIO
{
    public static class SafeFactory
    {
        public static SafeFileWrapper GetSafeFileWrapper(string path)
        {
            return new SafeFileWrapper(path);
        }
    }

    /// <summary>
    /// Reads a file whole, and writes it whole: the new contents go to a temporary file beside it
    /// that then replaces the file, so a crash leaves either the old file or the new one.
    /// </summary>
    public class SafeFileWrapper
    {
        private readonly string _path;

        internal SafeFileWrapper(string path)
        {
            _path = path;
        }

        public MemoryStream GetMemStream()
        {
            return new MemoryStream(File.ReadAllBytes(_path));
        }

        public void WriteToFile(byte[] data)
        {
            string temp = _path + ".tmp";
            using (var fs = new FileStream(temp, FileMode.Create, FileAccess.Write))
            {
                fs.Write(data, 0, data.Length);
                fs.Flush(true);
            }
            if (File.Exists(_path))
                File.Replace(temp, _path, null);
            else
                File.Move(temp, _path);
        }
    }
}
