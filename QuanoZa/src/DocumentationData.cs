/*
 * Turns project text files, mapping data and change logs into PDF files, and keeps the page,
 * margin and font settings they share. The settings are held twice: as comma-separated strings
 * (MarginPrint, PaperKindPrint, FontPrint) that a property grid can edit, and as fields that the
 * drawing code reads. CreatePdf parses the strings back into the fields before it picks a route,
 * so all three strings must be set first. A plain text file is drawn one character at a time with
 * PdfSharpCore on a grid of equal cells, and in-line control characters switch bold, underline and
 * vertical lines. Mapping-device data and change logs are merged with page and footer XML, turned
 * into XSL-FO by a stylesheet and rendered by Fonet. Point-to-point mappings become a MigraDoc
 * table filled from the OEM and user databases; every route fills its footer from FootLines, where
 * @@@, $$$ and ### mark the date, the project name and the page number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;
using System.Xml.Xsl;

using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Advanced;
using PdfSharpCore.Pdf.Security;

using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

using FO = Fonet;

namespace QuanoZa
{
    using MigraDoc = MigraDocCore;
    /// <summary>
    /// Class for documentation data.
    /// </summary>
    internal class DocumentationData
    {
        #region Defines
        /// <summary>
        /// Type of document.
        /// </summary>
        internal enum TypeEnum { DocumentationFile = 0, MappingFile = 1, ChangeLogFile = 3 };

        /// <summary>
        /// Category for properties in this class.
        /// </summary>
        private const string PropertyCategory = "Misc";
		
        /// <summary>
        /// Escape control.
        /// </summary>
        private const int TEXT_CTRL_ESC = 27;

        /// <summary>
        /// Bold control.
        /// </summary>
        private const int TEXT_CTRL_BOLD = 1;

        /// <summary>
        /// Normal control.
        /// </summary>
        private const int TEXT_CTRL_NORM = 2;

        /// <summary>
        /// VLine control.
        /// </summary>
        private const int TEXT_CTRL_VLINE = 3;

        /// <summary>
        /// Underline control.
        /// </summary>
        private const int TEXT_CTRL_UNDER = 4;
        #endregion Defines

        #region Variables
        /// <summary>
        /// Input direcory.
        /// </summary>
        private string _strInputDir = string.Empty;

        /// <summary>
        /// Output direcory.
        /// </summary>
        private string _strOutputDir = string.Empty;
        
        /// <summary>
        /// Cache direcory.
        /// </summary>
        private string _strCacheDir = string.Empty;

        /// <summary>
        /// Name of project.
        /// </summary>
        private string _strProjName = string.Empty;

        /// <summary>
        /// Left margin value in 1/100 inch.
        /// </summary>
        private float _marginLeft = 20;

        /// <summary>
        /// Right margin value in 1/100 inch.
        /// </summary>
        private float _marginRight = 20;

        /// <summary>
        /// Top margin value in 1/100 inch.
        /// </summary>
        private float _marginTop = 20;

        /// <summary>
        /// Bottom margin value in 1/100 inch.
        /// </summary>
        private float _marginBottom = 20;

        /// <summary>
        /// Page settings.
        /// </summary>
        private PageSettings _pageSettings = new PageSettings();

        /// <summary>
        /// The paper of the page settings, kept here as well: the page settings give it back only
        /// when a printer is installed.
        /// </summary>
        private PaperSize _paperSize = new PaperSize("A4", 827, 1169) { RawKind = (int)PaperKind.A4 };
        /// <summary>
        /// Orientation used by the PDF routes; SetPage and the PageSettings setter keep it equal to
        /// the Landscape flag of the page settings, and AddPdfPage and the mapping table turn the
        /// page when it is true.
        /// </summary>
        private bool _landscape;

        /// <summary>
        /// PDF-Style font options.
        /// </summary>
        private readonly XPdfFontOptions _pdfSharpFontOptions = new XPdfFontOptions(PdfFontEncoding.Unicode);
        
        /// <summary>
        /// PDF-Style.
        /// </summary>
        private XFontStyle _pdfStyle;
        
        /// <summary>
        /// PDF-Font for print.
        /// </summary>
        private XFont _pdfSharpFont;

        /// <summary>
        /// PDf-Color for print.
        /// </summary>
        private XColor _pdfSharpColor;

        /// <summary>
        /// Path to OEM on base of ProNavi-Project.
        /// </summary>
        private string _strPathOem;

        /// <summary>
        /// Path for OEM CCM-LTE.
        /// </summary>
        private string _strOemCcm;

        /// <summary>
        /// Path for User CCM-LTE.
        /// </summary>
        private string _strUsrCcm;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// The print fonts are found among the system's fonts; this is set before any font is used.
        /// </summary>
        static DocumentationData()
        {
            // The resolver is a process-wide PdfSharpCore setting, so it applies to every XFont
            // built anywhere in the program, not only to those built here; the instance
            // constructor builds an XFont, which is why this must already be in place.
            PdfSharpCore.Fonts.GlobalFontSettings.FontResolver = new PdfFontResolver();
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public DocumentationData()
        {
            // Default print font, used until SetFontPrint replaces it from FontPrint; _pdfStyle
            // still holds its default value of zero here, so the face is regular. The text route
            // places characters on a grid of equal cells, which suits a fixed-width face like this
            // one.
            _pdfSharpFont = new XFont("Courier New", 8.0f, _pdfStyle, _pdfSharpFontOptions);
            // Default ink colour; SetFontPrint and GetPdfSharpFontFromDrawingFont overwrite it,
            // and the pen and brush of the text route are made from it.
            _pdfSharpColor = XColors.Black;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets and sets the page settings.
        /// </summary>        
        [Browsable(true), Category("Misc"), Description("Page settings.")]
        public PageSettings PageSettings
        {
            get
            {
                // Hands out the held object itself, so SetPage and SetMargins, which change its
                // paper, orientation and margins in place, are seen by any caller that kept a
                // reference to it.
                return _pageSettings;
            }

            set
            {
                // Copies the new settings into the fields and rewrites both CSV strings from them,
                // so the strings stay in step with a settings object chosen, for example, in a
                // page setup dialog.
                _pageSettings = value;
                // The paper is copied apart from the settings object because, as the field comment
                // notes, that object returns it only when a printer is installed.
                _paperSize = value.PaperSize;
                _landscape = value.Landscape;
                // Margins of page settings are whole hundredths of an inch; they are kept here as
                // floats so that SetMargins can later hold fractional values read from
                // MarginPrint.
                _marginLeft = value.Margins.Left;
                _marginRight = value.Margins.Right;
                _marginTop = value.Margins.Top;
                _marginBottom = value.Margins.Bottom;
                // Written in the order left, top, right, bottom and in the invariant culture,
                // which is the order and culture SetMargins reads back; margins of 20 on every
                // side give "20,20,20,20".
                MarginPrint = _marginLeft.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                              _marginTop.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                              _marginRight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                              _marginBottom.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Written as name, raw kind, width, height, landscape; the last field comes from
                // bool.ToString and is "True" or "False", which Convert.ToBoolean in SetPage and
                // BuildPage reads back.
                PaperKindPrint = value.PaperSize.PaperName + ',' +
                                 value.PaperSize.RawKind.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                                 value.PaperSize.Width.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                                 value.PaperSize.Height.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                                 value.Landscape.ToString();
            }
        }

        /// <summary>
        /// Gets and sets the margin values as CSV. (Left,Top,Right,Bottom)
        /// </summary>        
        [Category("Misc"), Browsable(true), Description("Margin values for printing as CSV. (Left,Top,Right,Bottom).")]
        public string MarginPrint
        {
            // Must hold at least four numbers for SetMargins and BuildPage to use it; with fewer
            // the margin fields keep their previous values. CreatePdf splits it on every call, so
            // it must not be null by then.
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the Paper Kind value as CSV. (Kind, Landscape set or not)
        /// </summary>        
        [Browsable(true), Category("Misc"), Description("Paper Kind value for printing Kind and Landscape set or not (A4,True).")]
        public string PaperKindPrint
        {
            // SetPage uses this only when it has at least five fields, in the order the
            // PageSettings setter writes them; the page width and height in it are in hundredths
            // of an inch.
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the font for print as CSV. (Family,Size,R,G,B)
        /// </summary>        
        [Browsable(true), Category("Misc"), Description("Font for printing as CSV. (Family,Size,R,G,B).")]
        public string FontPrint
        {
            // SetFontPrint reads all five fields without a length check, so any value with fewer
            // than five comma-separated parts makes CreatePdf fail before it draws anything.
            get;
            set;
        }

        /// <summary>
        /// Gets and sets foot lines.
        /// </summary>        
        [Category("Misc"), Browsable(false), Description("Set Foot lines for printing documentation.")]
        public string[] FootLines
        {
            // Both footer builders read entries 0 to 4, so at least five lines are needed for the
            // text and point-to-point routes. A line may carry @@@ for today's date, $$$ for the
            // project name or ### for the page number.
            get;
            set;
        }

        /// <summary>
        /// Sets the project directory.
        /// </summary>
        [Browsable(false), Category("Misc"), Description("Determines the directory.")]
        public string ProjectDirectory
        {
            set
            {
                // A null or empty value is ignored, so the previous directories and project name
                // stay in place.
                if (!string.IsNullOrEmpty(value))
                {
                    // All three working folders sit directly under the project directory; for a
                    // project folder named Alpha the PDFs go to Alpha/Output, the intermediate
                    // files to Alpha/Cache and the input data is read from Alpha/Input.
                    _strOutputDir = System.IO.Path.Combine(value, "Output");
                    _strCacheDir = System.IO.Path.Combine(value, "Cache");
                    _strInputDir = System.IO.Path.Combine(value, "Input");
                    // The project name is the last path segment, used in footers for $$$; a value
                    // ending in a directory separator gives an empty name, as Path.GetFileName
                    // returns nothing after the last separator.
                    _strProjName = System.IO.Path.GetFileName(value);
                    // The user database is expected in the Input folder; the point-to-point
                    // mapping route opens it to fill the object and member columns.
                    _strUsrCcm = System.IO.Path.Combine(_strInputDir, "CCMLTE.sdf");
                }
            }
        }

        /// <summary>
        /// set OEM project directory
        /// </summary>
        [Browsable(false), Category("Misc"), Description("set OEM project directory")]
        public string ProjectPathOem
        {
            set
            {
                // An empty value clears the OEM path.
                if (string.IsNullOrEmpty(value))
                {
                    _strPathOem = string.Empty;
                }
                else
                {
                    _strPathOem = value.Trim();
                    string strOemFile = Path.Combine(_strPathOem, "OEM.rnp");
                    // The folder counts as an OEM project only if it holds OEM.rnp; otherwise the
                    // OEM path is cleared.
                    if (!File.Exists(strOemFile))
                    {
                        _strPathOem = string.Empty;
                    }
                    // The point-to-point mapping route checks this file with File.Exists and
                    // writes a single "No database found." row when it is absent.
                    _strOemCcm = Path.Combine(_strPathOem, "Mapping", "CCMLTEOEM.sdf");
                }
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        ///  Set the PageSettings.
        /// </summary>
        private void SetPage()
        {
            // Reads name, raw kind, width, height and landscape; with fewer than five fields paper
            // and orientation stay as they are, and a field that does not convert throws a
            // FormatException.
            string[] astrPaper = PaperKindPrint.Split(',');
            if (astrPaper.Length > 4)
            {
                // The paper is stored both in the page settings and in _paperSize; AddPdfPage and
                // the mapping route decide A4, A3 or A2 from the Kind that PaperSize derives from
                // the raw kind set here, while the width and height size the MigraDoc page.
                _pageSettings.PaperSize = _paperSize = new PaperSize(astrPaper[0], System.Convert.ToInt32(astrPaper[2]), System.Convert.ToInt32(astrPaper[3]))
                {
                    RawKind = System.Convert.ToInt32(astrPaper[1])
                };
                // Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
                // what the PageSettings setter writes.
                _pageSettings.Landscape = _landscape = System.Convert.ToBoolean(astrPaper[4]);
            }
        }

        /// <summary>
        /// Set the Margins.
        /// </summary>
        private void SetMargins()
        {
            // Needs at least four fields in the order left, top, right, bottom; with fewer, the
            // float margin fields and the page settings keep their previous values.
            string[] astrMargins = MarginPrint.Split(',');
            if (astrMargins.Length > 3)
            {
                // The values are read in the invariant culture they were written with, so a
                // value such as "20.5" reads the same on a culture whose decimal separator is a
                // comma.
                _marginLeft = System.Convert.ToSingle(astrMargins[0], System.Globalization.CultureInfo.InvariantCulture);
                _marginTop = System.Convert.ToSingle(astrMargins[1], System.Globalization.CultureInfo.InvariantCulture);
                _marginRight = System.Convert.ToSingle(astrMargins[2], System.Globalization.CultureInfo.InvariantCulture);
                _marginBottom = System.Convert.ToSingle(astrMargins[3], System.Globalization.CultureInfo.InvariantCulture);
                // The Margins constructor takes left, right, top, bottom, which differs from the
                // CSV order, hence the reordering. The casts cut fractions, so 20.7 becomes 20 in
                // the page settings while the float fields keep 20.7 for the PDF routes.
                _pageSettings.Margins = new Margins((int)_marginLeft, (int)_marginRight, (int)_marginTop, (int)_marginBottom);
            }
        }

        /// <summary>
        /// Set the Font for print
        /// </summary>
        private void SetFontPrint()
        {
            // Expects family, size, red, green, blue; a family name holding a comma would shift
            // every later field.
            string[] astrFont = FontPrint.Split(',');
            // The size is read in the invariant culture, matching how
            // GetPdfSharpFontFromDrawingFont writes it; the style comes from _pdfStyle, which
            // FontPrint does not carry, so it is whatever the last font dialog left or zero.
            _pdfSharpFont = new XFont(astrFont[0], System.Convert.ToDouble(astrFont[1], System.Globalization.CultureInfo.InvariantCulture), _pdfStyle, _pdfSharpFontOptions);
            // Colour parts are whole numbers from 0 to 255 and the colour gets full opacity;
            // "Arial,10,255,0,0" gives red ten-point Arial.
            _pdfSharpColor = XColor.FromArgb(System.Convert.ToInt32(astrFont[2]), System.Convert.ToInt32(astrFont[3]), System.Convert.ToInt32(astrFont[4]));
        }

        /// <summary>
        /// Add a PdfPage to the document.
        /// </summary>
        /// <param name="pdfDocument">document</param>
        /// <returns>PdfPage</returns>
        private PdfPage AddPdfPage(PdfDocument pdfDocument)
        {
            // The page is added first and sized afterwards; every page of the text route,
            // including the ones added at a page break, comes from here.
            PdfPage page = pdfDocument.AddPage();

            // Only A4, A3 and A2 are told apart; any other paper, including a custom one with its
            // own width and height in PaperKindPrint, gives an A4 page.
            switch (_paperSize.Kind)
            {
                case PaperKind.A4:
                    page.Size = PageSize.A4;
                    break;

                case PaperKind.A3:
                    page.Size = PageSize.A3;
                    break;

                case PaperKind.A2:
                    page.Size = PageSize.A2;
                    break;
                default:
                    page.Size = PageSize.A4;
                    break;
            }

            // Portrait is the page default, so only landscape needs to be set.
            if (_landscape)
            {
                page.Orientation = PageOrientation.Landscape;
            }

            return page;
        }

        /// <summary>
        /// Get a PdfSharp font for print.
        /// </summary>
        /// <param name="dlgFont">Dialog for font.</param>
        internal void GetPdfSharpFontFromDrawingFont(System.Windows.Forms.FontDialog dlgFont)
        {
            // A null dialog throws at once, before any font field is touched.
            if (ReferenceEquals(dlgFont, null))
            {
                throw new System.ArgumentNullException("dlgFont");
            }
            // A new drawing font is built from the dialog's family, size, style and character set,
            // with the world unit, so its Size is the same number the dialog shows.
            string strFontName = dlgFont.Font.FontFamily.Name;
            System.Drawing.Font sdFont = new System.Drawing.Font(strFontName,
                                                                 dlgFont.Font.Size,
                                                                 dlgFont.Font.Style,
                                                                 System.Drawing.GraphicsUnit.World,
                                                                 dlgFont.Font.GdiCharSet,
                                                                 dlgFont.Font.GdiVerticalFont);

            // The cast works because the drawing font style and XFontStyle use the same flag
            // values for bold, italic, underline and strikeout.
            _pdfSharpFont = new XFont(sdFont.Name, sdFont.Size, (XFontStyle)sdFont.Style, _pdfSharpFontOptions);
            // The colour keeps its alpha part, unlike FontPrint, which stores only red, green and
            // blue.
            _pdfSharpColor = XColor.FromArgb(dlgFont.Color.ToArgb());
            // The style is rebuilt from the dialog flags and kept in _pdfStyle, from where
            // SetFontPrint applies it on the next CreatePdf; it lives only in this instance
            // because FontPrint does not store it.
            _pdfStyle = 0;
            if (dlgFont.Font.Bold == true)
            {
                _pdfStyle |= XFontStyle.Bold;
            }
            if (dlgFont.Font.Italic == true)
            {
                _pdfStyle |= XFontStyle.Italic;
            }
            if (dlgFont.Font.Underline == true)
            {
                _pdfStyle |= XFontStyle.Underline;
            }
            if (dlgFont.Font.Strikeout == true)
            {
                _pdfStyle |= XFontStyle.Strikeout;
            }
            // Writes the CSV that SetFontPrint reads back: family, invariant size, red, green,
            // blue; ten-point black Courier New gives "Courier New,10,0,0,0".
            FontPrint = _pdfSharpFont.Name + ',' + _pdfSharpFont.Size.ToString(System.Globalization.CultureInfo.InvariantCulture) + ',' +
                        dlgFont.Color.R + ',' + dlgFont.Color.G + ',' + dlgFont.Color.B;
        }

        /// <summary>
        /// get a drawing font from a pdfSharp font.
        /// </summary>
        /// <returns>font</returns>
        internal System.Drawing.Font GetDrawingFontFromPdfSharpFont()
        {
            // Converts the current print font; its colour is not part of the result.
            return GetDrawingFontFromPdfSharpFont (_pdfSharpFont);
        }

        /// <summary>
        /// get a drawing font from a pdfSharp font.
        /// </summary>
        /// <param name="xFt">pdf font</param>
        /// <returns>font</returns>
        internal System.Drawing.Font GetDrawingFontFromPdfSharpFont(XFont xFt)
        {
            // A null font throws before any conversion.
            if (ReferenceEquals(xFt, null))
            {
                throw new System.ArgumentNullException("xFt");
            }
            // The family is looked up by name among the installed fonts; System.Drawing throws an
            // ArgumentException when no such family exists.
            System.Drawing.FontFamily ffFamily = new System.Drawing.FontFamily(xFt.FontFamily.Name);
            System.Drawing.FontStyle fsStyle = System.Drawing.FontStyle.Regular;
            // Each PdfSharp style flag is carried over on its own, starting from a regular style.
            if ((xFt.Style & XFontStyle.Bold) != 0)
            {
                fsStyle |= System.Drawing.FontStyle.Bold;
            }
            if ((xFt.Style & XFontStyle.Italic) != 0)
            {
                fsStyle |= System.Drawing.FontStyle.Italic;
            }
            if ((xFt.Style & XFontStyle.Underline) != 0)
            {
                fsStyle |= System.Drawing.FontStyle.Underline;
            }
            if ((xFt.Style & XFontStyle.Strikeout) != 0)
            {
                fsStyle |= System.Drawing.FontStyle.Strikeout;
            }
            // The drawing font gets the PDF size as points, the unit this constructor uses by
            // default.
            return new System.Drawing.Font(ffFamily, (float)xFt.Size, fsStyle);
        }

        /// <summary>
        /// set drawing font from a pdfSharp font.
        /// </summary>
        /// <param name="fontDialog">drawing font</param>
        internal void GetDrawingFontFromPdfSharpFont(System.Windows.Forms.FontDialog fontDialog)
        {
            // Fills the dialog with the current print font and colour so that it opens on the
            // present settings.
            fontDialog.Font = GetDrawingFontFromPdfSharpFont(_pdfSharpFont);
            // XColor keeps alpha as a fraction from 0 to 1, so it is scaled to the 0 to 255 range
            // of a drawing colour; an opaque colour with alpha 1.0 gives 255.
            fontDialog.Color = System.Drawing.Color.FromArgb((int)(_pdfSharpColor.A * 255), _pdfSharpColor.R, _pdfSharpColor.G, _pdfSharpColor.B);
        }

        /// <summary>
        /// Create the PDF file.
        /// </summary>
        /// <param name="strDesc">document description</param>
        /// <param name="strDocFile">document file</param>
        /// <param name="docType">type of document</param>
        /// <param name="configType">mapping configuration type</param>
        /// <param name="mappingAssignmentsFile">file of mapping assignments</param>
        /// <returns>name of the created file</returns>
        internal string CreatePdf(string strDesc, string strDocFile, TypeEnum docType, MappingControl.ConfigurationType configType = MappingControl.ConfigurationType.MappingNone, string mappingAssignmentsFile = "")
        {
            // Stays empty when no file is produced, which is what the caller gets for an empty
            // path or an unknown mapping type.
            string strFileName = string.Empty;
            // The bold state carries over from one line to the next; only a TEXT_CTRL_NORM
            // character ends it, not the end of a line.
            bool isBold = false;
            // All three settings strings are turned back into fields before any route runs, so
            // every route draws with the current margins, font and paper.
            SetMargins();
            SetFontPrint();
            SetPage();
            switch(docType)
                  {
                      case TypeEnum.DocumentationFile:
                      {
                          // A null path throws, and the exception carries the name of the document
                          // type rather than the parameter name.
                          if (ReferenceEquals(strDocFile, null))
                          {
                              throw new ArgumentNullException(TypeEnum.DocumentationFile.ToString());
                          }
                          // A path made only of white space returns an empty name and creates no
                          // file.
                          if (strDocFile.Trim().Length <= 0)
                          {
                              return strFileName;
                          }
                          // The whole text file is read into memory; each element is one printed
                          // row.
                          string[] astrDoc = File.ReadAllLines(strDocFile);
                          // The PDF is written next to the text file; notes.txt becomes notes.pdf.
                          string strPdfFileName = strDocFile.Replace(".txt", ".pdf");
                          // The target file is created, or emptied if it exists, at once; the
                          // document is written into this stream when Close is called at the end
                          // of the route.
                          PdfDocument pdfDoc = new PdfDocument(File.Create(strPdfFileName));
                          pdfDoc.Info.Author = QuanoZa.Properties.Resources.DocumentationAuthor;
                          pdfDoc.Info.Creator = QuanoZa.Properties.Resources.DocumentationCreator;
                          pdfDoc.Info.CreationDate = System.DateTime.Now;
                          pdfDoc.Info.Title = strDesc;

                          // Pages are written in RGB and without compression, shown one page at a
                          // time.
                          pdfDoc.Options.ColorMode = PdfColorMode.Rgb;
                          pdfDoc.Options.NoCompression = true;
                          pdfDoc.PageLayout = PdfPageLayout.SinglePage;
                          // The document is not encrypted and every permission flag is set, so
                          // printing, copying and editing are all allowed.
                          pdfDoc.SecuritySettings.DocumentSecurityLevel = PdfDocumentSecurityLevel.None;
                          pdfDoc.SecuritySettings.PermitAccessibilityExtractContent = true;
                          pdfDoc.SecuritySettings.PermitAnnotations = true;
                          pdfDoc.SecuritySettings.PermitAssembleDocument = true;
                          pdfDoc.SecuritySettings.PermitExtractContent = true;
                          pdfDoc.SecuritySettings.PermitFullQualityPrint = true;
                          pdfDoc.SecuritySettings.PermitModifyDocument = true;
                          pdfDoc.SecuritySettings.PermitPrint = true;
                          pdfDoc.ViewerPreferences.CenterWindow = true;
                          pdfDoc.ViewerPreferences.FitWindow = true;
                          pdfDoc.ViewerPreferences.DisplayDocTitle = true;

                          // Margins are stored in hundredths of an inch; 20 becomes 0.2 inch,
                          // which is 14.4 points.
                          XUnit marginTop = XUnit.FromInch(_marginTop / 100);
                          XUnit marginBottom = XUnit.FromInch(_marginBottom / 100);
                          XUnit marginLeft = XUnit.FromInch(_marginLeft / 100);
                          XUnit marginRight = XUnit.FromInch(_marginRight / 100);

                          // The first page and its graphics; both are replaced at every page
                          // break.
                          PdfPage pdfPage = AddPdfPage(pdfDoc);
                          XGraphics gfxFromPdf = XGraphics.FromPdfPage(pdfPage);

                          // Starts as the base print font; the loop below replaces it for every
                          // printed character, in bold or in the base style.
                          XFont xFont = _pdfSharpFont;
                          // One line height in points, which sets the rows per page, the footer
                          // space, the pen width and the vertical line length.
                          double fHeight = xFont.GetHeight();

                          // The descent of the font scaled to its size; underlines and the foot of
                          // vertical lines are drawn this far below the baseline, so they clear
                          // letters with descenders.
                          double fBottomPoint = _pdfSharpFont.Size * _pdfSharpFont.FontFamily.GetCellDescent(_pdfSharpFont.Style) / _pdfSharpFont.FontFamily.GetEmHeight(_pdfSharpFont.Style);
                          // Three line heights are kept free at the bottom for the footer, the
                          // same 3 * height that AddFooterToPdfPage uses to place it.
                          marginBottom += 3 * fHeight;

                          // Rows that fit between the margins; for a 842-point high page,
                          // 14.4-point margins and a 9-point line this is (842 - 14.4 - 41.4) / 9
                          // = 87.35, cut to 87 rows.
                          int iMaxRow = (int)(((double)pdfPage.Height - (double)marginTop - marginBottom) / fHeight);
                          double fX = marginLeft;
                          // Text is drawn on its baseline, so the first baseline sits one line
                          // height below the top margin.
                          double fY = fHeight + marginTop;
                          // Counts printable characters of the current line; each one sets the
                          // cell, and so the x position, of the next drawn character.
                          int iCell = 0;
                          //get the width of one char
                          XSize XSizeActual = gfxFromPdf.MeasureString("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789ÄÜÖ|", xFont);
                          // The sample has 66 characters, so a measured width of 316.8 points
                          // gives cells 4.8 points wide; every character, wide or narrow, then
                          // takes one such cell.
                          double fChunkWidth = XSizeActual.Width / ("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789ÄÜÖ|").Length;
                          //draw the footer
                          XPen pen = new XPen(_pdfSharpColor, fHeight / 10);
                          // The pen made just above is a tenth of a line height wide, 0.9 points
                          // for a 9-point line; pen and brush are shared by the footer, the
                          // underlines and the vertical lines on every page.
                          XBrush brush = new XSolidBrush(_pdfSharpColor);
                          // The first footer gets page number 1, as the document holds one page at
                          // this point.
                          AddFooterToPdfPage(pdfPage.Width, pdfPage.Height, pdfDoc.PageCount, _strProjName, fChunkWidth, gfxFromPdf, pen, brush);

                          for (int iRow = 0; iRow < astrDoc.Length; iRow++)// row
                          {
                              string strLineDoc = astrDoc[iRow];
                              // The measured height of the whole line sets the row advance and, at
                              // a page break, the first baseline of the new page.
                              XSize XSizeLine = gfxFromPdf.MeasureString(strLineDoc, xFont);
                              if (strLineDoc.Length == 0)
                              {
                                  // Starting points for underlines and vertical lines come from
                                  // fX, so an empty line sets it back to the left margin.
                                  fX = marginLeft;
                              }
                              // A page break happens only when the source line index reaches a
                              // multiple of iMaxRow, so lines taller than fHeight do not shift
                              // the break. With iMaxRow 60, rows 60, 120 and 180 each open a new
                              // page.
                              if (iRow >= iMaxRow && iRow % iMaxRow == 0) // set new page if
                              {
                                  fX = marginLeft;
                                  // The first line of a new page has its baseline one measured
                                  // line height below the top margin, as on the first page.
                                  fY = XSizeLine.Height + marginTop;
                                  // The graphics of the finished page are released before the next
                                  // page gets its own.
                                  gfxFromPdf.Dispose();
                                  pdfPage = AddPdfPage(pdfDoc);
                                  gfxFromPdf = XGraphics.FromPdfPage(pdfPage);
                                  // PageCount now includes the new page, so ### in the footer
                                  // shows the number of this page.
                                  AddFooterToPdfPage(pdfPage.Width, pdfPage.Height, pdfDoc.PageCount, _strProjName, fChunkWidth, gfxFromPdf, pen, brush);
                              }
                              // Each character is either a control, which changes state or draws a
                              // line, or printable, which takes the next cell; control characters
                              // take no cell.
                              foreach (char cChar in strLineDoc) // cell
                              {
                                  switch ((int)cChar)
                                  {
                                      case TEXT_CTRL_UNDER:
                                          // Removes the escape, bold, vertical line and underline
                                          // controls but keeps TEXT_CTRL_NORM, so its index in the
                                          // result is the cell where the underline ends.
                                          string strCLD = strLineDoc.Replace(((char)TEXT_CTRL_ESC).ToString(System.Globalization.CultureInfo.InvariantCulture), "").Replace(((char)TEXT_CTRL_BOLD).ToString(System.Globalization.CultureInfo.InvariantCulture), "").Replace(((char)TEXT_CTRL_VLINE).ToString(System.Globalization.CultureInfo.InvariantCulture), "").Replace(((char)TEXT_CTRL_UNDER).ToString(System.Globalization.CultureInfo.InvariantCulture), "");
                                          // For "ab", an underline control, "cde", then a norm
                                          // control, the stripped line has the norm control at
                                          // index 5; with iCell 2 at the underline control the
                                          // line runs from cell 3 to cell 6, under c, d and e.
                                          double fXm = strCLD.IndexOf((char)TEXT_CTRL_NORM) * fChunkWidth + marginLeft;
                                          // An underline never runs past the right margin; it
                                          // stops one cell before it.
                                          if (fXm > pdfPage.Width - marginRight)
                                          {
                                              fXm = pdfPage.Width - marginRight - fChunkWidth;
                                          }
                                          // The line lies below the baseline by the font descent,
                                          // under the letters rather than through them.
                                          gfxFromPdf.DrawLine(pen, fX + fChunkWidth, fY + fBottomPoint, fXm + fChunkWidth, fY + fBottomPoint);
                                          break;
                                      case TEXT_CTRL_VLINE:
                                          // A vertical line runs from below the baseline up one
                                          // line height, so lines on following rows join into one
                                          // column line.
                                          double fPYm = fY + fBottomPoint - fHeight;
                                          // A vertical line is drawn only inside the right margin
                                          // and takes no cell of its own.
                                          if (fX + fChunkWidth < pdfPage.Width - marginRight)
                                          {
                                              gfxFromPdf.DrawLine(pen, fX + fChunkWidth, fY + fBottomPoint, fX + fChunkWidth, fPYm);
                                          }
                                          break;
                                      // Bold starts with the next printable character and holds,
                                      // across lines too, until a TEXT_CTRL_NORM.
                                      case TEXT_CTRL_BOLD:
                                          isBold = true;
                                          break;
                                      case TEXT_CTRL_NORM:
                                          isBold = false;
                                          break;
                                      default: break;
                                  }
                                  // Escape, tab and the other control characters are left out of
                                  // the grid as well.
                                  if (!char.IsControl(cChar)) // no control
                                  {
                                      // The count starts at one, so the first character of a line
                                      // sits one cell to the right of the left margin.
                                      iCell += 1;
                                      fX = iCell * fChunkWidth + marginLeft;
                                      // Characters that would reach the right margin are not
                                      // drawn; a long line is cut, not wrapped.
                                      if (fX + fChunkWidth < pdfPage.Width - marginRight)
                                      {
                                          if (isBold)
                                          {
                                              // Bold adds the bold flag to the base style, so an
                                              // italic base font prints bold italic.
                                              xFont = new XFont(_pdfSharpFont.FontFamily.Name, _pdfSharpFont.Size, _pdfSharpFont.Style | XFontStyle.Bold, _pdfSharpFontOptions);
                                          }
                                          else
                                          {
                                              xFont = new XFont(_pdfSharpFont.FontFamily.Name, _pdfSharpFont.Size, _pdfSharpFont.Style, _pdfSharpFontOptions);
                                          }
                                          // Each character is drawn alone at the left of its cell
                                          // on the current baseline.
                                          gfxFromPdf.DrawString(cChar.ToString(System.Globalization.CultureInfo.InvariantCulture), xFont, brush, fX, fY);
                                      }
                                  }
                              }
                              // The row advance uses the measured height of the whole line, not
                              // fHeight. An empty line advances by its measured height here as well.
                              fY += XSizeLine.Height;
                              // The next line starts its cells again at the left margin.
                              iCell = 0;
                          }
                          // The last page's graphics are released before Close writes the document
                          // into the file stream.
                          gfxFromPdf.Dispose();
                          pdfDoc.Close();
                          // The path of the written PDF becomes the return value.
                          strFileName = strPdfFileName;
                      }
                          break;
                      case  TypeEnum.MappingFile:
                          // Only the device and point-to-point mapping types produce a file; any
                          // other type returns an empty name.
                          switch(configType)
                          {
                              case MappingControl.ConfigurationType.MappingDevice:

                                  // The mapping data is read from the Output folder; a document
                                  // name Map1 reads Output/Map1.xml.
                                  string strMapFile = System.IO.Path.Combine(_strOutputDir, strDocFile) + ".xml";
                                  XmlDocument docMap = new XmlDocument();
                                  // With no resolver, no external DTD or entity is fetched while
                                  // the file loads.
                                  docMap.XmlResolver = null;
                                  docMap.Load(strMapFile);
                                  // The assignment file is optional and sits in the Input folder
                                  // under the given name with .xml added.
                                  string strMapCCMAssignmentsFile = System.IO.Path.Combine(_strInputDir, mappingAssignmentsFile) + ".xml";
                                  XmlDocument docComVariableAssignment = new XmlDocument();
                                  docComVariableAssignment.XmlResolver = null;
                                  if (File.Exists(strMapCCMAssignmentsFile))
                                  {
                                      docComVariableAssignment.Load(strMapCCMAssignmentsFile);
                                  }
                                  else
                                  {
                                      // Set to null so BuildRootDoc leaves the assignment part out
                                      // of the root document.
                                      docComVariableAssignment = null;
                                  }
                                  XmlDocument docPage = BuildPage();
                                  XmlDocument docFoot = BuildFootnode(_strProjName);
                                  // The root document holds page settings, mapping data, footer
                                  // and, when present, the assignments, which is the input the
                                  // mapping stylesheet reads.
                                  XmlDocument docRoot = BuildRootDoc(docMap, docPage, docFoot, docComVariableAssignment);
                                  string strFonetFileName = System.IO.Path.Combine(_strOutputDir, strDocFile) + ".pdf";
                                  XmlDocument docFont = new XmlDocument();
                                  XslCompiledTransform xslt = new XslCompiledTransform();
                                  // The stylesheet comes from the template directory; its output
                                  // must be an XSL-FO document, because that is what Fonet renders
                                  // below.
                                  xslt.Load(Path.Combine(ProjectInfo.TemplateDirectory, "MappingDocumentation.xslt"));
                                  // The root document is serialized and read back through an
                                  // XmlReader, the input form the transform takes here.
                                  using (var input = new StringReader(docRoot.OuterXml))
                                  using (System.Xml.XmlReader reader = XmlReader.Create(input))
                                  {
                                      using (StringWriter text = new StringWriter())
                                      {
                                          using (System.Xml.XmlWriter writer = XmlWriter.Create(text))
                                          {
                                              // The transform writes into the string writer, and
                                              // the finished text is parsed into docFont.
                                              xslt.Transform(reader, writer);
                                              docFont.LoadXml(text.ToString());
                                          }
                                      }
                                  }
                                  // The intermediate documents go to the Cache folder, for Map1 as
                                  // Map1_Page.xml, Map1_Foot.xml, Map1_Root.xml and Map1.fo; the
                                  // folder must exist, or Save throws.
                                  docPage.Save(System.IO.Path.Combine(_strCacheDir, strDocFile + "_Page.xml"));
                                  docFoot.Save(System.IO.Path.Combine(_strCacheDir, strDocFile + "_Foot.xml"));
                                  docRoot.Save(System.IO.Path.Combine(_strCacheDir, strDocFile + "_Root.xml"));
                                  docFont.Save(System.IO.Path.Combine(_strCacheDir, strDocFile) + ".fo");
                                  // Fonet renders the XSL-FO document with its fonts embedded in
                                  // the PDF.
                                  FO.FonetDriver driver = FO.FonetDriver.Make();
                                  FO.Render.Pdf.PdfRendererOptions option = new FO.Render.Pdf.PdfRendererOptions();
                                  option.FontType = FO.Render.Pdf.FontType.Embed;
                                  driver.Options = option;
                                  // FileMode.Create replaces an existing PDF of the same name.
                                  using (FileStream stream = new FileStream(strFonetFileName, FileMode.Create))
                                  {
                                      driver.Render(docFont, stream);
                                  }
                                  strFileName = strFonetFileName;

                                  break;


                              case MappingControl.ConfigurationType.MappingFileP2P:

                                  string strFileNameP2P = "Mapping-" + strDesc + ".pdf";
                                  string strPathP2P = Path.Combine(_strOutputDir, strFileNameP2P);
                                  PageFormat pageFormat;
                                  // As in AddPdfPage, only A4, A3 and A2 are told apart, and
                                  // everything else becomes A4.
                                  switch (_paperSize.Kind)
                                  {
                                      case PaperKind.A4:
                                          pageFormat = PageFormat.A4;
                                          break;

                                      case PaperKind.A3:
                                          pageFormat = PageFormat.A3;
                                          break;

                                      case PaperKind.A2:
                                          pageFormat = PageFormat.A2;
                                          break;
                                      default:
                                          pageFormat = PageFormat.A4;
                                          break;
                                  }

                                  // Paper width and height are in hundredths of an inch; 827 by
                                  // 1169 gives 8.27 by 11.69 inches.
                                  MigraDoc.DocumentObjectModel.Unit pageHeight = MigraDoc.DocumentObjectModel.Unit.FromInch(_paperSize.Height / 100d);
                                  MigraDoc.DocumentObjectModel.Unit pageWidth = MigraDoc.DocumentObjectModel.Unit.FromInch(_paperSize.Width / 100d);
                                  // The flag from PaperKindPrint or the page settings becomes the
                                  // MigraDoc orientation.
                                  MigraDoc.DocumentObjectModel.Orientation pageOrient = _landscape ? MigraDoc.DocumentObjectModel.Orientation.Landscape : MigraDoc.DocumentObjectModel.Orientation.Portrait;
                                  MigraDoc.DocumentObjectModel.Unit marginTop = MigraDoc.DocumentObjectModel.Unit.FromInch(_marginTop / 100d);
                                  MigraDoc.DocumentObjectModel.Unit marginLeft = MigraDoc.DocumentObjectModel.Unit.FromInch(_marginLeft / 100d);
                                  MigraDoc.DocumentObjectModel.Unit marginBottom = MigraDoc.DocumentObjectModel.Unit.FromInch(_marginBottom / 100d);
                                  MigraDoc.DocumentObjectModel.Unit marginRight = MigraDoc.DocumentObjectModel.Unit.FromInch(_marginRight / 100d);
                                  PdfDocumentRenderer pdfDocRenderer = new PdfDocumentRenderer();
                                  MigraDoc.DocumentObjectModel.Font migraFont = new MigraDoc.DocumentObjectModel.Font(_pdfSharpFont.Name, MigraDoc.DocumentObjectModel.Unit.FromPoint(_pdfSharpFont.Size));
                                  MigraDoc.DocumentObjectModel.Document migraDoc = new MigraDoc.DocumentObjectModel.Document();
                                  // The default page setup and the section setup below receive the
                                  // same format, size, orientation and margins.
                                  migraDoc.DefaultPageSetup.PageFormat = pageFormat;
                                  migraDoc.DefaultPageSetup.PageHeight = pageHeight;
                                  migraDoc.DefaultPageSetup.PageWidth = pageWidth;
                                  migraDoc.DefaultPageSetup.Orientation = pageOrient;
                                  migraDoc.DefaultPageSetup.TopMargin = marginTop;
                                  migraDoc.DefaultPageSetup.LeftMargin = marginLeft;
                                  migraDoc.DefaultPageSetup.BottomMargin = marginBottom;
                                  migraDoc.DefaultPageSetup.RightMargin = marginRight;
                                  MigraDoc.DocumentObjectModel.Section migraSection = migraDoc.AddSection();
                                  migraSection.PageSetup.PageFormat = pageFormat;
                                  migraSection.PageSetup.PageHeight = pageHeight;
                                  migraSection.PageSetup.PageWidth = pageWidth;
                                  migraSection.PageSetup.Orientation = pageOrient;
                                  migraSection.PageSetup.TopMargin = marginTop;
                                  migraSection.PageSetup.LeftMargin = marginLeft;
                                  migraSection.PageSetup.BottomMargin = marginBottom;
                                  migraSection.PageSetup.RightMargin = marginRight;
                                  // Footer and header distances equal the bottom and top margins,
                                  // which puts the footer and header inside the margin space.
                                  migraSection.PageSetup.FooterDistance = migraSection.PageSetup.BottomMargin;
                                  migraSection.PageSetup.HeaderDistance = migraSection.PageSetup.TopMargin;
                                  // In landscape the usable width is taken from the paper height;
                                  // this changes only the local width used for the column widths,
                                  // not the page setup.
                                  if (_landscape)
                                  {
                                      pageWidth = pageHeight;
                                  }
                                  // The title paragraph is added before the footer, which then
                                  // raises the bottom margin by its own height.
                                  MigraDoc.DocumentObjectModel.Paragraph migraParagraph = migraSection.AddParagraph();
                                  // The returned footer height is added on top of the bottom
                                  // margin so table rows are not placed under the footer; it must
                                  // run after the margins above are set, since the footer reads
                                  // them for its column widths.
                                  migraSection.PageSetup.BottomMargin += MigraDoc.DocumentObjectModel.Unit.FromPoint(AddFooterToMigraSection(migraSection, FootLines, _strProjName));
                                  migraParagraph.AddText("Mapping: Objecttypes and Properties");
                                  migraParagraph.Format.Font = migraFont.Clone();
                                  migraParagraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                                  // The title stays on the page where the table starts.
                                  migraParagraph.Format.KeepWithNext = true;
                                  migraParagraph.Format.SpaceAfter = 5;
                                  // initializing   
                                  double TextWidthUnit = (float)pageWidth - (float)migraSection.PageSetup.LeftMargin - (float)migraSection.PageSetup.RightMargin;
                                  // Seven equal columns; 566.6 points give about 80.9 points each.
                                  MigraDoc.DocumentObjectModel.Unit ColumnWidth = (MigraDoc.DocumentObjectModel.Unit)(TextWidthUnit / 7.0);
                                  Table migraTable = migraSection.AddTable();
                                  // Table borders are a tenth of the font size wide, 0.8 points
                                  // for an 8-point font.
                                  migraTable.Borders.Width = migraFont.Size / 10;
                                  migraTable.Format.Font = migraFont;
                                  migraTable.Borders.Distance = 2;
                                  migraTable.TopPadding = 2;
                                  migraTable.LeftPadding = 2;
                                  migraTable.RightPadding = 2;
                                  migraTable.BottomPadding = 2;
                                  migraTable.Rows.Alignment = RowAlignment.Left;
                                  migraTable.Rows.VerticalAlignment = VerticalAlignment.Top;
                                  migraTable.Rows.HeightRule = RowHeightRule.Auto;
                                  // Columns are, in order, group name, object type, variable name,
                                  // property, data type, object and member.
                                  for (int iCol = 0; iCol < 7; iCol++)
                                  {
                                      Column tempCol;
                                      tempCol = migraTable.AddColumn(ColumnWidth);
                                      tempCol.LeftPadding = 2;
                                      tempCol.RightPadding = 2;
                                      tempCol.Format.Alignment = ParagraphAlignment.Justify;
                                      tempCol.Borders.Visible = true;
                                  }

                                  // First header row: "Groups" spans cells 0 and 1, "Variables"
                                  // cells 2 to 4 and "Object name" cells 5 and 6; MergeRight
                                  // counts the extra cells taken.
                                  Row row = migraTable.AddRow();
                                  row.Cells[0].AddParagraph("Groups");
                                  row.Cells[0].MergeRight = 1;
                                  row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[0].Format.SpaceAfter = 5;
                                  row.Cells[0].Format.SpaceBefore = 5;
                                  row.Cells[0].Shading.Color = Colors.LightGray;
                                  row.Cells[2].AddParagraph("Variables");
                                  row.Cells[2].MergeRight = 2;
                                  row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[2].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[2].Format.SpaceAfter = 5;
                                  row.Cells[2].Format.SpaceBefore = 5;
                                  row.Cells[2].Shading.Color = Colors.LightGray;
                                  row.Cells[5].AddParagraph("Object name");
                                  row.Cells[5].MergeRight = 1;
                                  row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[5].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[5].Format.SpaceAfter = 5;
                                  row.Cells[5].Format.SpaceBefore = 5;
                                  row.Cells[5].Shading.Color = Colors.LightGray;

                                  // Second header row names each of the seven columns and shares
                                  // the grey shading of the first.
                                  row = migraTable.AddRow();
                                  row.Cells[0].AddParagraph("Name");
                                  row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[0].Format.SpaceAfter = 5;
                                  row.Cells[0].Format.SpaceBefore = 5;
                                  row.Cells[0].Shading.Color = Colors.LightGray;
                                  row.Cells[1].AddParagraph("Objecttype");
                                  row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[1].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[1].Format.SpaceAfter = 5;
                                  row.Cells[1].Format.SpaceBefore = 5;
                                  row.Cells[1].Shading.Color = Colors.LightGray;
                                  row.Cells[2].AddParagraph("Name");
                                  row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[2].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[2].Format.SpaceAfter = 5;
                                  row.Cells[2].Format.SpaceBefore = 5;
                                  row.Cells[2].Shading.Color = Colors.LightGray;
                                  row.Cells[3].AddParagraph("Property");
                                  row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[3].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[3].Format.SpaceAfter = 5;
                                  row.Cells[3].Format.SpaceBefore = 5;
                                  row.Cells[3].Shading.Color = Colors.LightGray;
                                  row.Cells[4].AddParagraph("Type");
                                  row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[4].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[4].Format.SpaceAfter = 5;
                                  row.Cells[4].Format.SpaceBefore = 5;
                                  row.Cells[4].Shading.Color = Colors.LightGray;
                                  row.Cells[5].AddParagraph("Object");
                                  row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[5].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[5].Format.SpaceAfter = 5;
                                  row.Cells[5].Format.SpaceBefore = 5;
                                  row.Cells[5].Shading.Color = Colors.LightGray;
                                  row.Cells[6].AddParagraph("Member");
                                  row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
                                  row.Cells[6].VerticalAlignment = VerticalAlignment.Center;
                                  row.Cells[6].Format.SpaceAfter = 5;
                                  row.Cells[6].Format.SpaceBefore = 5;
                                  row.Cells[6].Shading.Color = Colors.LightGray;
                                  // Without the OEM database no group rows are written, only the
                                  // red "No database found." row below.
                                  if (File.Exists(_strOemCcm))
                                  {
                                      // Both databases are disposed when the table is filled; the
                                      // user database may fail to open without stopping the
                                      // document.
                                      using (DatabaseProvider oemDb = new DatabaseProvider(_strOemCcm))
                                      {
                                          using (DatabaseProvider usrDb = new DatabaseProvider(_strUsrCcm))
                                          {
                                              // When the user database is not open this stays
                                              // null, and every variable row then says "No local
                                              // database found." in its object columns.
                                              CcmLteData.Datapoint[] usrDps = (usrDb.IsOpen()) ? CcmLteData.Datapoint.GetAll(usrDb) : null;
                                              CcmLteData.ComGroup[] cgs = CcmLteData.ComGroup.GetAll(oemDb);
                                              foreach (CcmLteData.ComGroup cg in cgs)
                                              {
                                                  CcmLteData.ComVariable[] cvs = CcmLteData.ComVariable.GetByIdGroup(oemDb, cg.Id);
                                                  // Every group starts a new row, and its first
                                                  // variable is written into that same row.
                                                  row = migraTable.AddRow();
                                                  // Each text goes through AdjustIfTooWideToFitIn, so
                                                  // words wider than their column are broken into
                                                  // pieces that fit.
                                                  row.Cells[0].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[0], cg.Name, migraFont));
                                                  if (cvs.Length > 1)
                                                  {
                                                      // Group name and object type span all variable rows
                                                      // of the group; three variables give MergeDown 2.
                                                      row.Cells[0].MergeDown = cvs.Length - 1;
                                                  }
                                                  row.Cells[1].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[1], cg.ObjectType.ToString(System.Globalization.CultureInfo.InvariantCulture), migraFont));
                                                  if (cvs.Length > 1)
                                                  {
                                                      row.Cells[1].MergeDown = cvs.Length - 1;
                                                  }
                                                  if (cvs.Length > 0)
                                                  {
                                                      // Writes one row for each variable, filling the
                                                      // variable, property and data type cells and then
                                                      // the object and member cells.
                                                      for (int iRow = 0; iRow < cvs.Length; iRow++)
                                                      {
                                                          CcmLteData.ComVariable cv = cvs[iRow];
                                                          row.Cells[2].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[2], cv.Name, migraFont));
                                                          row.Cells[3].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[3], cv.Prop.ToString(System.Globalization.CultureInfo.InvariantCulture), migraFont));
                                                          // The data type is shown as the name of its enum
                                                          // member.
                                                          row.Cells[4].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[4], Enum.GetName(typeof(CcmLteControl.MappingLteDatatypeEnum), cv.DataType), migraFont));
                                                          if (!ReferenceEquals(usrDps, null))
                                                          {
                                                              // The first datapoint bound to this variable is
                                                              // shown; further datapoints for the same variable
                                                              // are not listed.
                                                              CcmLteData.Datapoint dp = usrDps.FirstOrDefault(elem => elem.IdVar == cv.Id);
                                                              if (!ReferenceEquals(null, dp))
                                                              {
                                                                  row.Cells[5].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[5], dp.ObjId, migraFont));
                                                                  // The member id is shown in hexadecimal with at
                                                                  // least four digits; 26 gives 0x001A.
                                                                  row.Cells[6].AddParagraph(AdjustIfTooWideToFitIn(row.Cells[6], "0x" + dp.MemId.ToString("X04"), migraFont));
                                                              }
                                                              else
                                                              {
                                                                  // A variable with no datapoint gets one empty cell
                                                                  // spanning object and member.
                                                                  row.Cells[5].AddParagraph(string.Empty);
                                                                  row.Cells[5].MergeRight = 1;
                                                              }
                                                          }
                                                          else
                                                          {
                                                              row.Cells[5].AddParagraph("No local database found.");
                                                              row.Cells[5].MergeRight = 1;
                                                              row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
                                                              row.Cells[5].Format.Shading.Color = Colors.Yellow;
                                                          }
                                                          // A new row is added only while variables remain, so
                                                          // no empty row trails a group.
                                                          if ((iRow + 1) < cvs.Length)
                                                          {
                                                              row = migraTable.AddRow();
                                                          }
                                                      }
                                                  }
                                                  else
                                                  {
                                                      // A group with no variables still fills its row with
                                                      // empty merged cells, one over the variable columns
                                                      // and one over the object columns.
                                                      row.Cells[2].AddParagraph(string.Empty);
                                                      row.Cells[2].MergeRight = 2;
                                                      row.Cells[5].AddParagraph(string.Empty);
                                                      row.Cells[5].MergeRight = 1;
                                                  }
                                              }
                                          }
                                      }
                                  }
                                  else
                                  {
                                      // The red row spans all seven columns.
                                      row = migraTable.AddRow();
                                      row.Cells[0].AddParagraph("No database found.");
                                      row.Cells[0].MergeRight = 6;
                                      row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
                                      row.Cells[0].Format.Shading.Color = Colors.Red;
                                  }
                                  pdfDocRenderer.Document = migraDoc;
                                  // The document is laid out into pages first; the metadata is
                                  // then set on the PDF document the renderer produced, before it
                                  // is saved.
                                  pdfDocRenderer.RenderDocument();
                                  pdfDocRenderer.PdfDocument.Info.Author = QuanoZa.Properties.Resources.DocumentationAuthor;
                                  pdfDocRenderer.PdfDocument.Info.Creator = QuanoZa.Properties.Resources.DocumentationCreator;
                                  pdfDocRenderer.PdfDocument.Info.CreationDate = System.DateTime.Now;
                                  pdfDocRenderer.PdfDocument.Info.Title = strDesc;
                                  // Saving replaces any existing file at that path.
                                  pdfDocRenderer.Save(strPathP2P);
                                  strFileName = strPathP2P;
                                  break;


                              default:
                                  break;

                          }
                          break;


                  // CHANGE-LOG
                  case TypeEnum.ChangeLogFile:
                    
                                  // The change log is read from the Output folder under the
                                  // document name with .xml added.
                                  string strChangeLogFile = System.IO.Path.Combine(_strOutputDir, strDocFile + ".xml");
                                  XmlDocument docChangeLog = new XmlDocument();
                                  docChangeLog.XmlResolver = null;
                                  docChangeLog.Load(strChangeLogFile);
                                  XmlDocument docChangeLogPage = BuildPage();
                                  XmlDocument docChangeLogFoot = BuildFootnode(_strProjName);
                                  // No assignment document is passed, so the root holds page,
                                  // change log and footer only.
                                  XmlDocument docChangeLogRoot = BuildRootDoc(docChangeLog, docChangeLogPage, docChangeLogFoot);
                                  string strChangeLogFonetFileName = System.IO.Path.Combine(_strOutputDir, strDocFile + ".pdf");
                                  XmlDocument docChangeLogFont = new XmlDocument();
                                  XslCompiledTransform xsltChangeLog = new XslCompiledTransform();
                                  // The change log uses its own stylesheet from the template
                                  // directory, which must also produce XSL-FO.
                                  xsltChangeLog.Load(Path.Combine(ProjectInfo.TemplateDirectory, "ChangeLogDocumentation.xslt"));
                                  using (var input = new StringReader(docChangeLogRoot.OuterXml))
                                  using (System.Xml.XmlReader reader = XmlReader.Create(input))
                                  {
                                      using (StringWriter text = new StringWriter())
                                      {
                                          using (System.Xml.XmlWriter writer = XmlWriter.Create(text))
                                          {
                                              xsltChangeLog.Transform(reader, writer);
                                              docChangeLogFont.LoadXml(text.ToString());
                                          }
                                      }
                                  }                
                                  // Rendered like the device mapping, with embedded fonts, but no
                                  // intermediate files are kept in the Cache folder.
                                  FO.FonetDriver driverChangeLog = FO.FonetDriver.Make();
                                  FO.Render.Pdf.PdfRendererOptions optionChangeLog = new FO.Render.Pdf.PdfRendererOptions();
                                  optionChangeLog.FontType = FO.Render.Pdf.FontType.Embed;
                                  driverChangeLog.Options = optionChangeLog;
                                  using (FileStream stream = new FileStream(strChangeLogFonetFileName, FileMode.Create))
                                  {
                                      driverChangeLog.Render(docChangeLogFont, stream);
                                  }
                                  strFileName = strChangeLogFonetFileName;
                           
                   break;
                  
                  default:
                      // Reached only with a value outside the named document types, such as a cast
                      // number.
                      return string.Empty;
                  }
            return strFileName;
        }

        /// <summary>
        /// Add the footer to each section.
        /// </summary>
        /// <param name="section">document section</param>
        public double AddFooterToMigraSection( MigraDoc.DocumentObjectModel.Section section, string[] astrFootLines, string projectName)
        {
            // A null section throws before any footer content is built.
            if (ReferenceEquals(section, null))
            {
                throw new ArgumentNullException("section");
            }

            // Footer border width is a tenth of the font size, the same ratio as the mapping table
            // borders.
            double d = _pdfSharpFont.Size / 10.0;
            MigraDoc.DocumentObjectModel.Unit pageWidth = section.PageSetup.PageWidth;
            MigraDoc.DocumentObjectModel.Unit pageHeight = section.PageSetup.PageHeight;
            // In landscape the paper height is used as the width, as in the mapping route.
            if (section.PageSetup.Orientation == Orientation.Landscape)
            {
                pageWidth = pageHeight;
            }

            MigraDoc.DocumentObjectModel.Font migraFont = new MigraDoc.DocumentObjectModel.Font(_pdfSharpFont.Name, MigraDoc.DocumentObjectModel.Unit.FromPoint(_pdfSharpFont.Size));
            // The text width is split into three equal columns, aligned left, centre and right;
            // 566.6 points give 188.9 each.
            MigraDoc.DocumentObjectModel.Unit textWidth = (MigraDoc.DocumentObjectModel.Unit)((float)pageWidth - (float)section.PageSetup.LeftMargin - (float)section.PageSetup.RightMargin);
            MigraDoc.DocumentObjectModel.Unit columnWidth = (MigraDoc.DocumentObjectModel.Unit)((double)textWidth / 3.0);

            MigraDoc.DocumentObjectModel.Tables.Table footerTable = section.Footers.Primary.AddTable();
            footerTable.Format.Font = migraFont;
            footerTable.Rows.HeightRule = RowHeightRule.Auto;
            footerTable.LeftPadding = 2;
            footerTable.RightPadding = 2;
            footerTable.Borders.Width = d;
            // All borders are cleared, and only the top border of the first row is shown as a line
            // over the footer.
            footerTable.Borders.BordersCleared = true;
            Column column = footerTable.AddColumn(columnWidth);
            column.Borders.Visible = false;
            column.Format.Alignment = ParagraphAlignment.Left;
            column = footerTable.AddColumn(columnWidth);
            column.Borders.Visible = false;
            column.Format.Alignment = ParagraphAlignment.Center;
            column = footerTable.AddColumn(columnWidth);
            column.Borders.Visible = false;
            column.Format.Alignment = ParagraphAlignment.Right;

            MigraDoc.DocumentObjectModel.Tables.Row row = footerTable.AddRow();
            row.Borders.Visible = false;
            row.Borders.Top.Visible = true;
            // One formatted text per foot line; the layout below reads texts 0 to 4, so FootLines
            // needs at least five entries.
            List<FormattedText> texts = new List<FormattedText>(astrFootLines.Length + 1);
            // Works on a copy so that FootLines keeps its markers for the next document.
            string[] astrFoot = (string[])astrFootLines.Clone();
            for (int iLoop = 0; iLoop < astrFoot.Length; iLoop++)
            {
                FormattedText t = new FormattedText();
                texts.Add(t);
            }
            TextMeasurement tMeasurement = new TextMeasurement(XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards), migraFont);
            XSize size = tMeasurement.MeasureString("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", UnitType.Point);
            double fSizeAll = size.Width;
            // The sample has 62 characters; a width of 297.6 points gives 4.8 points per
            // character, the measure for cutting long footer texts.
            double d2 = fSizeAll / ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789").Length;
            Column column2 = row.Cells[0].Column;
            // The width of the first column less borders is the limit for every footer field,
            // which holds because the three columns are equal.
            MigraDoc.DocumentObjectModel.Unit TextWidthUnit = (MigraDoc.DocumentObjectModel.Unit)((float)column2.Width - (float)column2.Table.Borders.Width - (float)row.Cells[0].Borders.Width);
            for (int index = 0; index < astrFoot.Length; index++)
            {
                // Only one kind of marker is handled per line, checked in the order @@@, $$$, ###;
                // a line holding two markers has just the first replaced.
                if (astrFoot[index].Contains("@@@"))
                {
                    // The date is the short date of the current culture at the time the document
                    // is built.
                    astrFoot[index] = astrFoot[index].Replace("@@@", System.DateTime.Now.ToShortDateString());
                    XSize size1 = tMeasurement.MeasureString(astrFoot[index], UnitType.Point);
                    if (size1.Width >= (float)TextWidthUnit)
                    {
                        // A field too wide is cut to fit; with a limit of 188.9 points and 4.8
                        // points per character, (int)(39.35) - 4 = 35 characters are kept and
                        // "..." is added.
                        astrFoot[index] = astrFoot[index].Substring(0, (int)((double)TextWidthUnit / d2) - 4) + "...";
                    }
                    texts[index].AddText(astrFoot[index]);
                }
                else
                {
                    if (astrFoot[index].Contains("$$$"))
                    {
                        astrFoot[index] = astrFoot[index].Replace("$$$", projectName);
                        XSize size2 = tMeasurement.MeasureString(astrFoot[index], UnitType.Point);
                        if (size2.Width >= (float)TextWidthUnit)
                        {
                            astrFoot[index] = astrFoot[index].Substring(0, (int)((double)TextWidthUnit / d2) - 4) + "...";
                        }
                        texts[index].AddText(astrFoot[index]);
                    }
                    else
                    {
                        if (astrFoot[index].Contains("###"))
                        {
                            // The marker is removed and a page field is added after the text, so
                            // MigraDoc writes each page's own number when it renders.
                            astrFoot[index] = astrFoot[index].Replace("###", string.Empty);
                            XSize size3 = tMeasurement.MeasureString(astrFoot[index], UnitType.Point);
                            if (size3.Width >= (float)TextWidthUnit)
                            {
                                astrFoot[index] = astrFoot[index].Substring(0, (int)((double)TextWidthUnit / d2) - 4) + "...";
                            }
                            texts[index].AddText(astrFoot[index]);
                            texts[index].AddPageField();
                        }
                        else
                        {
                            XSize size4 = tMeasurement.MeasureString(astrFoot[index], UnitType.Point);
                            if (size4.Width >= (float)TextWidthUnit)
                            {
                                astrFoot[index] = astrFoot[index].Substring(0, (int)((double)TextWidthUnit / d2) - 4) + "...";
                            }
                            texts[index].AddText(astrFoot[index]);
                        }
                    }
                }
            }
            MigraDoc.DocumentObjectModel.Paragraph p = row.Cells[0].AddParagraph();
            p.Add(texts[0]);
            row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            p = row.Cells[1].AddParagraph();
            p.AddText(string.Empty);
            row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            p = row.Cells[2].AddParagraph();
            p.Add(texts[1]);
            row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row = footerTable.AddRow();
            row.Borders.Visible = false;
            p = row.Cells[0].AddParagraph();
            p.Add(texts[2]);
            row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            p = row.Cells[1].AddParagraph();
            p.Add(texts[3]);
            row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            p = row.Cells[2].AddParagraph();
            p.Add(texts[4]);
            row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            // The height returned is one line height for each footer row plus two; with two rows
            // and a 9-point line that is 36 points.
            return _pdfSharpFont.GetHeight() * (footerTable.Rows.Count + 2);
        }

        /// <summary>
        /// Add the Footer to each page.
        /// </summary>
        private void AddFooterToPdfPage(double tmpPdfPageWidth, double tmpPdfPageHeight, int pageNumber, string projectName, double tmpChunkWidth, XGraphics tmpGfxFromPdf, XPen tmpXPen, XBrush tmpXBrush)
        {
            // The footer uses the base font without the bold flag, whatever state the body text is
            // in.
            XFont xFont = new XFont(_pdfSharpFont.FontFamily.Name, _pdfSharpFont.Size, _pdfSharpFont.Style, _pdfSharpFontOptions);
            double height = xFont.GetHeight();
            XUnit marginBottom = XUnit.FromInch(_marginBottom / 100);
            XUnit marginLeft = XUnit.FromInch(_marginLeft / 100);
            XUnit marginRight = XUnit.FromInch(_marginRight / 100);

            // The ascent of the font scaled to its size; it places the footer baseline and lifts
            // the separator line to the top of the footer text.
            double fBottomPoint = _pdfSharpFont.Size * _pdfSharpFont.FontFamily.GetCellAscent(_pdfSharpFont.Style) / _pdfSharpFont.FontFamily.GetEmHeight(_pdfSharpFont.Style);
            // Three line heights, the same space CreatePdf keeps free above the bottom margin.
            double fContentY = 3 * height;
            XUnit xuFootLineX = marginLeft;
            // Baseline of the first footer row; for a 842-point page, a 14.4-point margin, a
            // 9-point line and a 6.7-point ascent it is 842 - 14.4 - 27 + 9 + 6.7 = 816.3.
            double fFootLineY = tmpPdfPageHeight - (double)marginBottom - fContentY + height + fBottomPoint;
            // Works on a copy so the markers remain in FootLines for the next page.
            string[] astrFoot = (string[])FootLines.Clone();
            // Here all three markers are replaced in every line; "Page ###" on the third page
            // becomes "Page 3".
            for (int iLoop = 0; iLoop < astrFoot.Length; iLoop++)
            {
                if (astrFoot[iLoop].Contains("@@@"))
                {
                    astrFoot[iLoop] = astrFoot[iLoop].Replace("@@@", System.DateTime.Now.ToShortDateString());
                }
                if ((astrFoot[iLoop]).Contains("$$$"))
                {
                    astrFoot[iLoop] = astrFoot[iLoop].Replace("$$$", projectName);
                }
                if (astrFoot[iLoop].Contains("###"))
                {
                    astrFoot[iLoop] = astrFoot[iLoop].Replace("###", pageNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            // Split points of the text width: half, one third and two thirds; with a 14.4-point
            // left margin and 566.6 points of width they are 297.7, 203.3 and 392.1.
            double fFootP2 = (tmpPdfPageWidth - (double)xuFootLineX - (double)marginRight) / 2 + (double)xuFootLineX;
            double fFootP3 = (tmpPdfPageWidth - (double)xuFootLineX - (double)marginRight) / 3 + (double)xuFootLineX;
            double fFootP4 = (tmpPdfPageWidth - (double)xuFootLineX - (double)marginRight) / 3 * 2 + (double)xuFootLineX;
            // A gap of two cells is kept between neighbouring fields.
            double _fChunkMinusTwo = 2.0 * tmpChunkWidth;
            double _fX;
            double _fY;
            XRect rFootCell;
            _fX = (double)xuFootLineX + 0.0;
            _fY = fFootLineY + 0.0;
            rFootCell = new XRect(_fX, _fY, tmpGfxFromPdf.MeasureString(astrFoot[0], xFont).Width, tmpGfxFromPdf.MeasureString(astrFoot[0], xFont).Height);
            // Field 1 is drawn on the left and must end two cells before the halfway point; if it
            // runs over, it is cut to whole cells less three and "..." is added.
            if ((rFootCell.X + rFootCell.Width) > fFootP2)
            {
                rFootCell.Width = fFootP2 - rFootCell.X - _fChunkMinusTwo;
                astrFoot[0] = astrFoot[0].Substring(0, (int)(rFootCell.Width / tmpChunkWidth) - 3) + "...";
            }
            // Field 2 is right aligned; if it would start before the halfway point it moves two
            // cells past it and is cut to the space left.
            _fX = tmpPdfPageWidth - (double)marginRight - tmpGfxFromPdf.MeasureString(astrFoot[1], xFont).Width;
            _fY = fFootLineY + 0.0;
            XRect rFootCell2 = new XRect(_fX, _fY, tmpGfxFromPdf.MeasureString(astrFoot[1], xFont).Width, tmpGfxFromPdf.MeasureString(astrFoot[1], xFont).Height);
            if (rFootCell2.X < fFootP2)
            {
                rFootCell2.X = fFootP2 + _fChunkMinusTwo;
                rFootCell2.Width = tmpPdfPageWidth - rFootCell2.X - (double)marginRight;
                astrFoot[1] = astrFoot[1].Substring(0, (int)(rFootCell2.Width / tmpChunkWidth) - 3) + "...";
            }
            _fX = (double)xuFootLineX + 0.0;
            // The second footer row lies one line height below the first.
            _fY = fFootLineY + height + 0.0;
            XRect rFootCell3 = new XRect(_fX, _fY, tmpGfxFromPdf.MeasureString(astrFoot[2], xFont).Width, tmpGfxFromPdf.MeasureString(astrFoot[2], xFont).Height);

            // Field 3 is kept within the left third, cut in the same way as field 1.
            if ((rFootCell3.X + rFootCell3.Width) > fFootP3)
            {
                rFootCell3.Width = fFootP3 - rFootCell3.X - _fChunkMinusTwo;
                astrFoot[2] = astrFoot[2].Substring(0, (int)(rFootCell3.Width / tmpChunkWidth) - 3) + "...";
            }
            // Field 4 starts at the first third and is kept within the middle third.
            _fX = fFootP3 + 0.0;
            _fY = fFootLineY + height + 0.0;
            XRect rFootCell4 = new XRect(_fX, _fY, tmpGfxFromPdf.MeasureString(astrFoot[3], xFont).Width, tmpGfxFromPdf.MeasureString(astrFoot[3], xFont).Height);
            if ((rFootCell4.X + rFootCell4.Width) > fFootP4)
            {
                rFootCell4.Width = fFootP4 - fFootP3 - _fChunkMinusTwo;
                astrFoot[3] = astrFoot[3].Substring(0, (int)(rFootCell4.Width / tmpChunkWidth) - 3) + "...";
            }
            // Field 5 is right aligned and is moved and cut if it would start before the
            // two-thirds point.
            _fX = tmpPdfPageWidth - (double)marginRight - tmpGfxFromPdf.MeasureString(astrFoot[4], xFont).Width;
            _fY = fFootLineY + height + 0.0;
            XRect rFootCell5 = new XRect(_fX, _fY, tmpGfxFromPdf.MeasureString(astrFoot[4], xFont).Width, tmpGfxFromPdf.MeasureString(astrFoot[4], xFont).Height);
            if (rFootCell5.X < fFootP4)
            {
                rFootCell5.X = fFootP4 + _fChunkMinusTwo;
                rFootCell5.Width = tmpPdfPageWidth - rFootCell5.X - (double)marginRight;
                astrFoot[4] = astrFoot[4].Substring(0, (int)(rFootCell5.Width / tmpChunkWidth) - 3) + "...";
            }
            // The separator runs across the whole text width just above the first footer row.
            tmpGfxFromPdf.DrawLine(tmpXPen, (double)xuFootLineX, rFootCell.Y - fBottomPoint, tmpPdfPageWidth - (double)marginRight, rFootCell.Y - fBottomPoint);
            tmpGfxFromPdf.DrawString(astrFoot[0], xFont, tmpXBrush, rFootCell.X, rFootCell.Y);
            tmpGfxFromPdf.DrawString(astrFoot[1], xFont, tmpXBrush, rFootCell2.X, rFootCell2.Y);
            tmpGfxFromPdf.DrawString(astrFoot[2], xFont, tmpXBrush, rFootCell3.X, rFootCell3.Y);
            // Field 4 is centred in the middle third by half of its free space; a 100-point text
            // in a 188.9-point third is shifted 44.4 points.
            tmpGfxFromPdf.DrawString(astrFoot[3], xFont, tmpXBrush, rFootCell4.X + (fFootP4 - fFootP3 - rFootCell4.Width) / 2, rFootCell4.Y);
            tmpGfxFromPdf.DrawString(astrFoot[4], xFont, tmpXBrush, rFootCell5.X, rFootCell5.Y);
        }

        /// <summary>
        /// Build the xml element page.
        /// </summary>
        /// <returns>xml document</returns>
        private XmlDocument BuildPage()
        {
            /*
             * <?xml version="1.0" encoding="utf-8"?>
             * <page>
             *      <type>
		     *          <format>A4</format>
		     *          <orientation>landscape or portrait</orientation>
		     *          <width>8.3in</width>
		     *          <height>11.7in</height>
             *      </type>
		     *      <margin>
			 *          <left>0.8in</left>
			 *          <top>0.8in</top>
			 *          <right>0.8in</right>
			 *          <bottom>0.8in</bottom>
		     *      </margin>
		     *      <font>
			 *          <family>Courier New</family>
			 *          <size>12pt</size>
			 *          <red>0</red>
			 *          <green>0</green>
			 *          <blue>0</blue>
		     *      </font>
	         * </page>
             * */
            XmlDocument docXML = new XmlDocument();
            // The page document is rebuilt from the CSV strings on each call, not from the fields.
            XmlDeclaration xmldecl = docXML.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
            docXML.AppendChild(xmldecl);
            XmlElement pElem = docXML.CreateElement("page");
            docXML.AppendChild(pElem);
            string[] strPage = PaperKindPrint.Split(',');
            if (strPage.Length > 3)
            {
                XmlNode tElem = pElem.AppendChild(docXML.CreateElement("type"));
                tElem.AppendChild(docXML.CreateElement("format")).InnerText = strPage[0];
                // In landscape width and height trade places; a paper of 827 by 1169 gives a width
                // of 11.7in and a height of 8.3in.
                if (Convert.ToBoolean(strPage[4]))
                {
                    tElem.AppendChild(docXML.CreateElement("orientation")).InnerText = "landscape";
                    tElem.AppendChild(docXML.CreateElement("width")).InnerText = ConvertToInch(strPage[3]);
                    tElem.AppendChild(docXML.CreateElement("height")).InnerText = ConvertToInch(strPage[2]);
                }
                else
                {
                    tElem.AppendChild(docXML.CreateElement("orientation")).InnerText = "portrait";
                    tElem.AppendChild(docXML.CreateElement("width")).InnerText = ConvertToInch(strPage[2]);
                    tElem.AppendChild(docXML.CreateElement("height")).InnerText = ConvertToInch(strPage[3]);
                }
            }
            // Margins keep the CSV order left, top, right, bottom; 20 becomes 0.2in.
            string[] astrMargins = MarginPrint.Split(',');
            if (astrMargins.Length > 3)
            {
                XmlNode mElem = pElem.AppendChild(docXML.CreateElement("margin"));
                mElem.AppendChild(docXML.CreateElement("left")).InnerText = ConvertToInch(astrMargins[0]);
                mElem.AppendChild(docXML.CreateElement("top")).InnerText = ConvertToInch(astrMargins[1]);
                mElem.AppendChild(docXML.CreateElement("right")).InnerText = ConvertToInch(astrMargins[2]);
                mElem.AppendChild(docXML.CreateElement("bottom")).InnerText = ConvertToInch(astrMargins[3]);
            }
            // The font part is written only when all five fields are present, with the size
            // suffixed by pt and the colour parts copied as text.
            string[] astrFont = FontPrint.Split(',');
            if (astrFont.Length > 4)
            {
                XmlNode fElem = pElem.AppendChild(docXML.CreateElement("font"));
                fElem.AppendChild(docXML.CreateElement("family")).InnerText = astrFont[0];
                fElem.AppendChild(docXML.CreateElement("size")).InnerText = astrFont[1] + "pt";
                fElem.AppendChild(docXML.CreateElement("red")).InnerText = astrFont[2];
                fElem.AppendChild(docXML.CreateElement("green")).InnerText = astrFont[3];
                fElem.AppendChild(docXML.CreateElement("blue")).InnerText = astrFont[4];
            }
            return docXML;
        }

        /// <summary>
        /// Converts a value in 1/100 inch to inch.
        /// </summary>
        /// <param name="strSize">value in 1/100 inch</param>
        /// <returns>value in inch with one floating point</returns>
        private string ConvertToInch(string strSize)
        {
            // The value is in hundredths of an inch; 1169 gives 11.69.
            float flSize = EvveDex.ConvertString.ToSingle(strSize);
            flSize /= 100.0F;
            // One decimal, a dot as separator whatever the culture, and the unit suffix; 11.69
            // gives "11.7in".
            strSize = flSize.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "in";
            return strSize;
        }

        /// <summary>
        /// Test is text to wide and adjusts it if necessary.
        /// </summary>
        /// <param name="cell">migra Cell</param>
        /// <param name="text">text</param>
        /// <param name="migraFont">font</param>
        /// <returns>adjusted text</returns>
        private string AdjustIfTooWideToFitIn(Cell cell, string text, MigraDoc.DocumentObjectModel.Font migraFont)
        {
            Column column = cell.Column;
            // Room in the cell is the column width less the table and cell borders.
            MigraDoc.DocumentObjectModel.Unit availableWidth = (MigraDoc.DocumentObjectModel.Unit)((float)column.Width - (float)column.Table.Borders.Width - (float)cell.Borders.Width);
            // Splits on single spaces, drops repeated words and keeps only those wider than the
            // cell, so each wide word is measured and broken once.
            IEnumerable<string> words = text.Split(" ".ToCharArray()).Distinct().Where (s => TooWide(s, availableWidth, migraFont));
            StringBuilder sb = new StringBuilder(text);
            foreach (string word in words)
            {
                string fit = MakeFit(word, availableWidth, migraFont);
                // Each wide word is swapped for its broken form everywhere it appears in the text.
                sb.Replace(word, fit);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Test if the string is to wide.
        /// </summary>
        /// <param name="word">text</param>
        /// <param name="width">full width</param>
        /// <param name="migraFont">font</param>
        /// <returns>true or false</returns>
        private bool TooWide(string word, MigraDoc.DocumentObjectModel.Unit width, MigraDoc.DocumentObjectModel.Font migraFont)
        {
            // Every call builds its own measuring context with the font, so measuring does not
            // depend on a page being drawn.
            TextMeasurement tm = new TextMeasurement(XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards), migraFont);
            float w;
            XSize sizeTemp = tm.MeasureString(word, UnitType.Point);
            w = (float)sizeTemp.Width;
            // Width is compared in points; a word exactly as wide as the cell still counts as
            // fitting.
            return w > width.Point;
        }

        /// <summary>
        /// Update the string.
        /// </summary>
        /// <param name="word">text</param>
        /// <param name="width">full width</param>
        /// <param name="migraFont">font</param>
        /// <returns>string</returns>
        private string MakeFit(string word, MigraDoc.DocumentObjectModel.Unit width, MigraDoc.DocumentObjectModel.Font migraFont)
        {
            // Letters are collected until the next one would make the piece too wide; the piece is
            // then closed with character 173 and a new piece begins.
            StringBuilder sb = new StringBuilder();
            string letters = string.Empty;
            foreach (char letter in word)
            {
                // If only three letters fit, "ABCDEFG" becomes "ABC", separator, "DEF", separator,
                // "G".
                if (TooWide(letters + letter, width, migraFont))
                {
                    sb.Append(letters);
                    sb.Append(char.ConvertFromUtf32(173));
                    letters = letter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    letters += letter;
                }
            }
            // The last piece, which always fits, ends the result without a separator.
            sb.Append(letters);
            return sb.ToString();
        }

        /// <summary>
        /// Build the footnode.
        /// </summary>
        /// <returns>xml document</returns>
        private XmlDocument BuildFootnode(string projectName)
        {
            /*
             *  <?xml version="1.0" encoding="utf-8"?>
             *  <footer>
                    <field1>22.12.2010</field1>
                    <field2>e:\temp02\</field2>
                    <field3></field3>
                    <field4></field4>
                    <field5>Seite: 1</field5>
                *  </footer>
             * */
            XmlDocument docXML = new XmlDocument();
            XmlDeclaration xmldecl = docXML.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
            docXML.AppendChild(xmldecl);
            XmlElement pElem = docXML.CreateElement("footer");
            docXML.AppendChild(pElem);

            // A copy of the foot lines; $$$ and @@@ are replaced here, while ### is left in the
            // text for the stylesheet to use.
            List<string> strLines = new List<string>(FootLines);
            for (int i = 0; i < strLines.Count; i++)
            {
                if ((strLines[i]).Contains("$$$"))
                {
                    strLines[i] = strLines[i].Replace("$$$", projectName);
                }

                if (strLines[i].Contains("@@@"))
                {
                    strLines[i] = strLines[i].Replace("@@@", System.DateTime.Now.ToShortDateString());
                }
            }
            for (int i = 0; i < strLines.Count; i++)
            {
                // The lines become field1, field2 and onwards in their FootLines order, one
                // element each, for the stylesheet to place.
                pElem.AppendChild(docXML.CreateElement(string.Format("field{0}", i + 1))).InnerText = strLines[i];
            }
            return docXML;
        }

        /// <summary>
        /// Build the root document.
        /// </summary>
        /// <returns>xml document</returns>
        private XmlDocument BuildRootDoc(XmlDocument docMap, XmlDocument docPage, XmlDocument docFoot, XmlDocument docComVariableAssignment = null)
        {
            // The root holds page, data, footer and assignments in that order; every part is
            // copied in deep, and a part with no document element is left out.
            XmlDocument root = new XmlDocument();
            root.AppendChild(root.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            XmlNode rootNode = root.AppendChild(root.CreateElement("root"));
            if (!ReferenceEquals(null, docPage.DocumentElement))
            {
                rootNode.AppendChild(root.ImportNode(docPage.DocumentElement, true));
            }
            if (!ReferenceEquals(null, docMap.DocumentElement))
            {
                rootNode.AppendChild(root.ImportNode(docMap.DocumentElement, true));
            }
            if (!ReferenceEquals(null, docFoot.DocumentElement))
            {
                rootNode.AppendChild(root.ImportNode(docFoot.DocumentElement, true));
            }
            if (!ReferenceEquals(null, docComVariableAssignment) && !ReferenceEquals(null, docComVariableAssignment.DocumentElement))
            {
                rootNode.AppendChild(root.ImportNode(docComVariableAssignment.DocumentElement, true));
            }
            return root;
        } 
        #endregion Methods
    }
}
