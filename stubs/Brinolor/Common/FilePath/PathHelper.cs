// Stand-in for the maker's folder helper Brinolor.Common.FilePath.PathHelper, written from its callers.
using System.IO;

namespace Brinolor.Common.FilePath
{
    public static class PathHelper
    {
        /// <summary>Creates the folder (and its parents) unless it exists.</summary>
        public static void CreateDirectory(string path)
        {
            path = LocalPath(path);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>Deletes every file in the folder; sub-folders stay.</summary>
        public static void DeleteAllFiles(string path)
        {
            path = LocalPath(path);
            if (!Directory.Exists(path))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(path))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
        }

        /// <summary>The callers write Windows paths ("…\\Config\\x"); elsewhere the separator is '/'.</summary>
        internal static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
