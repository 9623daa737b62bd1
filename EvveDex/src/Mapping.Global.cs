using System;
using System.Linq;

namespace EvveDex
{
    public sealed partial class Mapping
    {
        /// <summary>
        /// Replaces the global text keys of each language column by the text of that language and
        /// resolves the escapes. Columns 0 to 2 are the default and the two fixed languages, which
        /// have no global language; column 3 + n is engineering language n.
        /// </summary>
        internal static string[] ReplaceMappingGlobal(ObjectId id, string[] names, GlobalText global) {
            return names.Select((name, i) => {
                if (string.IsNullOrEmpty(name)) return name;
                var text = i < 3 ? name : global.ReplaceText(name, global.GetGlobalLanguage(i - 3));
                return Escape(text);
            }).ToArray();
        }
    }
}
