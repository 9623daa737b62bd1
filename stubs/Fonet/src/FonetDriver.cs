// Stand-in for FO.NET (Fonet.dll, the XSL-FO to PDF renderer), which no package registry serves.
// It keeps the members the program calls (FonetDriver.Make, Options, Render(XmlDocument, Stream);
// Fonet.Render.Pdf.PdfRendererOptions.FontType) and writes a plain PDF from the text of the
// formatting-objects document through PdfSharpCore: page size and margins of the first page
// master, blocks as wrapped paragraphs with their font size, weight, style and alignment, tables
// as rows of cells, and the static header/footer content with page numbers on every page.
using System;
using System.IO;
using System.Xml;
using Fonet.Render.Pdf;

namespace Fonet
{
	/// <summary>
	/// Renders an XSL-FO document to PDF.
	/// </summary>
	public class FonetDriver
	{
		private PdfRendererOptions _options = new PdfRendererOptions();

		/// <summary>
		/// A new driver with default options.
		/// </summary>
		public static FonetDriver Make()
		{
			return new FonetDriver();
		}

		/// <summary>
		/// Options of the PDF renderer.
		/// </summary>
		public PdfRendererOptions Options
		{
			get { return _options; }
			set { _options = value ?? new PdfRendererOptions(); }
		}

		/// <summary>
		/// Renders the formatting-objects document to the stream as PDF; the stream stays open.
		/// </summary>
		public virtual void Render(XmlDocument doc, Stream outputStream)
		{
			if (doc == null) throw new ArgumentNullException("doc");
			if (outputStream == null) throw new ArgumentNullException("outputStream");
			new FoRenderer(_options).Render(doc, outputStream);
		}
	}
}
