using System.IO;

namespace RainbowComponents
{
    public static class DirectoryEx
    {
        /// <summary>
        /// Copies the whole folder with its subfolders, overwriting existing files.
        /// </summary>
        public static int CopyDirectory(string source, string destination)
        {
            return CopyDirectory(source, destination, true, false, "*");
        }

        /// <summary>
        /// Copies the files matching the pattern from source to destination, which is created if
        /// missing. With copyDirectory the subfolders are copied too; with copyOnlyNewFiles files
        /// that already exist in the destination are kept. Returns the number of files copied.
        /// </summary>
        public static int CopyDirectory(string source, string destination, bool copyDirectory, bool copyOnlyNewFiles, string pattern)
        {
            if (!Directory.Exists(source))
            {
                return 0;
            }
            Directory.CreateDirectory(destination);
            int count = 0;
            foreach (string file in Directory.GetFiles(source, pattern))
            {
                string target = Path.Combine(destination, Path.GetFileName(file));
                if (copyOnlyNewFiles && File.Exists(target))
                {
                    continue;
                }
                if (File.Exists(target))
                {
                    // A read-only target would make the copy fail.
                    File.SetAttributes(target, FileAttributes.Normal);
                }
                File.Copy(file, target, true);
                count++;
            }
            if (copyDirectory)
            {
                foreach (string folder in Directory.GetDirectories(source))
                {
                    count += CopyDirectory(folder, Path.Combine(destination, Path.GetFileName(folder)), true, copyOnlyNewFiles, pattern);
                }
            }
            return count;
        }

        /// <summary>
        /// Deletes the files matching the pattern in the folder; subfolders are kept.
        /// </summary>
        public static void DeleteFiles(string folder, string pattern)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(folder, pattern))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
        }
    }
}
