// Part of the stand-in for FO.NET (Fonet.dll): lays out the text of an XSL-FO document and writes
// it as PDF through PdfSharpCore. It covers the page masters, static content (header and footer,
// page numbers and page-number citations), blocks with their font, colour, alignment, indents and
// spacing, list blocks, tables with column widths, spans, padding, borders and background colours,
// and page breaks. Graphics and other drawing objects are left out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Fonet.Render.Pdf;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Pdf;
using PdfSharpCore.Utils;

namespace Fonet
{
	/// <summary>
	/// Renders an XSL-FO document to PDF. For each page sequence, Render lays every flow out into a
	/// list of items (lines, spaces, breaks, id marks and tables) at the body width, and only after
	/// that emits them. Emitting opens a new page whenever a line or table row would pass the body
	/// bottom on a page that already holds content. Page records keep each page's geometry and
	/// static content. That static content is laid out and drawn onto the pages only once the last
	/// page exists, so page numbers in headers and footers are final. Fonts are cached by family,
	/// size, bold and italic, and line breaking measures text with one shared measuring context.
	/// </summary>
	internal sealed class FoRenderer
	{
		private const string FoNamespace = "http://www.w3.org/1999/XSL/Format";
		/// <summary>
		/// Every cell gets this fixed padding on each side, and the padding properties of table
		/// cells are never read. FO.NET uses the cell's own padding instead.
		/// </summary>
		private const double CellPadding = 2.0;

		private readonly PdfFontEncoding _encoding;
		private readonly Dictionary<string, XFont> _fonts = new Dictionary<string, XFont>();
		private readonly Dictionary<string, int> _idPages = new Dictionary<string, int>();
		private readonly List<PageRecord> _pages = new List<PageRecord>();
		private readonly XGraphics _measure;

		private PdfDocument _doc;
		private PdfPage _page;
		private XGraphics _gfx;
		private Geometry _geo;
		private XmlElement _before, _after;
		private Style _rootStyle;
		private double _y;
		private bool _pageEmpty;

		public FoRenderer(PdfRendererOptions options)
		{
			_encoding = options.FontType == FontType.Link ? PdfFontEncoding.WinAnsi : PdfFontEncoding.Unicode;
			_measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
		}

		public void Render(XmlDocument fo, Stream output)
		{
			_doc = new PdfDocument();
			XmlElement root = fo.DocumentElement;
			if (root == null) throw new ArgumentException("The FO document has no root element.", "fo");
			_rootStyle = Style.Initial.Derive(root, this);

			var masters = new Dictionary<string, XmlElement>();
			XmlElement firstMaster = null;
			foreach (XmlElement set in Children(root, "layout-master-set"))
			{
				foreach (XmlElement master in Children(set, "simple-page-master"))
				{
					masters[master.GetAttribute("master-name")] = master;
					if (firstMaster == null) firstMaster = master;
				}
			}

			foreach (XmlElement sequence in Children(root, "page-sequence"))
			{
				XmlElement master;
				if (!masters.TryGetValue(sequence.GetAttribute("master-reference"), out master)) master = firstMaster;
				_geo = Geometry.From(master, this);
				_before = null;
				_after = null;
				foreach (XmlElement stat in Children(sequence, "static-content"))
				{
					string name = stat.GetAttribute("flow-name");
					if (name == "xsl-region-before") _before = stat;
					else if (name == "xsl-region-after") _after = stat;
				}
				Style sequenceStyle = _rootStyle.Derive(sequence, this);
				NewPage();
				foreach (XmlElement flow in Children(sequence, "flow"))
				{
					var items = new List<Item>();
					Layout(flow, sequenceStyle.Derive(flow, this), _geo.BodyWidth, 0, items, false);
					Emit(items);
				}
			}
			if (_page == null)
			{
				_geo = Geometry.From(firstMaster, this);
				NewPage();
			}
			_gfx.Dispose();
			DrawStaticContent();
			_doc.Save(output, false);
		}

		#region Pages

		private sealed class PageRecord
		{
			public PdfPage Page;
			public int Number;
			public Geometry Geometry;
			public XmlElement Before, After;
		}

		private sealed class Geometry
		{
			public double Width = 595.28, Height = 841.89;
			public double Top = 56.69, Bottom = 56.69, Left = 56.69, Right = 56.69;
			public double BodyTop, BodyBottom, BodyLeft, BodyWidth;
			public double BeforeExtent, AfterExtent;

