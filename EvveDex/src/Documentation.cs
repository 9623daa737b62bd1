/*
 * Parses a compact notation for describing fields and uses it to reformat input strings.
 * ParseDocumentation splits a description into heading text and records of name*width, pattern,
 * output and default. Parser chains two steps: ParseInput cuts an input string into captured
 * tokens following a pattern, and CreateOutput fills a template whose %N references pick those
 * tokens and render them through EvalFormatItem. ParseMapping and ParseMappingItems are standalone
 * splitters for <...> lists and for comma lists with quotes. All methods are static and share no
 * state.
 */
namespace EvveDex {
  using System;
  using System.Linq;
  using System.Globalization;
  using System.Collections.Generic;

  public sealed class Documentation {

    /// <summary>
    /// One record from ParseDocumentation: the first field split at '*' into name and width, then
    /// the pattern, output template and default fields, in that order.
    /// </summary>
    public struct ParserFields {

      public string ColumnName, ColumnWidth;
      public string Pattern;
      public string Ouptut;
      public string Default;
      public override string ToString() {
        // Starts with the type name from base.ToString(); unset fields concatenate as empty text.
        return base.ToString() + "," + ColumnName + "," + ColumnWidth + "," + Pattern + "," + Ouptut + "," + Default;
      }
    }

    /// <summary>
    /// States shared by the hand-written parsers: ParseMappingItems uses None, Token, Quoted and
    /// QuotedEnd; ParseDocumentation uses None and Item; ParseInput uses None and Token;
    /// CreateOutput uses None, Token and Item.
    /// </summary>
    enum StateParserEnum {

      None,
      Token,
      Item,
      Quoted,
      QuotedEnd
    }

    /// <summary>
    /// Marks an escape in documentation text and a field reference in output templates.
    /// </summary>
    const char Escape = '%';

    /// <summary>
    /// Splits a line at commas outside a single- or double-quoted run; a quoted item keeps its
    /// quote characters. Example: a,,'b,c' gives "a", "" and "'b,c'". An empty line gives no items,
    /// and a trailing comma adds an empty last item.
    /// </summary>
    public static string[] ParseMappingItems(string line) {
      StateParserEnum state = StateParserEnum.None;
      var theItem = string.Empty;
      var theList = new List<string>();
      int start = -1;
      int offset;
      char cQuote = (char)0;

      for (int i = 0; i < line.Length; i++) {
        var c = line[i];
        if (",".IndexOf(c) >= 0) {
          switch (state) {
            case StateParserEnum.None:
              // In None the pending item is always empty, so back-to-back commas yield empty
              // entries.
              theList.Add(theItem);
              theItem = string.Empty;
              start = i + 1;
              break;

            case StateParserEnum.QuotedEnd:
            case StateParserEnum.Token:
              if (state == StateParserEnum.QuotedEnd) {
                cQuote = (char)0;
              }
              state = StateParserEnum.None;
              offset = i;
              theItem = line.Substring(start, offset - start);
              theList.Add(theItem);
              theItem = string.Empty;
              start = i + 1;
              break;
          }
        } else if (cQuote == c) {

          // Only the quote that opened the item toggles; a quote right after the closing one
          // returns to Quoted, so a doubled quote does not end the item.
          switch (state) {
            case StateParserEnum.Quoted: state = StateParserEnum.QuotedEnd; break;
            case StateParserEnum.QuotedEnd: state = StateParserEnum.Quoted; break;
          }
        } else if ("'\"".IndexOf(c) >= 0) {

          if (state == StateParserEnum.None) {
            state = StateParserEnum.Quoted;
            start = i;
            cQuote = c;
          }
        } else if (state == StateParserEnum.None) {
          state = StateParserEnum.Token;
          start = i;
        }
      }

      // Adds whatever follows the last comma, including an unclosed quoted run; start stays -1
      // only for an empty line.
      if (start >= 0) {
        offset = line.Length;
        theItem = line.Substring(start, offset - start);
        theList.Add(theItem);
      }

      return theList.ToArray();
    }

