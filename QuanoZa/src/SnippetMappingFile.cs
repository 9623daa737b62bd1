/*
 * Reads a tab-separated snippet mapping file into a list of CommunicationSnippetLine records, one
 * for each line with at least three fields: an object id, a numeric communication type, and a
 * communication string made of the remaining fields. Each placeholder of the form
 * <#type#comment#additional#default#> inside a communication string becomes a
 * CommunicationSnippetToken. The token splits the placeholder on KeyDelimiterPattern into its four
 * parts. Constructing with a filename parses at once, and Parse can be called again later; it
 * appends to SnippetLines rather than replacing them, and a blank or missing filename leaves the
 * list unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using EvveDex;

namespace QuanoZa
{
    class SnippetMappingFile
    {
        #region Subclasses

        /// <summary>
        /// No constructor sets Line, so it stays null unless Parse fills it.
        /// </summary>
        internal class CommunicationSnippetLine
        {
            public CommunicationSnippetLine() : this(string.Empty, 0, string.Empty) { }
            public CommunicationSnippetLine(string objectId) : this(objectId, 0, string.Empty) { }
            public CommunicationSnippetLine(string objectId, UInt16 communicationType) : this(objectId, communicationType, string.Empty) { }
            public CommunicationSnippetLine(string objectId, UInt16 communicationType, string communicationString)
            {
                ObjectId = objectId;
                CommunicationType = communicationType;
                CommunicationString = communicationString;
                SnippetTokens = new List<CommunicationSnippetToken>();
            }

            public string ObjectId { get; set; }
            public UInt16 CommunicationType { get; set; }
            public string CommunicationString { get; set; }
            /// <summary>
            /// Holds the parsed fields rejoined with tabs, not the raw text read from the file.
            /// </summary>
            public string Line { get; set; }

            public List<CommunicationSnippetToken> SnippetTokens { get; set; }
        }

        internal class CommunicationSnippetToken
        {

            internal enum SnippetTokenDatatype
            {
                [System.ComponentModel.Description("Unknown")]
                Unknown = 0,

                [System.ComponentModel.Description("String")]
                String = 1,

                [System.ComponentModel.Description("Integer")]
                Integer = 2,

                [System.ComponentModel.Description("Float")]
                Float = 3,

                [System.ComponentModel.Description("String with an integer at the end")]
                StringWithIntegerAtTheEnd = 4
            }

            /// <summary>
            /// With no arguments the token type is String (1) and every text part is empty.
            /// </summary>
            public CommunicationSnippetToken() : this((int)SnippetTokenDatatype.String, string.Empty, string.Empty, string.Empty) { }
            public CommunicationSnippetToken(int type) : this(type, string.Empty, string.Empty, string.Empty) { }
            public CommunicationSnippetToken(int type, string comment) : this(type, comment, string.Empty, string.Empty) { }
            public CommunicationSnippetToken(int type, string comment, string additional) : this(type, comment, additional, string.Empty) { }
            public CommunicationSnippetToken(int type, string comment, string additional, string defaultValue)
            {
                _token = string.Empty;
                _type = type;
                _comment = comment;
                _additional = additional;
                _defaultValue = defaultValue;
            }
            /// <summary>
            /// If the text is not a placeholder, type stays 0 (Unknown) and comment, additional and
            /// default stay null.
            /// </summary>
            public CommunicationSnippetToken(string tokenField)
            {
                _token = tokenField;
                ParseTokenField(_token);
            }

            private string _token;
            private int _type;
            private string _comment;
            private string _additional;
            private string _defaultValue;

            public string Token
            {
                get { return _token; }
                // A blank value is only stored. A value that is not a placeholder also keeps the
                // parts parsed earlier, because ParseTokenField changes nothing in that case.
                set
                {
                    _token = value;
                    if (!string.IsNullOrWhiteSpace(_token))
                    {
                        ParseTokenField(_token);
                    }
                }
            }
            public int Type
            {
                get { return _type; }
                set { _type = value; }
            }
            public string Comment
            {
                get { return _comment; }
                set { _comment = value; }
            }
            public string Additional
            {
                get { return _additional; }
                set { _additional = value; }
            }
            public string DefaultValue
            {
                get { return _defaultValue; }
                set { _defaultValue = value; }
            }

            private void ParseTokenField(string tokenField)
            {
                if (IsTokenField(tokenField))
                {
                    // For example, "<#2#'Port'#'x'#5#>" becomes "2#'Port'#'x'#5", which splits
                    // into type 2 (Integer), comment Port, additional x and default 5.
                    tokenField = tokenField.Substring(2, tokenField.Length - 4); // remove '<#' and '#>'
                    string[] tokens = tokenField.Split(KeyDelimiterPattern.ToCharArray());
                    // The pattern allows no '#' between delimiters, so an exact placeholder always
                    // yields exactly four parts, some of which may be empty.
                    if (tokens.Length >= 4)
                    {
                        _type = ConvertString.ToInt32(tokens[0]);

                        // Single quotes are trimmed only from comment and additional. The default
                        // value is kept verbatim.
                        _comment = tokens[1].Trim(new[] { '\'' });
                        _additional = tokens[2].Trim(new[] { '\'' });
                        _defaultValue = tokens[3];
                    }
                }
            }

            /// <summary>
            /// IsMatch finds the pattern anywhere in the text, but ParseTokenField's Substring
            /// assumes the text starts with "&lt;#" and ends with "#&gt;". Callers therefore pass
            /// just the placeholder, as Parse does with each regex match.
            /// </summary>
            public static bool IsTokenField(string tokenField)
            {
                var isValid = false;
                if (!string.IsNullOrWhiteSpace(tokenField))
                {
                    isValid = Regex.IsMatch(tokenField, @"<\#[^#]*\#[^#]*\#[^#]*\#[^#]*\#>");
                }
                return isValid;
            }
        }

        #endregion

        #region Fields

        private string _filename;
        private List<CommunicationSnippetLine> _snippetLines;

        #endregion

        #region Constructors

        /// <summary>
        /// The empty filename makes Parse skip reading, so the list starts empty.
        /// </summary>
        public SnippetMappingFile() : this(string.Empty) { }  // Default constructor
        public SnippetMappingFile(string filename)
        {
            _filename = filename;
            _snippetLines = new List<CommunicationSnippetLine>();
            Parse(_filename);
        }

        #endregion

        #region Methods

        public void Parse()
        {
            Parse(_filename);
        }

        /// <summary>
        /// Used by ParseTokenField; every character of this string acts as a separator.
        /// </summary>
        const string KeyDelimiterPattern = "#";

        public void Parse(string filename)
        {
            _filename = filename;
            if (!string.IsNullOrWhiteSpace(_filename) && File.Exists(_filename))
            {
                var csv = new Csv { Delimiter = "\t", Quotes = "\"", Comment = "" };

                using (var sr = new StreamReader(_filename))
                {
                    while (!sr.EndOfStream)
                    {
                        var curLine = sr.ReadLine();
                        var curList = csv.ParseLine(curLine).ToArray();
                        // Lines with fewer than three fields, such as one holding only an id and a
                        // type, are dropped silently.
                        if (curList.Length >= 3)
                        {
                            // For the fields ["A1", "3", "x", "y"], ObjectId is "A1",
                            // CommunicationType is 3 and CommunicationString is "x\ty". Tabs that
                            // split the communication string are put back.
                            var cSnippetLine = new CommunicationSnippetLine
                            {
                                Line = string.Join("\t", curList),
                                ObjectId = curList[0],
                                CommunicationType = ConvertString.ToUInt16(curList[1], 0),
                                CommunicationString = string.Join("\t", curList, 2, curList.Length - 2)
                            };
                            if (!string.IsNullOrWhiteSpace(cSnippetLine.CommunicationString))
                            {
                                // Same pattern as IsTokenField, so each match is exactly one
                                // placeholder and parses cleanly. Tokens are kept in the order
                                // they appear.
                                var matches = Regex.Matches(cSnippetLine.CommunicationString, @"<\#[^#]*\#[^#]*\#[^#]*\#[^#]*\#>");
                                foreach (var match in matches)
                                {
                                    cSnippetLine.SnippetTokens.Add(new CommunicationSnippetToken(match.ToString()));
                                }
                            }

                            // Added to the existing list; calling Parse twice on the same file
                            // lists its lines twice.
                            _snippetLines.Add(cSnippetLine);
                        }
                    }
                }
            }
        }

        #endregion

        #region Properties

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        public List<CommunicationSnippetLine> SnippetLines
        {
            get { return _snippetLines; }
            set { _snippetLines = value; }
        }

        #endregion
    }
}