			public static Geometry From(XmlElement master, FoRenderer r)
			{
				var g = new Geometry();
				if (master != null)
				{
					g.Width = r.Length(master.GetAttribute("page-width"), 12, 0, g.Width);
					g.Height = r.Length(master.GetAttribute("page-height"), 12, 0, g.Height);
					double[] m = r.Box(master, "margin", g.Width);
					g.Top = m[0]; g.Right = m[1]; g.Bottom = m[2]; g.Left = m[3];
				}
				double[] body = { 0, 0, 0, 0 };
				if (master != null)
				{
					foreach (XmlElement region in r.Children(master, null))
					{
						switch (region.LocalName)
						{
							case "region-body": body = r.Box(region, "margin", g.Width); break;
							case "region-before": g.BeforeExtent = r.Length(region.GetAttribute("extent"), 12, 0, 0); break;
							case "region-after": g.AfterExtent = r.Length(region.GetAttribute("extent"), 12, 0, 0); break;
						}
					}
				}
				g.BodyTop = g.Top + body[0];
				g.BodyBottom = g.Height - g.Bottom - body[2];
				g.BodyLeft = g.Left + body[3];
				g.BodyWidth = Math.Max(50, g.Width - g.Left - g.Right - body[1] - body[3]);
				if (g.BodyBottom - g.BodyTop < 50) g.BodyBottom = g.BodyTop + 50;
				return g;
			}
		}

		private void NewPage()
		{
			if (_gfx != null) _gfx.Dispose();
			_page = _doc.AddPage();
			_page.Width = XUnit.FromPoint(_geo.Width);
			_page.Height = XUnit.FromPoint(_geo.Height);
			_gfx = XGraphics.FromPdfPage(_page);
			_pages.Add(new PageRecord { Page = _page, Number = _pages.Count + 1, Geometry = _geo, Before = _before, After = _after });
			_y = _geo.BodyTop;
			_pageEmpty = true;
		}

		private void DrawStaticContent()
		{
			foreach (PageRecord rec in _pages)
			{
				if (rec.Before == null && rec.After == null) continue;
				using (XGraphics gfx = XGraphics.FromPdfPage(rec.Page, XGraphicsPdfPageOptions.Append))
				{
					double width = rec.Geometry.Width - rec.Geometry.Left - rec.Geometry.Right;
					if (rec.Before != null)
					{
						DrawRegion(gfx, rec.Before, rec.Number, rec.Geometry.Left, rec.Geometry.Top, width);
					}
					if (rec.After != null)
					{
						double top = rec.Geometry.Height - rec.Geometry.Bottom - rec.Geometry.AfterExtent;
						DrawRegion(gfx, rec.After, rec.Number, rec.Geometry.Left, top, width);
					}
				}
			}
		}

		private void DrawRegion(XGraphics gfx, XmlElement region, int pageNumber, double left, double top, double width)
		{
			var items = new List<Item>();
			Layout(region, _rootStyle.Derive(region, this), width, 0, items, true, pageNumber);
			double y = top;
			foreach (Item item in items)
			{
				var line = item as LineItem;
				if (line != null)
				{
					line.Draw(gfx, left, y);
				}
				y += item.Height;
			}
		}

		#endregion

		#region Layout items

		private abstract class Item
		{
			public double Height;
		}

		/// <summary>Vertical space; dropped at the top of a page.</summary>
		private sealed class SpaceItem : Item { }

		private sealed class BreakItem : Item { }

		private sealed class IdItem : Item
		{
			public string Id;
		}

		private sealed class TableItem : Item
		{
			public XmlElement Table;
			public Style Style;
			public double Indent, Width;
		}

		private sealed class Piece
		{
			public string Text;
			public Style Style;
			public XFont Font;
			public double X, Width;
		}

		private sealed class LineItem : Item
		{
			public readonly List<Piece> Pieces = new List<Piece>();
			public double Indent, Ascent;
			public XColor Background = XColor.Empty;

			public void Draw(XGraphics gfx, double left, double top)
			{
				foreach (Piece p in Pieces)
				{
					double x = left + Indent + p.X;
					gfx.DrawString(p.Text, p.Font, new XSolidBrush(p.Style.Color), x, top + Ascent, XStringFormats.BaseLineLeft);
					if (p.Style.Underline)
					{
						gfx.DrawLine(new XPen(p.Style.Color, Math.Max(0.5, p.Font.Size / 16)), x, top + Ascent + 1.5, x + p.Width, top + Ascent + 1.5);
					}
				}
			}
		}

		/// <summary>
		/// Lays out the block-level children of a container into items of the given width. Inside
		/// table cells and static content, tables are written as one paragraph per row.
		/// </summary>
		private void Layout(XmlElement container, Style style, double width, double indent, List<Item> items, bool flat, int pageNumber = 0)
		{
			var runs = new List<KeyValuePair<string, Style>>();
			foreach (XmlNode node in container.ChildNodes)
			{
				var e = node as XmlElement;
				if (e == null)
				{
					if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA || node.NodeType == XmlNodeType.SignificantWhitespace || node.NodeType == XmlNodeType.Whitespace)
					{
						runs.Add(new KeyValuePair<string, Style>(node.Value, style));
					}
					continue;
				}
				if (e.NamespaceURI != FoNamespace) continue;
				if (IsBlockLevel(e.LocalName))
				{
					Paragraph(runs, style, width, indent, items);
					Block(e, style, width, indent, items, flat, pageNumber);
				}
				else
				{
					Inline(e, style, runs, pageNumber);
				}
			}
			Paragraph(runs, style, width, indent, items);
		}