    /// <summary>
    /// Returns the text between each '&lt;' and the next '&gt;' in order. A '&lt;' inside a pair
    /// stays part of the text, so x&lt;a&gt;&lt;b&lt;c&gt; gives "a" and "b&lt;c". Scanning stops
    /// at the first '&lt;' with no later '&gt;'.
    /// </summary>
    public static string[] ParseMapping(string mapping) {
      int iPos = -1;
      var theList = new List<string>();

      while (true) {
        int iFrom = mapping.IndexOf('<', iPos + 1);
        if (iFrom < 0) break;
        iPos = mapping.IndexOf('>', iFrom + 1);
        if (iPos < 0) break;
        string item = mapping.Substring(iFrom + 1, iPos - iFrom - 1);
        theList.Add(item);
      }

      return theList.ToArray();
    }

    public static string Parser(string pattern, string output, string input) {

      var theFields = ParseInput(pattern, input);
      return CreateOutput(theFields, output);
    }

    /// <summary>
    /// Field 0 splits at '*' into name and width; fields 1 to 3 set pattern, output and default,
    /// and any other index is ignored. Only field 3 returns true, which tells ParseDocumentation
    /// that the record is complete.
    /// </summary>
    private static bool SetParserField(ref ParserFields sField, string strField, int iField) {

      bool bUpdate = false;
      string[] items;
      switch (iField) {
        case 0:
          items = strField.Split(new char[] { '*' });
          sField.ColumnName = items[0];
          if (items.Length > 1)
            sField.ColumnWidth = items[1];
          break;
        case 1: sField.Pattern = strField; break;
        case 2: sField.Ouptut = strField; break;
        case 3: sField.Default = strField; bUpdate = true; break;
      }
      return bUpdate;
    }

    /// <summary>
    /// Text before the first '&lt;' becomes text. Inside each &lt;...&gt; group, '@' separates
    /// fields and ',' separates records. Example: heading&lt;A*4@x@y@z&gt; gives text "heading" and
    /// one record with name A, width 4, pattern x, output y and default z. A group with no '@',
    /// such as &lt;A&gt;, adds no record, and text between or after groups is dropped.
    /// </summary>
    public static ParserFields[] ParseDocumentation(string parser, out string text) {

      StateParserEnum state = StateParserEnum.None;
      int iToken = 0;
      ParserFields sField = new ParserFields();
      string theToken = string.Empty;
      text = string.Empty;
      bool bHeading = true;

      var theList = new List<ParserFields>();
      for (int i = 0; i < parser.Length; i++) {
        char c = parser[i];
        switch (state) {
          case StateParserEnum.None:

            switch (c) {
              // Outside groups, %t, %T and %N keep their '%'; any other escaped character is taken
              // literally, so %< puts a '<' into the heading without opening a group.
              case Escape:
                c = parser[++i];
                if (c == 't' || c == 'T' || c == 'N')
                  theToken += '%';
                theToken += c;
                break;

              case '<':
                state = StateParserEnum.Item;
                if (bHeading)
                  text = theToken;
                bHeading = false;
                theToken = string.Empty;
                break;

              default:
                theToken += c;
                break;
            }
            break;

          case StateParserEnum. Token:
          case StateParserEnum. Item:

            switch (c) {
              case Escape:
                // Inside a group, %t and %n become tab and newline and %@ becomes a literal '@';
                // other escapes keep the '%', so references like %1 reach the record unchanged.
                c = parser[++i];
                if (c == 't')
                  theToken += '\t';
                else if (c == 'n')
                  theToken += '\n';
                else if (c == '@')
                  theToken += '@';
                else {
                  theToken += '%';
                  theToken += c;
                }
                break;

              case '@':
                // Closing the default field stores the record at once, so a following ',' or '>'
                // finds iToken at 0 and adds nothing more.
                if (SetParserField(ref sField, theToken, iToken++)) {
                  theList.Add(sField);
                  iToken = 0;
                  sField = new ParserFields();
                }
                theToken = string.Empty;
                break;

              case ',':
                // The text after the last '@' fills the next field; iToken 0 means no '@' is
                // pending, so nothing is added.
                if (iToken > 0) {
                  SetParserField(ref sField, theToken, iToken);
                  theList.Add(sField);
                }
                iToken = 0;
                sField = new ParserFields();
                theToken = string.Empty;
                break;

              case '>':
                if (iToken > 0) {
                  SetParserField(ref sField, theToken, iToken);
                  theList.Add(sField);
                }
                iToken = 0;
                theToken = string.Empty;
                sField = new ParserFields();
                state = StateParserEnum.None;
                break;

              case '?':
              default:
                theToken += c;
                break;
            }
            break;

          default:
            break;
        }
      }

      return theList.ToArray();
    }

