/*
 * Static helpers for path strings. They convert between absolute and relative forms through Uri,
 * shorten a path for display by replacing folders with "...", and prefix comma-separated file
 * lists with a folder. Others replace or remove characters that are invalid in paths and compare
 * paths after normalization. The methods share no state and can be called in any order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;


namespace EvveDex {
    /// <summary>
    /// Class to encapsulate path conversion functionality.
    /// </summary>
    public sealed class PathEx {


        /// <summary>
        /// Separator of the file lists handled by BuildFilesWithFolder.
        /// </summary>
        public const char SepChar = ',';



        /// <summary>
        /// Creates a relative path from one file or folder to another.
        /// </summary>
        /// <param name="absolutePath">Absolute path to convert.</param>
        /// <param name="relativeToDirectory">
        /// The directory in which the path will be considered relative.
        /// Cannot be a FileInfo object. Has to be a directory!
        /// </param>
        /// <returns>The relative path, or the <paramref name="absolutePath"/> if the paths don't share the same root.</returns>
        public static string GetRelativePathFromAbsolute(string absolutePath, string relativeToDirectory) {
            // A path that is not rooted is returned unchanged. relativeToDirectory must be
            // absolute, since the Uri constructor rejects a relative string. Example: C:\a\b\c.txt
            // relative to C:\a gives b\c.txt.
            string sRelativePath = null;
            if (Path.IsPathRooted(absolutePath)) {
                if (!(relativeToDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)) ||
                  relativeToDirectory.EndsWith(Path.AltDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))) {
                    // the Uri must not eat
                    // the last directory name, so we add a trailing separator if one does not exist.
                    relativeToDirectory += (Path.DirectorySeparatorChar);
                }
                Uri oFolderUri = new Uri(relativeToDirectory);
                Uri oPathUri = new Uri(absolutePath);
                Uri relPath = oFolderUri.MakeRelativeUri(oPathUri);
                // A target on another drive or server stays absolute; LocalPath yields the local
                // or share path instead of a file: URI string.
                string relRef = relPath.IsAbsoluteUri ? relPath.LocalPath : relPath.ToString();
                // MakeRelativeUri escapes characters such as spaces and uses forward slashes; both
                // are undone here.
                relRef = Uri.UnescapeDataString(relRef);
                sRelativePath = relRef.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            } else {
                sRelativePath = absolutePath;
            }
            return sRelativePath;
        }

        /// <summary>
        /// Rooted input is returned as given. Otherwise the two parts are combined and read as an
        /// absolute Uri, which also resolves "." and ".." segments, so C:\a\b with ..\c.txt gives
        /// C:\a\c.txt. When the combination is not absolute, FileNotFoundException is thrown with
        /// the combined path.
        /// </summary>
        public static string GetAbsolutePathFromRelative(string relativePath, string relativeToPath) {
            string result;
            if (Path.IsPathRooted(relativePath)) {
                result = relativePath;
            } else {
                Uri oFolderUri = null;
                string combinedFolder = Path.Combine(relativeToPath, relativePath);
                if (!Uri.TryCreate(combinedFolder, UriKind.Absolute, out oFolderUri)) {
                    throw new FileNotFoundException(combinedFolder);
                }
                // LocalPath is already unescaped and keeps the server name of a network share.
                result = oFolderUri.LocalPath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            }
            return result;
        }





        /// <summary>
        /// Fits a path into maxLength characters for display while keeping the root and the last
        /// name. A single name after the root is cut and given "...". With two or more parts,
        /// folders are replaced by "...\". The result can still exceed maxLength, for example when
        /// the only name has five characters or fewer.
        /// </summary>
        public static string ShortenPathname(string pathname, int maxLength) {
            if (pathname.Length <= maxLength) return pathname;

            string rootname = Path.GetPathRoot(pathname);
            // A root longer than three characters, such as \\server\share, comes from GetPathRoot
            // without a trailing separator, so one is added before the remainder is split.
            if (rootname.Length > 3) rootname += Path.DirectorySeparatorChar;

            string[] dirs = pathname.Substring(rootname.Length).Split(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

            int last = dirs.GetLength(0) - 1;

            if (dirs.GetLength(0) == 1) {
                if (dirs[0].Length > 5) {
                    // Cutting to maxLength - 3 and adding "..." gives exactly maxLength. If the
                    // root leaves no room for that, three characters of the name are kept instead.
                    if (rootname.Length + 6 >= maxLength) {
                        return rootname + dirs[0].Substring(0, 3) + "...";
                    } else {
                        return pathname.Substring(0, maxLength - 3) + "...";
                    }
                }
            } else {
                // The 4 is the length of "...\". If root, "...\" and the last name together do not
                // fit, only the last name remains, and it is cut when it has six or more
                // characters.
                if ((rootname.Length + 4 + dirs[last].Length) > maxLength) {
                    rootname += "...\\";
                    int len = dirs[last].Length;
                    if (len < 6) return rootname + dirs[last];

                    int useLen;
                    if ((rootname.Length + 6) >= maxLength) {
                        useLen = 3;
                    } else {
                        useLen = maxLength - rootname.Length - 3;
                    }
                    return rootname + dirs[last].Substring(0, useLen) + "...";
                } else if (dirs.GetLength(0) == 2) {
                    return rootname + "...\\" + dirs[1];
                } else {
                    // Picks the longest folder before the file name, taking the first one on ties,
                    // as the first to be replaced by "..."; nTotalLength is the path length after
                    // that swap.
                    int TotalLength = 0;
                    int CurrentLevel = 0;
                    for (int i = 0; i < last; i++) {
                        if (dirs[i].Length > TotalLength) {
                            CurrentLevel = i;
                            TotalLength = dirs[i].Length;
                        }
                    }
                    int level = CurrentLevel;
                    int levelOffset = level + 1;
                    int nTotalLength = pathname.Length - TotalLength + 3;
                    // Drops folders alternately to the left and right of the gap until the
                    // estimate fits or nothing is left. Example: C:\aa\bbbbbbbb\cc\file.txt (26
                    // characters) with maxLength 20 gives 21 after the swap and 18 after dropping
                    // aa, which yields C:\...\cc\file.txt.
                    while (nTotalLength > maxLength) {
                        if (level > 0) {
                            // Each further dropped folder also frees its separator, hence length
                            // plus one.
                            nTotalLength -= dirs[--level].Length + 1;
                        }
                        if (nTotalLength <= maxLength) {
                            break;
                        }
                        if (levelOffset < last) {
                            nTotalLength -= dirs[levelOffset++].Length + 1;
                        }
                        if (level == 0 && levelOffset == last) break;

                    }
                    // The output uses a literal backslash between folders, whatever
                    // Path.DirectorySeparatorChar is.
                    for (int i = 0; i < level; i++) {
                        rootname += dirs[i] + '\\';
                    }
                    rootname += "...\\";

                    for (int i = levelOffset; i < last; i++) {
                        rootname += dirs[i] + '\\';
                    }
                    return rootname + dirs[last];
                }
            }
            return pathname;
        }


        /// <summary>
        /// Splits on SepChar and prefixes every non-empty name with folder.
        /// </summary>
        public static string BuildFilesWithFolder(string folder, string files) {
            string[] filenames = files.Split(PathEx.SepChar);
            return BuildFilesWithFolder(folder, filenames);
        }

        /// <summary>
        /// Entries of files are replaced in place, so the caller's array changes. Empty entries
        /// stay empty and keep their position: folder D with {"a.txt", "", "b.txt"} gives
        /// D\a.txt,,D\b.txt on Windows.
        /// </summary>
        public static string BuildFilesWithFolder(string folder, string[] files) {
            for (int i = 0; i < files.Length; i++) {
                if (!string.IsNullOrEmpty(files[i])) {
                    files[i] = Path.Combine(folder, files[i]);
                }
            }
            return string.Join(PathEx.SepChar.ToString(CultureInfo.InvariantCulture), files);
        }


        /// <summary>
        /// Keeps the length: each character found in invalidChars becomes replaceChar.
        /// </summary>
        public static string ReplaceInvalidChars(string characters, char[] invalidChars, char replaceChar) {
            StringBuilder replaced = new StringBuilder(characters.Length);
            foreach (char ch in characters) {
                replaced.Append((Array.IndexOf(invalidChars, ch) >= 0) ? replaceChar : ch);
            }
            return replaced.ToString();
        }

        /// <summary>
        /// Unlike ReplaceInvalidChars, this drops invalid characters, so the result can be shorter.
        /// </summary>
        public static string RemoveInvalidChars(string characters, char[] invalidChars) {
            StringBuilder replaced = new StringBuilder(characters.Length);
            foreach (char ch in characters.Where(ch => Array.IndexOf(invalidChars, ch) < 0)) {
                replaced.Append(ch);
            }
            return replaced.ToString();
        }

        public static string ReplaceInvalidPathChars(string path) {
            return ReplaceInvalidChars(path, Path.GetInvalidPathChars(), '-');
        }

        public static string ReplaceInvalidFileChars(string file) {
            return ReplaceInvalidChars(file, Path.GetInvalidFileNameChars(), '-');
        }



        /// <summary>
        /// Resolves the path against the current directory, removes trailing separators and
        /// upper-cases the result, so c:\Temp\ and C:\TEMP normalize alike.
        /// </summary>
        public static string NormalizePath(string path) {
            return Path.GetFullPath(path)
                       .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                       .ToUpper(CultureInfo.InvariantCulture);
        }

        public static bool ArePathsEqual(string path1, string path2) {
            return string.Equals(NormalizePath(path1), NormalizePath(path2), StringComparison.InvariantCultureIgnoreCase);
        }


        /// <summary>
        /// True for a rooted parent when the child is relative or the child's text starts with the
        /// parent's. The check is a case-sensitive string prefix test.
        /// </summary>
        public static bool IsFolderInFolder(string folderParent, string folderChild) {
            return Path.IsPathRooted(folderParent) && (!Path.IsPathRooted(folderChild) || folderChild.StartsWith(folderParent));
        }


    }
}
