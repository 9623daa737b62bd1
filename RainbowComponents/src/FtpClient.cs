/*
 * Lists and downloads a host's files over FTP with FtpWebRequest. GetFiles starts a walk in
 * Collect, which fetches a detailed listing per folder, reads each line with Parse (Unix or DOS
 * format), keeps file paths and, for AllDirectories, descends into subfolders. Create builds every
 * request from the host and the stored credentials.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace RainbowComponents
{
    /// <summary>
    /// FTP access to a controller's file system: lists files and downloads them.
    /// </summary>
    public class FtpClient
    {
        // Unix listing: "drwxr-xr-x 1 user group 0 Jan 01 12:00 name"
        private static readonly Regex UnixLine = new Regex(@"^([dlbcps-])[rwxtsST-]{9}\S*\s+\d+\s+\S+\s+\S+\s+\d+\s+\w{3}\s+\d{1,2}\s+[\d:]{4,5}\s+(.+)$");
        // DOS listing: "01-01-20  12:00PM       <DIR>          name"
        private static readonly Regex DosLine = new Regex(@"^\d{2}-\d{2}-\d{2,4}\s+\d{1,2}:\d{2}(AM|PM)?\s+(<DIR>|\d+)\s+(.+)$", RegexOptions.IgnoreCase);

        private readonly string _host;
        private readonly NetworkCredential _credentials;

        public FtpClient(string host, string user, string password)
        {
            _host = host;
            // Null user or password become empty strings, so a credential object always exists.
            _credentials = new NetworkCredential(user ?? string.Empty, password ?? string.Empty);
        }

        /// <summary>
        /// Remote paths of the files in the folder, with those of its subfolders for
        /// SearchOption.AllDirectories.
        /// </summary>
        public string[] GetFiles(string path, SearchOption option)
        {
            var files = new List<string>();
            // Trailing slashes are trimmed so that Collect's folder + "/" + name yields single
            // slashes, e.g. "/data/" gives "/data/log.txt".
            Collect(path.TrimEnd('/'), option, files);
            return files.ToArray();
        }

        /// <summary>
        /// Copies the remote file to the local path, in binary or text (ASCII) mode.
        /// </summary>
        public void Download(string remotePath, string localPath, bool binary)
        {
            var request = Create(remotePath, WebRequestMethods.Ftp.DownloadFile);
            request.UseBinary = binary;
            using (var response = (FtpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var file = File.Create(localPath))
            {
                stream.CopyTo(file);
            }
        }

        private void Collect(string folder, SearchOption option, List<string> files)
        {
            // The trailing slash makes the server list the folder's contents.
            var request = Create(folder + "/", WebRequestMethods.Ftp.ListDirectoryDetails);
            // The whole listing is read into memory so its response is closed before any nested
            // request for a subfolder is made.
            var lines = new List<string>();
            using (var response = (FtpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }
            foreach (var line in lines)
            {
                bool directory;
                string name;
                // Lines neither pattern matches, such as a "total 12" header, are skipped, as are
                // "." and "..", which would make the walk revisit the folder or climb to its
                // parent.
                if (!Parse(line, out directory, out name) || name == "." || name == "..")
                {
                    continue;
                }
                string path = folder + "/" + name;
                if (!directory)
                {
                    files.Add(path);
                }
                else if (option == SearchOption.AllDirectories)
                {
                    Collect(path, option, files);
                }
            }
        }

        internal static bool Parse(string line, out bool directory, out string name)
        {
            var match = UnixLine.Match(line);
            if (match.Success)
            {
                // Only type 'd' counts as a folder; a link ('l') or any other type is added as a
                // file. "drwxr-xr-x 1 user group 0 Jan 01 12:00 logs" gives a folder named "logs".
                directory = match.Groups[1].Value == "d";
                name = match.Groups[2].Value;
                return true;
            }
            match = DosLine.Match(line);
            if (match.Success)
            {
                // In a DOS line the size column holds either "<DIR>" for a folder or the byte
                // count of a file.
                directory = string.Equals(match.Groups[2].Value, "<DIR>", StringComparison.OrdinalIgnoreCase);
                name = match.Groups[3].Value;
                return true;
            }
            directory = false;
            name = null;
            return false;
        }

        private FtpWebRequest Create(string path, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + _host + (path.StartsWith("/") ? path : "/" + path)));
            request.Method = method;
            request.Credentials = _credentials;
            request.KeepAlive = false;
            return request;
        }
    }
}