    /// <summary>
    /// Walks the pattern against the input. '%' skips one input character and a matching literal is
    /// consumed. (n) captures n characters, and (*) captures up to the next input occurrence of the
    /// pattern character after ')'. Example: (2)-(*) on AB-CDE gives AB and CDE.
    /// </summary>
    private static List<string> ParseInput(string pattern, string input) {
      StateParserEnum state = StateParserEnum.None;

      var theList = new List<string>();
      string theToken = string.Empty;
      int iCount = -1;

      int j = 0;
      for (int i = 0; i < pattern.Length && j < input.Length; ) {

        char cPattern = pattern[i];
        switch (state) {
          case StateParserEnum.None:

            if (cPattern == '%') {
              ++j;
            } else if (cPattern == input[j]) {
              j++;
            } else if (cPattern == '(') {

              state = StateParserEnum.Token;
              // A missing ')' takes the rest of the pattern as the count.
              int k = pattern.IndexOf(')', ++i);
              if (k < 0)
                k = pattern.Length;
              string theCount = pattern.Substring(i, k - i);
              i = k;

              if (theCount.StartsWith("*")) {
                iCount = -1;
              } else {
                // Any count not starting with '*' must be decimal, or Convert.ToInt32 throws
                // FormatException.
                iCount = Convert.ToInt32(theCount);
              }
            } else {
              theToken += cPattern;
              ++j;
            }

            ++i;
            break;

          case StateParserEnum.Token:

            if (iCount >= 0) {
              // Substring throws ArgumentOutOfRangeException if fewer than iCount characters
              // remain.
              theToken += input.Substring(j, iCount);
              j += iCount;
            } else {

              // i is not advanced, so on the next pass the None branch matches the delimiter
              // itself.
              int k = input.IndexOf(cPattern, j);
              if (k < 0) k = input.Length;
              theToken += input.Substring(j, k - j);
              j = k;
            }

            theList.Add(theToken);

            state = StateParserEnum.None;
            theToken = string.Empty;
            break;
        }
      }

      // Completes a capture that ends the pattern or was pending when the input ran out; (*) takes
      // the rest of the input.
      if (state == StateParserEnum.Token) {

        if (iCount >= 0)
          theToken += input.Substring(j, iCount);
        else
          theToken += input.Substring(j);

        theList.Add(theToken);
      }

      return theList;
    }

    /// <summary>
    /// An empty value gives empty text whatever the format; an unknown specifier also gives empty
    /// text.
    /// </summary>
    static string EvalFormatItem(char cSpecifier, char cValueType, string value, string format) {

      var theResult = string.Empty;
      if (string.IsNullOrEmpty(value))
        return theResult;

      switch (cSpecifier) {
        // format is a list of key(text) pairs. The result is the text of the first pair whose key
        // occurs in value, otherwise the text of the last pair. Example: 1(On)0(Off) gives Off
        // both for 0 and for 7.
        case 'e':
          for (var j = 0; j < format.Length; ) {

            int k = format.IndexOf('(', j);
            if (k < 0)
              throw new FormatException("Invalid format for enumeration");

            var item = format.Substring(j, k-j);
            j = k+1;
            k = format.IndexOf(')', j);
            if (k < 0)
              throw new FormatException("Invalid format for enumeration text");

            theResult = format.Substring(j, k-j);
            j = k+1;
            // This break leaves the for loop, not the switch.
            if (value.Contains(item))
              break;
          }
          break;

        case 'v':
          if (string.IsNullOrEmpty(format)) {
            theResult = value;
            break;
          }

          // The type letter picks the ConvertString parser, and the result is formatted with
          // invariant culture, so the output does not depend on machine settings.
          switch (cValueType) {
            case 'b': {
                var num = ConvertString.ToInt8(value);
                theResult = num.ToString(format, NumberFormatInfo.InvariantInfo);
                break;
              }

            case 'i': {
                var num = ConvertString.ToInt32(value);
                theResult = num.ToString(format, NumberFormatInfo.InvariantInfo);
                break;
              }

            case 's': {
                var num = ConvertString.ToInt16(value);
                theResult = num.ToString(format, NumberFormatInfo.InvariantInfo);
                break;
              }

            case 'l': {
                var num = ConvertString.ToInt64(value);
                theResult = num.ToString(format, NumberFormatInfo.InvariantInfo);
                break;
              }

            case 'f': {
                var num = ConvertString.ToSingle(value);
                theResult = num.ToString(format, NumberFormatInfo.InvariantInfo);
                break;
              }

            case 'd': {
                var num = ConvertString.ToDouble(value);
                theResult = num.ToString(format, NumberFormatInfo.InvariantInfo);
                break;
              }

            case 't': {
                theResult = value;
                break;
              }

            default:
              throw new FormatException(string.Format("Invalid value type={0}", cValueType));
          }
          break;

        case 'm':
          // Multi-String

          for (var j = 0; j < format.Length; ) {

            int k = format.IndexOf('(', j);
            if (k < 0)
              throw new FormatException("Invalid format for multi string");

            var item = format.Substring(j, k-j);
            j = k+1;
            
            k = format.IndexOf(')', j);
            if (k < 0)
              throw new FormatException("Invalid format for multi string text");

            var text = format.Substring(j, k-j);
            j = k+1;
            // Unlike 'e', every pair whose key occurs is appended: A(alpha )B(beta) on AB gives
            // "alpha beta".
            if (value.Contains(item)) {
              theResult += text;
            }
          }
          break;
      }
      return theResult;
    }

