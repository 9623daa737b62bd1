// Part of the stand-in for FO.NET (Fonet.dll): the PDF renderer options the program sets.
namespace Fonet.Render.Pdf
{
	/// <summary>
	/// How fonts go into the PDF.
	/// </summary>
	public enum FontType
	{
		/// <summary>Fonts are referenced by name (WinAnsi text).</summary>
		Link,
		/// <summary>Fonts are embedded (Unicode text).</summary>
		Embed,
		/// <summary>Used glyphs of the fonts are embedded (Unicode text).</summary>
		Subset
	}

	/// <summary>
	/// Options of the PDF renderer.
	/// </summary>
	public class PdfRendererOptions
	{
		public PdfRendererOptions()
		{
			FontType = FontType.Link;
		}

		/// <summary>
		/// How fonts go into the PDF.
		/// </summary>
		public FontType FontType { get; set; }
	}
}
