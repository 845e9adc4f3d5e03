// Stand-in for the maker's file helpers (Brinolor.Common.FilePath), written from its callers.
using System;
using System.IO;

namespace Brinolor.Common.FilePath
{
    public static class FileHelper
    {
        /// <summary>A new file name without extension that no other call gives.</summary>
        public static string GetRandomFilenName()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static void CopyFile(string sourceFile, string destFile)
        {
            File.Copy(sourceFile, destFile, true);
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>The extension with its dot, e.g. ".doc".</summary>
        public static string GetExtension(string path)
        {
            return Path.GetExtension(path);
        }

        public static byte[] FileReadBinary(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>Writes the bytes to the file; false when it can't be written.</summary>
        public static bool FileWriteBinary(string path, byte[] data)
        {
            try
            {
                File.WriteAllBytes(path, data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
