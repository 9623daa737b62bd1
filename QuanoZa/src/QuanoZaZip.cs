using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Globalization;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace QuanoZa
{
	/// <summary>
	/// Events are static, so every subscriber gets progress from every zip run in the process.
	/// </summary>
	public class ZipUtil
	{
		public static event EventHandler<EvveDex.InformationEventArgs> ZipStart;
		public static event EventHandler<EvveDex.InformationEventArgs> ZipProgress;

		/// <summary>
		/// Create a zip stream for the given file name
		/// </summary>
		/// <param name="outputPathAndFile">output file</param>
		/// <param name="password">password for zip archive</param>
		/// <returns></returns>
		public static ZipOutputStream ZipCreate (string outputPathAndFile, string password)
		{
			// File.Create overwrites an existing archive. The file stream is owned by the zip
			// stream and closed with it.
			ZipOutputStream s = new ZipOutputStream(File.Create(outputPathAndFile));
			if (!String.IsNullOrEmpty(password)) {
				// With no password or an empty one, the archive is written unencrypted.
				s.Password = password;
			}
			// define compression level
			// 0 - store only to 9 - means best compression
			s.SetLevel (6);
			return s;
		}

		/// <summary>
		/// read the zip file with the given path and password
		/// </summary>
		/// <param name="zipPathAndFile">Zip file</param>
		/// <param name="password">Password for zip archive</param>
		/// <returns></returns>
		public static ZipInputStream ZipOpen(string zipPathAndFile, string password)
		{
			// The opened file stays open until the returned stream is closed.
			ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
			if (!String.IsNullOrEmpty(password)) {
				s.Password = password;
			}
			return s;
		}

		/// <summary>
		/// Zip a file (Add file to zip archive)
		/// </summary>
		/// <param name="fileName">Inputfile</param>
		/// <param name="s">Current zip stream</param>
		public static void ZipFile(string fileName, ZipOutputStream s)
		{
		    // FileShare.ReadWrite allows zipping files that other processes still hold open for
		    // writing.
		    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		    {
		        // The whole file is buffered in memory, so memory use grows with file size.
		        byte[] buffer = new byte[fs.Length];
		        fs.Read(buffer, 0, buffer.Length);
		        s.Write(buffer, 0, buffer.Length);
            }
		}

		public static void UnzipFile(string strPath, ZipInputStream s)
		{
			using (FileStream fs = File.Create(strPath))
			{
				// Copies in 2 KB chunks until Read returns 0, which marks the end of the current
				// entry.
				int size = 2048;
				byte[] data = new byte[size];
				while (true)
				{
					size = s.Read(data, 0, data.Length);
					if (size > 0)
					{
						fs.Write(data, 0, size);
					} else {
						break;
					}
				}
			}
		}

		/// <summary>
		/// Add files to zip archive
		/// </summary>
		/// <param name="inputFolderPath">Path to the input directory</param>
		/// <param name="oZipStream">Zip stream</param>
		public static void ZipFiles(string inputFolderPath, ZipOutputStream oZipStream)
		{
			IList<string> fileList = GenerateFileList(inputFolderPath, false); //generate file list
			OnZipStart(fileList.Count);

			// Keeping the parent's length keeps the input folder's own name in the entries;
			// "C:\a\Proj\x.rnp" becomes "\Proj\x.rnp".
			int Parent = Directory.GetParent(inputFolderPath).ToString().Length; // find number of chars to remove from orginal file path
			for (int i = 0; i < fileList.Count; i++)
			{
				string file = fileList[i]; //set current file
				string tmpEntry = file.Remove(0, Parent);  // removing the absolute path
				ZipEntry entry = new ZipEntry(tmpEntry);  //set the filename in zip archive as well as the datetime
				oZipStream.PutNextEntry(entry);  // finally stuff the entry inside
                // Entries ending in a separator stand for empty directories and have no data to
                // write.
                if (!file.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture))
                && !file.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
                { 
				ZipFile(file, oZipStream);
                }

				// Progress reports the zero-based index, so the last value sent is count minus 1.
				OnZipProgress(i);
			}
		}

		/// <summary>
		/// Add files to zip archive
		/// </summary>
		/// <param name="inputFolderPath">Path to the input directory</param>
		/// <param name="zf">Zip file</param>
		public static void ZipFiles(string inputFolderPath, ZipFile zf) {
			IList<string> fileList = GenerateFileList(inputFolderPath, false); //generate file list
			OnZipStart(fileList.Count);

			int Parent = Directory.GetParent(inputFolderPath).ToString().Length; // find number of chars to remove from orginal file path
			for (int i = 0; i < fileList.Count; i++) {
				string file = fileList[i]; //set current file
				string tmpEntry = file.Remove(0, Parent);  // removing the absolute path
				if (file.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture))
				 || file.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
				{
					// Empty folders are added as directory entries so they survive extraction.
					zf.AddDirectory(tmpEntry);
				}
				else
				{
					zf.Add(file, tmpEntry);
				}
				OnZipProgress(i);
			}
		}

		/// <summary>
		/// Generate list of files founded in the given directory
		/// </summary>
		/// <param name="dir">Path to directory, all founded files are added to list</param>
		/// <param name="flat">First recursion</param>
		/// <returns>The requested file list</returns>
		public static IList<string> GenerateFileList(string dir, bool flat)
		{
			List<string> fileList = new List<string>();
			// A path that is a file, not a directory, is returned as a single-item list.
			if ((File.GetAttributes(dir) & FileAttributes.Directory) > 0)
			{
				bool isEmpty = true;
				string[] files = Directory.GetFiles(dir);
				foreach (string file in files)
				{
					fileList.Add(file);
					isEmpty = false;
				}
				if (isEmpty && Directory.GetDirectories(dir).Length == 0)
				{
				    // A folder with no files and no subfolders is listed with a trailing "/" so
				    // callers treat it as a directory entry.
				    fileList.Add(dir + "/");
				}
                
				// With flat set, only the files directly in the folder are listed.
				if (!flat)
				{
					string[] dirs = Directory.GetDirectories(dir);
					foreach (string actDir in dirs)
					{
						fileList.AddRange(GenerateFileList(actDir, false));
					}
				}
			} else
			{
				fileList.Add(dir);
			}
			return fileList;
		}

		public static void UnZipFiles(string outputFolder, ZipInputStream s)
		{
			ZipEntry theEntry;
			string outputRoot = Path.GetFullPath(outputFolder);
			if (!outputRoot.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
				outputRoot += Path.DirectorySeparatorChar;
			while ((theEntry = s.GetNextEntry()) != null)
			{
				// GetFullPath resolves ".." segments in entry names before the StartsWith check
				// below.
				string strPath = Path.GetFullPath(Path.Combine(outputFolder, theEntry.Name));
				string directoryName = Path.GetDirectoryName(strPath);
				if (directoryName != null && !Directory.Exists(directoryName))
						Directory.CreateDirectory (directoryName);
                // Only paths inside outputFolder are written, and directory entries get no file.
                if (!strPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture))
                 && !strPath.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture))
                 && strPath.StartsWith(outputRoot, StringComparison.OrdinalIgnoreCase))
				{
				    // remove read-only for clean overwrite
				    if (File.Exists(strPath)) {
				        FileAttributes attributes = File.GetAttributes(strPath);
				        // Clearing read-only lets File.Create overwrite an existing file.
				        attributes &= ~FileAttributes.ReadOnly;
				        File.SetAttributes (strPath, attributes);
				    }
				    UnzipFile(strPath, s);
				}
			}
		}

		private static void OnZipStart(int count) {
			// Copying the delegate to a local first avoids a race with unsubscribing between the
			// null check and the call.
			EventHandler<EvveDex.InformationEventArgs> op = ZipStart;
			if (!Object.ReferenceEquals(null, op)) {
				EvveDex.InformationEventArgs args = new EvveDex.InformationEventArgs(count);
				op(null, args);
			}
		}
		private static void OnZipProgress(int step) {
			EventHandler<EvveDex.InformationEventArgs> op = ZipProgress;
			if (!Object.ReferenceEquals(null, op)) {
				EvveDex.InformationEventArgs args = new EvveDex.InformationEventArgs(step);
				op(null, args);
			}
		}
	}

    public class CompressUtil {

        /// <summary>
        /// Returns null for any format other than Zip or Gzip; the caller must close the stream,
        /// for example through Close.
        /// </summary>
        public static Stream Open(string zipPathAndFile, string password, CompressFormatEnum streamFormat) {
            Stream n = null;
            switch (streamFormat) {
                case CompressFormatEnum.Zip:
                    n = new ZipInputStream(File.OpenRead(zipPathAndFile));
                    if (!String.IsNullOrEmpty(password)) {
                        (n as ZipInputStream).Password = password;
                    }
                    break;
                case CompressFormatEnum.Gzip:
                    // A password is ignored for gzip.
                    n = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(File.OpenRead(zipPathAndFile));
                    break;
            }
            return n;
        }

        public static void Close(Stream s) {
            // Accepts null, so it can be called on the result of Open without a check.
            if (!Object.ReferenceEquals(null, s)) {
                s.Close();
            }
        }

        public static void UnCompressFile(string strPathAndFile, Stream s)
        {
            if (Object.ReferenceEquals(null, s) || !s.CanRead)
            {
                throw new Exception("Can't read from given stream");
            }

            // Create the file and a stream pointing to it
            using (FileStream fs = File.Create(strPathAndFile))
            {
                // Copy contens of our input stream to the file
                // until we reach the end of the compressed one
                int size = 2048;
                byte[] data = new byte[size];
                // Loop ends when Read returns 0; the initial 2048 only starts it.
                while (size > 0)
                {
                    // Read a chunk of what we want to save into data
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        // Write that chunk into our new file
                        fs.Write(data, 0, size);
                    }
                }
            }
        }
    }
}
