using PdfSharpCore.Fonts;
using PdfSharpCore.Utils;

namespace QuanoZa
{
    /// <summary>
    /// Finds the print fonts of the documentation PDFs by family name among the fonts the system
    /// has. A family the system lacks (Courier New, Arial, Times New Roman on a machine without
    /// them) is printed in a like family that it has, the metric compatible one first, in the
    /// style asked for; PdfSharpCore's own resolver would print every such family in one regular
    /// face.
    /// </summary>
    internal sealed class PdfFontResolver : FontResolver
    {
        private static readonly string[] Mono = { "Liberation Mono", "DejaVu Sans Mono", "FreeMono" };
        private static readonly string[] Serif = { "Liberation Serif", "DejaVu Serif", "FreeSerif" };
        private static readonly string[] Sans = { "Liberation Sans", "DejaVu Sans", "FreeSans" };

        public PdfFontResolver()
        {
            NullIfFontNotFound = true;
        }

        public override FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            FontResolverInfo info = base.ResolveTypeface(familyName, isBold, isItalic);
            if (!ReferenceEquals(info, null))
            {
                return info;
            }
            string name = (familyName ?? string.Empty).ToLowerInvariant();
            string[] like = name.Contains("courier") || name.Contains("mono") || name.Contains("consol") ? Mono
                : name.Contains("times") || name.Contains("roman") || (name.Contains("serif") && !name.Contains("sans")) ? Serif
                : Sans;
            foreach (string family in like)
            {
                info = base.ResolveTypeface(family, isBold, isItalic);
                if (!ReferenceEquals(info, null))
                {
                    return info;
                }
            }
            return null;
        }
    }
}