		private static bool IsBlockLevel(string name)
		{
			switch (name)
			{
				case "block":
				case "block-container":
				case "table":
				case "table-and-caption":
				case "table-caption":
				case "list-block":
				case "float":
				case "footnote-body":
				case "wrapper":
					return true;
				default:
					return false;
			}
		}

		private void Block(XmlElement e, Style parent, double width, double indent, List<Item> items, bool flat, int pageNumber)
		{
			Style style = parent.Derive(e, this);
			if (e.LocalName == "wrapper" || e.LocalName == "table-and-caption" || e.LocalName == "float" || e.LocalName == "footnote-body")
			{
				Layout(e, style, width, indent, items, flat, pageNumber);
				return;
			}
			if (!flat && IsPageBreak(e.GetAttribute("break-before"))) items.Add(new BreakItem());
			if (!string.IsNullOrEmpty(e.GetAttribute("id"))) items.Add(new IdItem { Id = e.GetAttribute("id") });

			// Borders set on blocks are never drawn here, and padding only adds to the space and
			// the indents. FO.NET draws block borders.
			double before = Length(Attr(e, "space-before"), style.Size, width, 0) + Length(Attr(e, "margin-top"), style.Size, width, 0) + Length(Attr(e, "padding-top"), style.Size, width, 0);
			double after = Length(Attr(e, "space-after"), style.Size, width, 0) + Length(Attr(e, "margin-bottom"), style.Size, width, 0) + Length(Attr(e, "padding-bottom"), style.Size, width, 0);
			double left = Length(Attr(e, "start-indent"), style.Size, width, 0) + Length(Attr(e, "margin-left"), style.Size, width, 0) + Length(Attr(e, "padding-left"), style.Size, width, 0);
			double right = Length(Attr(e, "end-indent"), style.Size, width, 0) + Length(Attr(e, "margin-right"), style.Size, width, 0) + Length(Attr(e, "padding-right"), style.Size, width, 0);
			double innerWidth = Math.Max(10, width - left - right);
			string blockWidth = e.GetAttribute("width");
			if (e.LocalName == "block-container" && blockWidth.Length > 0 && blockWidth != "auto")
			{
				innerWidth = Math.Min(innerWidth, Length(blockWidth, style.Size, width, innerWidth));
			}

			if (before > 0) items.Add(new SpaceItem { Height = before });
			int first = items.Count;
			switch (e.LocalName)
			{
				case "table":
					if (flat) FlatTable(e, style, innerWidth, indent + left, items, pageNumber);
					else items.Add(new TableItem { Table = e, Style = style, Indent = indent + left, Width = innerWidth });
					break;
				case "list-block":
					List(e, style, innerWidth, indent + left, items, flat, pageNumber);
					break;
				default:
					Layout(e, style, innerWidth, indent + left, items, flat, pageNumber);
					break;
			}
			if (!style.Background.IsEmpty && e.LocalName != "table")
			{
				for (int i = first; i < items.Count; i++)
				{
					var line = items[i] as LineItem;
					if (line != null && line.Background.IsEmpty) line.Background = style.Background;
				}
			}
			if (after > 0) items.Add(new SpaceItem { Height = after });
			if (!flat && IsPageBreak(e.GetAttribute("break-after"))) items.Add(new BreakItem());
		}

		private static bool IsPageBreak(string value)
		{
			return value == "page" || value == "odd-page" || value == "even-page";
		}

