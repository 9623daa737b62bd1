using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RainbowComponents
{
    /// <summary>
    /// Finds the extra manuals shipped in the "Documents" folder beside the program.
    /// </summary>
    public class ExtraDocumentationLoader
    {
        private static readonly string[] Extensions = { ".pdf", ".chm" };

        /// <summary>
        /// Full paths of the PDF and CHM files in folder\Documents, sorted by name; empty when the
        /// folder is missing.
        /// </summary>
        public List<string> GetDocuments(string folder)
        {
            string documents = Path.Combine(folder, "Documents");
            if (!Directory.Exists(documents))
            {
                return new List<string>();
            }
            return Directory.GetFiles(documents)
                .Where(f => Extensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
    }
}
