using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using EvveDex;

namespace QuanoZa
{
    /// <summary>
    /// Helpers for the HMI web bundle.
    /// </summary>
    internal static class Hmi
    {
        /// <summary>
        /// Replaces the keywords of the web config (each element under its root, written
        /// <c>&lt;%name%&gt;</c> in the web files) by the element's text, in every file of the
        /// directory and its subfolders that matches one of the patterns. A file keeps its
        /// encoding and is written only when something was replaced.
        /// </summary>
        public static void ReplaceKeyWords(string configFile, string directory, params string[] patterns)
        {
            if (!File.Exists(configFile) || !Directory.Exists(directory))
                return;
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(configFile);
            if (ReferenceEquals(doc.DocumentElement, null))
                return;
            var keys = doc.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(e => new { Key = GlobalText.CreateGlobalKey(e.Name), Value = e.InnerText.Trim() }).ToList();
            foreach (var file in patterns.SelectMany(p => Directory.GetFiles(directory, p, SearchOption.AllDirectories)).Distinct())
            {
                string text;
                Encoding encoding;
                using (var reader = new StreamReader(file, Encoding.Default, true))
                {
                    text = reader.ReadToEnd();
                    encoding = reader.CurrentEncoding;
                }
                var replaced = keys.Aggregate(text, (t, k) => t.Replace(k.Key, k.Value));
                if (!string.Equals(text, replaced))
                    File.WriteAllText(file, replaced, encoding);
            }
        }
    }
}