    /// <summary>
    /// Copies output literally except for references of the form %N, then e, m or v plus a type
    /// letter, then an optional [format]. N is 1-based into fields, and an index past the end gives
    /// an empty value. Example: %1e[1(On)0(Off)]! with fields ["1"] gives On!.
    /// </summary>
    static string CreateOutput(IList<string> fields, string output) {

      var theResult = string.Empty;
      StateParserEnum state = StateParserEnum.None;
      string format = string.Empty;
      char cSpecifier = (char)0;
      char cValueType = (char)0;

      for (int i = 0; i < output.Length; ) {

        char c = output[i];
        switch (state) {
          case StateParserEnum.None:
            if (c == Escape) {
              string s = string.Empty;
              i++;
              while (i < output.Length && Char.IsDigit(output[i]))
                s += output[i++];
              // A '%' with no digits makes Convert.ToInt32 throw FormatException.
              int iIndex = Convert.ToInt32(s) - 1;

              // format holds the selected field value, not a format string; it is passed to
              // EvalFormatItem as its value.
              format = (iIndex < fields.Count) ? fields[iIndex] : string.Empty;
              state = StateParserEnum.Token;
            } else {
              theResult += c;
              i++;
            }
            break;

          case StateParserEnum.Token:
            switch (c) {
              case 'e':
              case 'm':
              case 'v':
                cSpecifier = c;
                state = StateParserEnum.Item;
                // For 'v' the next character is the value type and is consumed here; the ++i below
                // then moves past it.
                cValueType = (c == 'v') ? cValueType = output[++i] : (char)0;
                break;
              default:
                throw new FormatException(string.Format("Invalid specifier ({0}) in parser", c));
            }
            ++i;
            break;

          case StateParserEnum.Item:

            string theFormat = string.Empty;
            // Without '[', i is not advanced, so the current character is reprocessed as literal
            // text in None.
            if (c == '[') {
              int k = output.IndexOf(']', ++i);
              if (k < 0)
                k = output.Length;
              theFormat = output.Substring(i, k-i);
              i = k+1;
            }
            string value = EvalFormatItem(cSpecifier, cValueType, format, theFormat);
            theResult += value;

            state = StateParserEnum.None;
            format = string.Empty;
            break;
        }
      }

      // Process last item if needed
      switch (state) {
        // A template that ends right after %N appends the raw field value. One that ends after the
        // specifier evaluates with an empty format, which gives the raw value for v and empty text
        // for e and m.
        case StateParserEnum.Token:
          theResult += format;
          break;
        case StateParserEnum.Item:
          string value = EvalFormatItem(cSpecifier, cValueType, format, string.Empty);
          theResult += value;
          break;
      }

      return theResult;
    }

  }



}
