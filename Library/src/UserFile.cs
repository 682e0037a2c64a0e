/*
 * Path helpers for files the library writes: creating a file's folders and making a random file
 * name in a folder.
 */
using System.IO;

namespace Library
{
    public static class UserFile
    {
        // Creates the missing folders of a file's path; false when that fails.
        public static bool EnsurePathExist(string filePath)
        {
            try
            {
                var dir = Path.GetDirectoryName(filePath);
                // A bare file name has no folder, so nothing is created and the result is still
                // true.
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static string RandomFileName(string dir, string ext)
        {
            // The random name's own extension is dropped and ext is appended as given, so ext
            // carries its dot (".png").
            return Path.Combine(dir, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ext);
        }
    }
}