		private void Inline(XmlElement e, Style parent, List<KeyValuePair<string, Style>> runs, int pageNumber)
		{
			Style style = parent.Derive(e, this);
			switch (e.LocalName)
			{
				case "page-number":
					// The whole flow is laid out before any of it is emitted. In the body this
					// therefore gives the page count at the time the flow's layout starts, not the
					// page where the number lands, unlike FO.NET. Only static content, laid out
					// after every page exists, gets each page's own number.
					runs.Add(new KeyValuePair<string, Style>((pageNumber > 0 ? pageNumber : _pages.Count).ToString(CultureInfo.InvariantCulture), style));
					return;
				case "page-number-citation":
				case "page-number-citation-last":
					int page;
					string refId = e.GetAttribute("ref-id");
					// Ids are recorded only as items are emitted, so a body citation of an id in
					// the same flow or a later one comes out empty. FO.NET resolves such forward
					// references. Static content sees every recorded id, and an unknown one there
					// gives the last page.
					if (!_idPages.TryGetValue(refId, out page) && pageNumber > 0) page = _pages.Count;
					runs.Add(new KeyValuePair<string, Style>(page > 0 ? page.ToString(CultureInfo.InvariantCulture) : string.Empty, style));
					return;
				case "character":
					runs.Add(new KeyValuePair<string, Style>(e.GetAttribute("character"), style));
					return;
				case "leader":
					// A leader is a fixed run of spaces here, whereas FO.NET sizes a leader by its
					// leader-length and fills it with its pattern.
					runs.Add(new KeyValuePair<string, Style>(" \u00a0\u00a0\u00a0 ", style));
					return;
				case "external-graphic":
				case "instream-foreign-object":
				case "footnote":
				case "marker":
				case "retrieve-marker":
					return;
			}
			foreach (XmlNode node in e.ChildNodes)
			{
				var child = node as XmlElement;
				if (child == null)
				{
					if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA || node.NodeType == XmlNodeType.SignificantWhitespace || node.NodeType == XmlNodeType.Whitespace)
					{
						runs.Add(new KeyValuePair<string, Style>(node.Value, style));
					}
				}
				else if (child.NamespaceURI == FoNamespace)
				{
					Inline(child, style, runs, pageNumber);
				}
			}
		}

		private void List(XmlElement list, Style style, double width, double indent, List<Item> items, bool flat, int pageNumber)
		{
			foreach (XmlElement item in Children(list, "list-item"))
			{
				Style itemStyle = style.Derive(item, this);
				double labelWidth = Math.Min(width / 3, Length(Attr(list, "provisional-distance-between-starts"), itemStyle.Size, width, 24));
				var label = new List<Item>();
				var body = new List<Item>();
				foreach (XmlElement part in Children(item, "list-item-label"))
				{
					Layout(part, itemStyle.Derive(part, this), labelWidth, indent, label, true, pageNumber);
				}
				foreach (XmlElement part in Children(item, "list-item-body"))
				{
					Layout(part, itemStyle.Derive(part, this), Math.Max(10, width - labelWidth), indent + labelWidth, body, flat, pageNumber);
				}
				// The label stands on the first line of the body.
				LineItem firstLine = body.Find(i => i is LineItem) as LineItem;
				LineItem labelLine = label.Find(i => i is LineItem) as LineItem;
				if (firstLine != null && labelLine != null)
				{
					foreach (Piece p in labelLine.Pieces)
					{
						firstLine.Pieces.Insert(0, new Piece { Text = p.Text, Style = p.Style, Font = p.Font, Width = p.Width, X = p.X - labelWidth });
					}
				}
				else if (labelLine != null)
				{
					body.Insert(0, labelLine);
				}
				items.AddRange(body);
			}
		}

		#endregion

		#region Paragraphs

		private void Paragraph(List<KeyValuePair<string, Style>> runs, Style style, double width, double indent, List<Item> items)
		{
			if (runs.Count == 0) return;
			var tokens = new List<KeyValuePair<string, Style>>();
			bool pendingSpace = false;
			Style spaceStyle = null;
			foreach (var run in runs)
			{
				string text = run.Key ?? string.Empty;
				bool preserve = run.Value.PreserveLines;
				foreach (Match m in Regex.Matches(text, @"\n|[^\S\n]+|[^\s]+"))
				{
					string t = m.Value;
					if (t == "\n" && preserve)
					{
						tokens.Add(new KeyValuePair<string, Style>("\n", run.Value));
						pendingSpace = false;
					}
					else if (char.IsWhiteSpace(t[0]))
					{
						pendingSpace = true;
						spaceStyle = run.Value;
					}
					else
					{
						if (pendingSpace && tokens.Count > 0 && tokens[tokens.Count - 1].Key != "\n")
						{
							tokens.Add(new KeyValuePair<string, Style>(" ", spaceStyle));
						}
						pendingSpace = false;
						tokens.Add(new KeyValuePair<string, Style>(t, run.Value));
					}
				}
			}
			runs.Clear();
			if (tokens.Count == 0) return;

			var lines = new List<LineItem>();
			LineItem line = null;
			double x = 0;
			string space = null;
			foreach (var token in tokens)
			{
				if (line == null)
				{
					line = new LineItem { Indent = indent };
					x = 0;
				}
				if (token.Key == "\n")
				{
					lines.Add(Finish(line, style));
					line = null;
					space = null;
					continue;
				}
				if (token.Key == " ")
				{
					space = " ";
					continue;
				}
				XFont font = Font(token.Value);
				double spaceWidth = space != null && line.Pieces.Count > 0 ? _measure.MeasureString(" ", font).Width : 0;
				double w = _measure.MeasureString(token.Key, font).Width;
				if (line.Pieces.Count > 0 && x + spaceWidth + w > width)
				{
					lines.Add(Finish(line, style));
					line = new LineItem { Indent = indent };
					x = 0;
					spaceWidth = 0;
				}
				string word = token.Key;
				// A word wider than the line is cut into pieces that fit.
				while (w > width && word.Length > 1)
				{
					int n = word.Length - 1;
					while (n > 1 && _measure.MeasureString(word.Substring(0, n), font).Width > width - x) n--;
					AddPiece(line, word.Substring(0, n), token.Value, font, ref x, 0);
					lines.Add(Finish(line, style));
					line = new LineItem { Indent = indent };
					x = 0;
					word = word.Substring(n);
					w = _measure.MeasureString(word, font).Width;
				}
				AddPiece(line, word, token.Value, font, ref x, spaceWidth);
				space = null;
			}
			if (line != null && line.Pieces.Count > 0) lines.Add(Finish(line, style));

			foreach (LineItem l in lines)
			{
				double used = 0;
				if (l.Pieces.Count > 0) used = l.Pieces[l.Pieces.Count - 1].X + l.Pieces[l.Pieces.Count - 1].Width;
				double shift = 0;
				// A text-align of justify falls through to start alignment here. FO.NET spreads
				// justified lines to the full width.
				if (style.Align == "center") shift = (width - used) / 2;
				else if (style.Align == "end" || style.Align == "right") shift = width - used;
				if (shift > 0) foreach (Piece p in l.Pieces) p.X += shift;
				items.Add(l);
			}
		}

		private void AddPiece(LineItem line, string text, Style style, XFont font, ref double x, double spaceWidth)
		{
			Piece last = line.Pieces.Count > 0 ? line.Pieces[line.Pieces.Count - 1] : null;
			if (last != null && ReferenceEquals(last.Font, font) && last.Style.SameLook(style))
			{
				last.Text += (spaceWidth > 0 ? " " : string.Empty) + text;
				last.Width = _measure.MeasureString(last.Text, font).Width;
				x = last.X + last.Width;
				return;
			}
			var piece = new Piece { Text = text, Style = style, Font = font, X = x + spaceWidth };
			piece.Width = _measure.MeasureString(text, font).Width;
			line.Pieces.Add(piece);
			x = piece.X + piece.Width;
		}

		private LineItem Finish(LineItem line, Style style)
		{
			double height = 0, raw = 0, ascent = 0;
			foreach (Piece p in line.Pieces)
			{
				double h = p.Font.GetHeight();
				raw = Math.Max(raw, h);
				height = Math.Max(height, h * p.Style.LineHeightFactor / 1.2);
				ascent = Math.Max(ascent, h * p.Font.CellAscent / Math.Max(1, p.Font.CellSpace));
			}
			if (line.Pieces.Count == 0)
			{
				raw = Font(style).GetHeight();
				height = raw * style.LineHeightFactor / 1.2;
				ascent = raw * 0.8;
			}
			// The font's line spacing is the normal line height; other line heights spread evenly.
			line.Height = Math.Max(height, 1);
			line.Ascent = ascent + (line.Height - raw) / 2;
			return line;
		}

		#endregion

		#region Emitting

		private void Emit(List<Item> items)
		{
			foreach (Item item in items)
			{
				if (item is BreakItem)
				{
					if (!_pageEmpty) NewPage();
				}
				else if (item is IdItem)
				{
					string id = ((IdItem)item).Id;
					if (!_idPages.ContainsKey(id)) _idPages[id] = _pages.Count;
				}
				else if (item is SpaceItem)
				{
					if (!_pageEmpty) _y += item.Height;
				}
				else if (item is TableItem)
				{
					Table((TableItem)item);
				}
				else
				{
					var line = (LineItem)item;
					if (_y + line.Height > _geo.BodyBottom && !_pageEmpty) NewPage();
					if (!line.Background.IsEmpty)
					{
						_gfx.DrawRectangle(new XSolidBrush(line.Background), _geo.BodyLeft + line.Indent, _y, _geo.BodyWidth - line.Indent, line.Height);
					}
					line.Draw(_gfx, _geo.BodyLeft, _y);
					_y += line.Height;
					_pageEmpty = false;
				}
			}
		}

		#endregion

		#region Tables

		private sealed class Cell
		{
			public XmlElement Element;
			public Style Style;
			public int Column, Span;
			public List<Item> Items;
			public double Height;
		}

		private List<List<XmlElement>> TableRows(XmlElement table, out List<XmlElement> headerRows)
		{
			headerRows = new List<XmlElement>();
			var groups = new List<List<XmlElement>>();
			foreach (XmlElement part in Children(table, null))
			{
				switch (part.LocalName)
				{
					case "table-header":
						headerRows.AddRange(Children(part, "table-row"));
						break;
					case "table-body":
					// XSL-FO puts table-footer before table-body in the source, so this stub draws
					// the footer rows once, above the body rows. FO.NET places the footer at the
					// end of the table and, by default, repeats it at each page break.
					case "table-footer":
						groups.Add(new List<XmlElement>(Children(part, "table-row")));
						break;
					case "table-row":
						groups.Add(new List<XmlElement> { part });
						break;
				}
			}
			return groups;
		}

		private double[] ColumnWidths(XmlElement table, Style style, double width, int count)
		{
			var specs = new List<string>();
			foreach (XmlElement column in Children(table, "table-column"))
			{
				int repeat = 1;
				int.TryParse(column.GetAttribute("number-columns-repeated"), out repeat);
				for (int i = 0; i < Math.Max(1, repeat); i++) specs.Add(column.GetAttribute("column-width"));
			}
			count = Math.Max(count, specs.Count);
			var widths = new double[Math.Max(1, count)];
			var proportions = new double[widths.Length];
			double fixedSum = 0, proportionSum = 0;
			for (int i = 0; i < widths.Length; i++)
			{
				string spec = i < specs.Count ? specs[i] : string.Empty;
				Match m = Regex.Match(spec, @"proportional-column-width\(\s*([0-9.]+)\s*\)");
				if (m.Success)
				{
					proportions[i] = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				}
				else if (spec.Length > 0 && spec != "auto")
				{
					widths[i] = Length(spec, style.Size, width, 0);
					fixedSum += widths[i];
				}
				else
				{
					proportions[i] = 1;
				}
				proportionSum += proportions[i];
			}
			double rest = Math.Max(0, width - fixedSum);
			for (int i = 0; i < widths.Length; i++)
			{
				if (proportions[i] > 0) widths[i] = proportionSum > 0 ? rest * proportions[i] / proportionSum : 0;
			}
			// Tables wider than the area are scaled down to fit.
			double sum = 0;
			foreach (double w in widths) sum += w;
			if (sum > width && sum > 0)
			{
				for (int i = 0; i < widths.Length; i++) widths[i] = widths[i] * width / sum;
			}
			return widths;
		}

		private static int CellSpan(XmlElement cell)
		{
			int span;
			return int.TryParse(cell.GetAttribute("number-columns-spanned"), out span) && span > 1 ? span : 1;
		}

		private void Table(TableItem item)
		{
			List<XmlElement> header;
			List<List<XmlElement>> groups = TableRows(item.Table, out header);
			int count = 0;
			var allRows = new List<XmlElement>(header);
			foreach (var g in groups) allRows.AddRange(g);
			foreach (XmlElement row in allRows)
			{
				int n = 0;
				foreach (XmlElement cell in Children(row, "table-cell")) n += CellSpan(cell);
				count = Math.Max(count, n);
			}
			double[] widths = ColumnWidths(item.Table, item.Style, item.Width, count);
			bool tableBorder = HasBorder(item.Table);

			bool headerDrawn = false;
			foreach (var group in groups)
			{
				foreach (XmlElement row in group)
				{
					List<Cell> cells = LayoutRow(row, item.Style, widths);
					double height = RowHeight(row, item.Style, cells);
					if (_y + height > _geo.BodyBottom && !_pageEmpty)
					{
						NewPage();
						headerDrawn = false;
					}
					if (!headerDrawn)
					{
						foreach (XmlElement h in header)
						{
							List<Cell> hc = LayoutRow(h, item.Style, widths);
							DrawRow(hc, RowHeight(h, item.Style, hc), widths, item.Indent, tableBorder);
						}
						headerDrawn = true;
					}
					DrawRow(cells, height, widths, item.Indent, tableBorder);
				}
			}
			if (groups.Count == 0 && !headerDrawn)
			{
				foreach (XmlElement h in header)
				{
					List<Cell> hc = LayoutRow(h, item.Style, widths);
					DrawRow(hc, RowHeight(h, item.Style, hc), widths, item.Indent, tableBorder);
				}
			}
		}

		private List<Cell> LayoutRow(XmlElement row, Style tableStyle, double[] widths)
		{
			Style rowStyle = tableStyle.Derive(row, this);
			var cells = new List<Cell>();
			int column = 0;
			foreach (XmlElement e in Children(row, "table-cell"))
			{
				int start;
				if (int.TryParse(e.GetAttribute("column-number"), out start) && start > 0) column = start - 1;
				int span = CellSpan(e);
				double width = 0;
				for (int i = column; i < Math.Min(widths.Length, column + span); i++) width += widths[i];
				// number-rows-spanned is not read, so a cell always fills a single row here.
				// FO.NET lets cells span rows.
				var cell = new Cell { Element = e, Style = rowStyle.Derive(e, this), Column = column, Span = span, Items = new List<Item>() };
				if (cell.Style.Background.IsEmpty) cell.Style.Background = rowStyle.Background;
				Layout(e, cell.Style, Math.Max(5, width - 2 * CellPadding), 0, cell.Items, true);
				foreach (Item i in cell.Items) cell.Height += i.Height;
				cell.Height += 2 * CellPadding;
				cells.Add(cell);
				column += span;
			}
			return cells;
		}

		private double RowHeight(XmlElement row, Style style, List<Cell> cells)
		{
			double height = Length(row.GetAttribute("height"), style.Size, 0, 0);
			foreach (Cell c in cells) height = Math.Max(height, c.Height);
			return Math.Max(height, 2 * CellPadding);
		}

		private void DrawRow(List<Cell> cells, double height, double[] widths, double indent, bool tableBorder)
		{
			foreach (Cell c in cells)
			{
				double x = _geo.BodyLeft + indent;
				for (int i = 0; i < Math.Min(c.Column, widths.Length); i++) x += widths[i];
				double w = 0;
				for (int i = c.Column; i < Math.Min(widths.Length, c.Column + c.Span); i++) w += widths[i];
				if (!c.Style.Background.IsEmpty)
				{
					_gfx.DrawRectangle(new XSolidBrush(c.Style.Background), x, _y, w, height);
				}
				double y = _y + CellPadding;
				string align = c.Element.GetAttribute("display-align");
				if (align == "center") y += (height - c.Height) / 2;
				else if (align == "after") y += height - c.Height;
				foreach (Item item in c.Items)
				{
					var line = item as LineItem;
					if (line != null) line.Draw(_gfx, x + CellPadding, y);
					y += item.Height;
				}
				if (tableBorder || HasBorder(c.Element) || HasBorder((XmlElement)c.Element.ParentNode))
				{
					// Any border shows as a 0.5 pt black frame around the whole cell. Border width
					// and colour are not read, and only none, hidden or a zero width turn it off.
					// FO.NET draws each side with its own width, colour and style.
					_gfx.DrawRectangle(new XPen(XColors.Black, 0.5), x, _y, w, height);
				}
			}
			_y += height;
			_pageEmpty = false;
		}

		private static bool HasBorder(XmlElement e)
		{
			foreach (XmlAttribute a in e.Attributes)
			{
				if (a.Name.StartsWith("border", StringComparison.Ordinal) && (a.Name.EndsWith("style", StringComparison.Ordinal) || a.Name.IndexOf('-') < 0 || a.Name.EndsWith("border-top", StringComparison.Ordinal) || a.Name.EndsWith("border-bottom", StringComparison.Ordinal) || a.Name.EndsWith("border-left", StringComparison.Ordinal) || a.Name.EndsWith("border-right", StringComparison.Ordinal)))
				{
					string v = a.Value.Trim();
					if (v.Length > 0 && !v.Contains("none") && !v.Contains("hidden") && !Regex.IsMatch(v, @"^0(\.0*)?([a-z]+)?$")) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A table inside a cell or static content: one paragraph per row, cells side by side.
		/// </summary>
		private void FlatTable(XmlElement table, Style style, double width, double indent, List<Item> items, int pageNumber)
		{
			List<XmlElement> header;
			var rows = new List<XmlElement>();
			List<List<XmlElement>> groups = TableRows(table, out header);
			rows.AddRange(header);
			foreach (var g in groups) rows.AddRange(g);
			foreach (XmlElement row in rows)
			{
				Style rowStyle = style.Derive(row, this);
				var runs = new List<KeyValuePair<string, Style>>();
				foreach (XmlElement cell in Children(row, "table-cell"))
				{
					if (runs.Count > 0) runs.Add(new KeyValuePair<string, Style>(" \u00a0 ", rowStyle));
					Inline(cell, rowStyle, runs, pageNumber);
				}
				Paragraph(runs, rowStyle, width, indent, items);
			}
		}

		#endregion

		#region Styles and values

		private sealed class Style
		{
			public string Family = "Times New Roman";
			public double Size = 12;
			public bool Bold, Italic, Underline, PreserveLines;
			public string Align = "start";
			public double LineHeightFactor = 1.2;
			public XColor Color = XColors.Black;
			public XColor Background = XColor.Empty;

			public static readonly Style Initial = new Style();

			public bool SameLook(Style other)
			{
				return Underline == other.Underline && Color.Equals(other.Color);
			}

			public Style Derive(XmlElement e, FoRenderer r)
			{
				var s = (Style)MemberwiseClone();
				// The background belongs to the element that sets it.
				s.Background = XColor.Empty;
				string v;
				if ((v = e.GetAttribute("font-family")).Length > 0) s.Family = MapFamily(v);
				if ((v = e.GetAttribute("font-size")).Length > 0) s.Size = r.FontSize(v, Size);
				if ((v = e.GetAttribute("font-weight")).Length > 0)
				{
					int weight;
					s.Bold = v == "bold" || v == "bolder" || (int.TryParse(v, out weight) && weight >= 600);
				}
				if ((v = e.GetAttribute("font-style")).Length > 0) s.Italic = v == "italic" || v == "oblique";
				if ((v = e.GetAttribute("text-decoration")).Length > 0) s.Underline = v.Contains("underline") && !v.Contains("no-underline");
				if ((v = e.GetAttribute("text-align")).Length > 0) s.Align = v;
				if ((v = e.GetAttribute("color")).Length > 0) s.Color = ParseColor(v, Color);
				if ((v = e.GetAttribute("background-color")).Length > 0 && v != "transparent") s.Background = ParseColor(v, XColor.Empty);
				if ((v = e.GetAttribute("linefeed-treatment")).Length > 0) s.PreserveLines = v == "preserve";
				if ((v = e.GetAttribute("white-space")).Length > 0) s.PreserveLines = v == "pre";
				if ((v = e.GetAttribute("line-height")).Length > 0)
				{
					double factor;
					if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out factor)) s.LineHeightFactor = factor;
					else if (v != "normal") s.LineHeightFactor = Math.Max(0.5, r.Length(v, s.Size, s.Size, s.Size * 1.2) / s.Size);
				}
				return s;
			}

			private static string MapFamily(string value)
			{
				string first = value.Split(',')[0].Trim().Trim('\'', '"');
				switch (first.ToLowerInvariant())
				{
					case "serif": return "Times New Roman";
					case "sans-serif": return "Arial";
					case "monospace": return "Courier New";
					case "helvetica": return "Arial";
					case "times":
					case "times roman": return "Times New Roman";
					case "courier": return "Courier New";
					default: return first;
				}
			}

			private static XColor ParseColor(string value, XColor fallback)
			{
				try
				{
					Match m = Regex.Match(value, @"rgb\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)\s*\)");
					if (m.Success)
					{
						return XColor.FromArgb(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value));
					}
					System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml(value.Trim());
					return XColor.FromArgb(c.A, c.R, c.G, c.B);
				}
				catch (Exception)
				{
					return fallback;
				}
			}
		}

		private XFont Font(Style style)
		{
			string key = style.Family + "|" + style.Size.ToString(CultureInfo.InvariantCulture) + "|" + style.Bold + "|" + style.Italic;
			XFont font;
			if (!_fonts.TryGetValue(key, out font))
			{
				XFontStyle fs = XFontStyle.Regular;
				if (style.Bold) fs |= XFontStyle.Bold;
				if (style.Italic) fs |= XFontStyle.Italic;
				font = new XFont(Available(style.Family), style.Size, fs, new XPdfFontOptions(_encoding));
				_fonts[key] = font;
			}
			return font;
		}

		/// <summary>
		/// The family itself when the system has it, else a like family the system has (metric
		/// compatible ones first), so that text keeps its kind of face. Only the system font
		/// resolver of PdfSharpCore is asked; a resolver the program set gets every name as is.
		/// </summary>
		private static string Available(string family)
		{
			IFontResolver current = GlobalFontSettings.FontResolver;
			if (current != null && !(current is FontResolver)) return family;
			var probe = new FontResolver { NullIfFontNotFound = true };
			try
			{
				if (probe.ResolveTypeface(family, false, false) != null) return family;
				string name = family.ToLowerInvariant();
				string[] like;
				if (name.Contains("courier") || name.Contains("mono") || name.Contains("consol") || name.Contains("lucida console"))
					like = new[] { "Liberation Mono", "DejaVu Sans Mono", "FreeMono" };
				else if (name.Contains("times") || name.Contains("roman") || name.Contains("georgia") || name.Contains("garamond") || (name.Contains("serif") && !name.Contains("sans")))
					like = new[] { "Liberation Serif", "DejaVu Serif", "FreeSerif" };
				else
					like = new[] { "Liberation Sans", "DejaVu Sans", "FreeSans" };
				foreach (string candidate in like)
				{
					if (probe.ResolveTypeface(candidate, false, false) != null) return candidate;
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				// No fonts at all: the XFont reports it.
			}
			return family;
		}

		private double FontSize(string value, double parent)
		{
			switch (value)
			{
				case "xx-small": return 6.9;
				case "x-small": return 8.3;
				case "small": return 10;
				case "medium": return 12;
				case "large": return 14.4;
				case "x-large": return 17.3;
				case "xx-large": return 20.7;
				case "larger": return parent * 1.2;
				case "smaller": return parent / 1.2;
			}
			double size = Length(value, parent, parent, parent);
			return size > 0 ? size : parent;
		}

		/// <summary>
		/// The value of a spacing attribute, or of its optimum or minimum component.
		/// </summary>
		private static string Attr(XmlElement e, string name)
		{
			string v = e.GetAttribute(name);
			if (v.Length == 0) v = e.GetAttribute(name + ".optimum");
			if (v.Length == 0) v = e.GetAttribute(name + ".minimum");
			return v;
		}

		/// <summary>
		/// Top, right, bottom and left of a margin-like property, from its shorthand and sides.
		/// </summary>
		private double[] Box(XmlElement e, string name, double reference)
		{
			var box = new double[4];
			string[] parts = e.GetAttribute(name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length > 0)
			{
				double[] v = new double[parts.Length];
				for (int i = 0; i < parts.Length; i++) v[i] = Length(parts[i], 12, reference, 0);
				box[0] = v[0];
				box[1] = parts.Length > 1 ? v[1] : v[0];
				box[2] = parts.Length > 2 ? v[2] : v[0];
				box[3] = parts.Length > 3 ? v[3] : box[1];
			}
			string[] sides = { "-top", "-right", "-bottom", "-left" };
			for (int i = 0; i < 4; i++)
			{
				string v = e.GetAttribute(name + sides[i]);
				if (v.Length > 0) box[i] = Length(v, 12, reference, box[i]);
			}
			return box;
		}

		/// <summary>
		/// A length in points; percentages are of the reference, em of the font size.
		/// </summary>
		private double Length(string value, double fontSize, double reference, double fallback)
		{
			if (string.IsNullOrEmpty(value)) return fallback;
			Match m = Regex.Match(value.Trim(), @"^([-+]?[0-9]*\.?[0-9]+)\s*(pt|px|in|cm|mm|pc|em|%)?$");
			if (!m.Success) return fallback;
			double number = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
			switch (m.Groups[2].Value)
			{
				case "px": return number * 0.75;
				case "in": return number * 72;
				case "cm": return number * 72 / 2.54;
				case "mm": return number * 72 / 25.4;
				case "pc": return number * 12;
				case "em": return number * fontSize;
				case "%": return number * reference / 100;
				default: return number;
			}
		}

		private IEnumerable<XmlElement> Children(XmlElement parent, string localName)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				var e = node as XmlElement;
				if (e != null && e.NamespaceURI == FoNamespace && (localName == null || e.LocalName == localName)) yield return e;
			}
		}

		#endregion
	}
}
