/*
 * Splits one delimited text line into items and joins items back into such a line, using settable
 * sets of comment, quote, delimiter and space characters. ParseLine walks the line once with a
 * small state machine. It cuts each item out of the line by its start position and a count of end
 * characters to drop, then merges doubled quotes. BuildLine writes with the first delimiter and
 * first quote of those sets, and quotes only items that ParseLine would otherwise split or
 * unquote. Both methods read the same settings, so a line should be parsed with the sets it was
 * built with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvveDex
{
    public sealed class Csv
    {
        /// <summary>
        /// Of these three, only CsvSepChar is used here, to head the constructor's delimiter set.
        /// </summary>
        public const char CsvComment = '#';
        public const char CsvSepChar = '\t';
        public const char CsvQuoteChar = '\"';

        /// <summary>
        /// These are initial capacities only: the list and builder grow past them, so they limit
        /// neither item count nor line length.
        /// </summary>
        const int BufferMax = 128;
        const int LineLen = 6000;

        #region State

        /// <summary>
        /// None is between items, Plain is inside an unquoted item, and Quoted is inside a quoted
        /// one. QuotedEnd follows a quote matching the opener; a second matching quote returns to
        /// Quoted, so a doubled quote stays in the item.
        /// </summary>
        enum State
        {
            None,
            Plain,
            Quoted,
            QuotedEnd
        };

        #endregion

        /// <summary>
        /// By default '#' starts a comment, a double or single quote opens a quoted item, and tab,
        /// comma, semicolon or bar ends an item. No character counts as space, so nothing is
        /// trimmed.
        /// </summary>
        public Csv()
        {
            Comment = "#";
            Quotes = "\"\'";
            Delimiter = CsvSepChar + ",;|";
            Space = "";
        }

        #region Properties

        string _Comment;
        /// <summary>
        /// Each setting is a set of characters tested with Contains. The getters are private, so
        /// callers can set them but only this class reads them.
        /// </summary>
        public string Comment
        {
            private get { return _Comment; }
            set { _Comment = value; }
        }
        string _Quotes;
        public string Quotes
        {
            private get { return _Quotes; }
            set { _Quotes = value; }
        }
        string _Delimiter;
        public string Delimiter
        {
            private get { return _Delimiter; }
            set { _Delimiter = value; }
        }
        /// <summary>
        /// Space characters are skipped before an item and dropped from the end of an unquoted
        /// item; between other characters they stay.
        /// </summary>
        public string Space { private get; set; }

        #endregion

  
        /// <summary>
        /// Parses a CSV file line and returns found items
        /// </summary>
        public List<string> ParseLine(string line)
        {
            // Items are not built character by character; sb is never appended to. It only
            // supplies the empty item between adjacent delimiters, and each other item is a
            // Substring of the line.
            List<String> lines = new List<String>(BufferMax);
            State state = State.None;
            // Counts characters to cut from an item's end: trailing Space characters in Plain,
            // plus one for a closing quote.
            int extra = 0; // extra delimiters
            // quoteChar stays '\0' outside a quoted item, so the doubled-quote Replace leaves a
            // plain item as it is.
            char quoteChar = '\0';
            // A linePos of -1 means no item has started. An empty line, or one whose first
            // non-space character is a comment, returns an empty list.
            int linePos = -1;
            StringBuilder sb = new StringBuilder(100);
            int pos = 0;
            bool parse = true;

            for (; pos < line.Length && parse != false; ++pos)
            {
                char c = line[pos];
                // With Space set to " ", "a b ," gives extra 1 at the comma, so the item is
                // Substring(0, 4 - 1 - 0), "a b".
                if (Space.Contains(c))
                {
                    if (state == State.Plain)
                    {
                        ++extra;
                    }
                    continue;
                }

                // A comment character inside Quoted stays in the item. In None it ends parsing
                // without adding an item, so "a,#x" gives only "a".
                if (Comment.Contains(c))
                {
                    switch (state)
                    {
                        case State.None:
                            parse = false;
                            continue;
                        case State.Plain:
                        case State.QuotedEnd:
                            if (state == State.QuotedEnd)
                            {
                                ++extra;
                            }
                            parse = false;
                            state = State.None;
                            string d = line.Substring(linePos, pos - extra - linePos)
                                .Replace(new string(quoteChar, 2), quoteChar.ToString());
                            lines.Add(d);
                            sb.Clear();
                            continue;
                    }
                    continue;
                }

                // A delimiter inside Quoted falls through and stays in the item.
                if (Delimiter.Contains(c))
                {
                    switch (state)
                    {
                        case State.None:
                            // For "a,,b" the second comma adds an empty item, giving a, an empty
                            // item and b.
                            lines.Add(sb.ToString());
                            sb.Clear();
                            linePos = pos + 1;
                            continue;
                        case State.Plain:
                        case State.QuotedEnd:
                            if (state == State.QuotedEnd)
                            {
                                ++extra;
                            }
                            state = State.None;
                            // For "x",y the quoted item starts after the opening quote and extra=1
                            // removes the closing quote, giving x. A doubled quote inside is read
                            // as one quote, as BuildLine writes it.
                            string item = line.Substring(linePos, pos - extra - linePos)
                                .Replace(new string(quoteChar, 2), quoteChar.ToString());
                            lines.Add(item);
                            sb.Clear();
                            linePos = pos + 1;
                            // Resetting extra and quoteChar starts the next item clean.
                            extra = 0;
                            quoteChar = '\0';
                            break;
                    }
                    continue;
                }

                // Inside a quoted item, "" goes Quoted, QuotedEnd, Quoted, so it stays in the item
                // until the Replace merges it.
                if (quoteChar == c)
                {
                    switch (state)
                    {
                        case State.Quoted:
                            state = State.QuotedEnd;
                            continue;
                        case State.QuotedEnd:
                            state = State.Quoted;
                            continue;
                    }
                    continue;
                }

                // A quote opens a quoted item only as an item's first non-space character; a"b is
                // kept as a"b.
                if (Quotes.Contains(c))
                {
                    if (state == State.None)
                    {
                        state = State.Quoted;
                        linePos = pos + 1;
                        quoteChar = c;
                    }
                    continue;
                }

                if (state == State.None)
                {
                    state = State.Plain;
                    linePos = pos;
                }
                // Any ordinary character resets extra, so only the last run of Space characters is
                // dropped.
                extra = 0;
            }

            // After "a," linePos is 2 and pos is 2, giving a final empty item. An unclosed "ab
            // yields ab.
            if (parse && linePos >= 0)
            {
                if (state == State.QuotedEnd)
                {
                    ++extra;
                }
                string a = line.Substring(linePos, pos - extra - linePos)
                    .Replace(new string(quoteChar, 2), quoteChar.ToString());
                lines.Add(a);
            }
            return lines;
        }

        /// <summary>
        /// Throws ArgumentException if either Delimiter or Quotes is empty. With the defaults, the
        /// items a,b and c become "a,b", a tab, then c; ParseLine reads that line back as a,b and
        /// c.
        /// </summary>
        public string BuildLine(IEnumerable<string> items)
        {
            StringBuilder sb = new StringBuilder(LineLen);

            if (Delimiter.Length == 0)
            {
                throw new ArgumentException("BuildLine: no delimiter character");
            }
            char delimit = Delimiter[0];

            if (Quotes.Length == 0)
            {
                throw new ArgumentException("BuildLine: no quotation character");
            }
            char quote = Quotes[0];

            bool first = true;
            foreach (string item in items)
            {
                // The delimiter is written before every item but the first; no items give an empty
                // string.
                if (!first) { sb.Append(delimit); }
                first = false;

                // Items that ParseLine would split, cut or unquote are quoted: those holding a
                // delimiter or comment character, or starting with a quote. Each embedded quote
                // is doubled. Other items, also those with a quote further on, stay unchanged.
                if (item.Any(c => Delimiter.Contains(c) || Comment.Contains(c)) || Quotes.Contains(item.FirstOrDefault()))
                {
                    sb.Append(quote);
                    foreach (char c in item)
                    {
                        // An item "x is written as """x", which ParseLine reads back as "x.
                        if (c == quote) { sb.Append(quote); }
                        sb.Append(c);
                    }
                    sb.Append(quote);
                    continue;
                }
                sb.Append(item);
            }

            return sb.ToString();
        }
    }
}
