#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

#endregion

namespace EvveDex
{
    /// <title>GlobalText</title>
    /// <id>44_1</id>
    /// <summary>
    /// Diese Klase implementiert die Schnittstelle für die Globaltext.txt Datei.
    /// </summary>
    public sealed class GlobalText : IDisposable
    {
        internal static readonly string[] StartColumns = { "Key", "Comment" };
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Der Schlüssel des ersten Eintrages der Liste. 
        /// </summary>
        public const string TextHeaderKey = "++HEADERKEY++";
        /// <summary>
        /// Das Pattern, das den Anfang eines Globaltext-Schlüssels besitzt: <c>&lt;%</c>
        /// </summary>
        public const string KeyStartPattern = "<%";
        /// <summary>
        /// Das Pattern, das das Ende eines Globaltext-Schlüssels besitzt: <c>%&gt;</c>
        /// </summary>
        public const string KeyEndPattern = "%>";
        /// <summary>
        /// Das Schlüsselformat der Globaltext-Einträge.
        /// </summary>
        public const string KeyFormat = "{0}{1:D4}";
        /// <summary>
        /// Der Anfangsindex der erläuternden und der Sprachspalten (2).
        /// </summary>
        public const int StartLanguage = 2;

        #region property changed event args

        public class GloblTextKeyEventArgs : EventArgs
        {
            public string Key;

            public GloblTextKeyEventArgs(string k)
            {
                Key = k;
            }
        }

        #endregion

        #region IDisposable members
        /// <summary>
        /// Dispose
        /// </summary>
        /// <id>44_1_1</id>
        /// <summary>
        /// Gibt alle referenzierten Ressoucen wieder frei.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region properties

        #region Modified property

        /// <summary>
        /// Gets or sets the modified.
        /// </summary>
        /// <value>The modified.</value>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public bool Modified { get; set; }

        #endregion

        #region TextFiles property

        /// <title>GlobalText.TextFiles</title>
        /// <id>GT_TEXTFILE</id>
        /// <summary>Der Pfad der Globaltext-Datei</summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] TextFiles { get; set; }

        #endregion

        #region LanguageDescriptions property

        [Category(PropertyCategory)]
        [Browsable(false)]
        public string[] LanguageDescriptions { internal get; set; }
        #endregion

        #region Content property

        /// <title>GlobalText.Content</title>
        /// <id>GT_CONTENT</id>
        /// <summary>Alle Einträge der Globltext-Liste</summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public Dictionary<string, string[]> Content { get; set; }
        #endregion

        #region MappingGlobal property

        /// <title>GlobalText.MappingGlobal</title>
        /// <id>GT_MAPPINGGL</id>
        /// <summary>Die Abbildung von Engineeringspache auf Globalsprache</summary>
        public IDictionary<int, int> MappingGlobal { get; private set; }
        #endregion

        #region MappingLanguages property

        /// <title>GlobalText.MappingLanguages</title>
        /// <id>GT_MAPPINGLNG</id>
        /// <summary>Die Abbildung von Sprache auf Engineeringsprache</summary>
        public IDictionary<int, int> MappingLanguages { get; private set; }
        #endregion

        #region Languages property

        /// <title>GlobalText.Languages</title>
        /// <id>GT_LANGUAGES</id>
        /// <summary>Die Sprachbezeichnungen der unterstützten Sprachen</summary>
        public string[] Languages { get; private set; }
        #endregion

        #endregion

        #region public functions

        #region GetEngineeringLanguage function

        /// <title>GlobalText.GetEngineeringLanguage</title>
        /// <id>GT_GETENGLNG</id>
        /// <param name="lang">Eine gültige Sprache</param>
        /// <returns>
        /// Der Index der Sprache in der Projekt-Sprachen-Tabelle. 
        /// </returns>
        /// <summary>Gibt die Engineering-Sprache zur Sprache wieder</summary>
        public int GetEngineeringLanguage(int lang)
        {
            // ret keeps -1 when MappingLanguages is null, because TryGetValue is never called.
            var ret = -1;
            if (!ReferenceEquals(MappingLanguages, null) && !MappingLanguages.TryGetValue(lang, out ret))
                ret = -1;
            return ret;
        }
        #endregion

        #region GetGlobalLanguage function

        /// <title>GlobalText.GetGlobalLanguage</title>
        /// <id>GT_GETGLLNG</id>
        /// <param name="langeng">Ein gültiger Index in die Projekt-Sprachen-Tabelle</param>
        /// <returns>
        /// Die Sprache des Textes <c>-1</c> wenn die Sprache nicht gefunden wurde.
        /// </returns>
        /// <summary>Gibt die Sprache zur Engineering wieder</summary>
        public int GetGlobalLanguage(int langeng)
        {
            var ret = -1;
            if (!ReferenceEquals(MappingGlobal, null) && !MappingGlobal.TryGetValue(langeng, out ret))
                ret = -1;
            return ret;
        }
        #endregion

        #region EvalLangGlobal function

        /// <title>GlobalText.EvalLangGlobal</title>
        /// <id>GT_LangGlobal</id>
        /// <summary>Errechnet die Abbildungen von der Engineeringsprache zur Sprache und umgekehrt</summary>
        public void EvalLangGlobal()
        {
            // The mappings are left as they are when descriptions or content are missing, so
            // earlier mappings may still be in effect.
            if (ReferenceEquals(LanguageDescriptions, null) || ReferenceEquals(Content, null) || Content.Count == 0)
                return;
            string[] header;
            if (!Content.TryGetValue(TextHeaderKey, out header))
                return;

            string[] language;
            Dictionary<int, int> dictGlobal, dictLanguage;

            EvalLangGlobal(LanguageDescriptions, header, out language, out dictGlobal, out dictLanguage);
            Languages = language;
            MappingGlobal = dictGlobal;
            MappingLanguages = dictLanguage;
        }

        private static void EvalLangGlobal(string[] descriptions, string[] header, out string[] languages, out Dictionary<int, int> dictLangGlobal, out Dictionary<int, int> dictLang)

        {
            // Each description has the form "engIndex|name[|globalIndex[|available]]"; a line with
            // fewer than two parts is skipped.
            var length = descriptions.Length;
            var lang = new List<string>(length);
            dictLangGlobal = new Dictionary<int, int>(length);
            dictLang = new Dictionary<int, int>(length);
            var index = 0;
            foreach (var s in descriptions)
            {
                var line = s.Split('|');
                if (line.Length >= 2)
                {
                    var iEng = ConvertString.ToInt32(line[0]);
                    if (iEng >= 0)
                    {
                        var iGlb = -1;
                        // An explicit third part wins; otherwise the language is found by name
                        // (ignoring case) among the header's language columns. Example: header
                        // Key, Comment, de, en and name "EN" gives iGlb 1.
                        if (line.Length >= 3)
                            iGlb = ConvertString.ToInt32(line[2]);
                        else if (!ReferenceEquals(header, null))
                        {
                            var needed = line[1];
                            for (var i = StartLanguage; i < header.Length; i++)
                                if (string.Equals(needed, header[i], StringComparison.OrdinalIgnoreCase))
                                {
                                    iGlb = i - StartLanguage;
                                    break;
                                }
                        }
                        if (iGlb >= 0)
                            dictLangGlobal.Add(iEng, iGlb);

                        // Only available languages get a consecutive index, so dictLang keys are
                        // dense, starting at 0, while the iEng values may have gaps.
                        var bAvaliabel = line.Length < 4 || ConvertString.ToInt32(line[3]) > 0;
                        if (bAvaliabel)
                        {
                            dictLang.Add(index, iEng);
                            index++;
                        }
                    }
                    // This runs even when iEng is negative, so Languages can list entries that
                    // have no mapping.
                    if (Mapping.IsUserLang(iEng))
                        lang.Add(line[1]);
                }
            }
            languages = lang.ToArray();
        }
        #endregion 

        #region ReplaceText function

        /// <title>GlobalText.ReplaceText</title>
        /// <id>GT_ReplaceInTxt</id>
        /// <summary>Erstzt in einem Text vorkommende Schlüssel durch den Text</summary> 
        public string ReplaceText(string text, int global)
        {
            return ReplaceText(text, global, Content);
        }
        #endregion

        #region GetContent function

        /// <title>GlobalText.GetContent</title>
        /// <id>GT_GETCONT</id>
        /// <param name="key">Der Schlüssel des Textes</param>
        /// <returns>
        /// Alle Texte unter diesem Schlüssel.
        /// </returns>
        /// <summary>
        /// Die Funktion liefert alle Texte unter diesem Schlüssel.
        /// </summary>
        public string[] GetContent(string key)
        {
            string[] ret;
            Content.TryGetValue(key, out ret);
            return ret;
        }
        #endregion

        #region GetItemText function

        /// <title>GlobalText.GetItemText</title>
        /// <id>GT_GetItemText</id>
        /// <param name="key">Der Schlüssel der Zeile, der Text des Eintrges wird angefordert</param>
        /// <param name="global">Die Sprache des Textes</param>
        /// <returns>Der Textes des Eintrages unter Schlüssel <c>key</c> in der Sprache <c>global</c></returns>
        /// <summary>Gibt den Text des Eintrages unter dem Schlüssel in der gewünschten Sprache wieder</summary>
        internal string GetItemText(string key, int global)
        {
            string[] line;
            // Falls back to the key itself, not an empty string, so missing texts stay visible.
            if (ReferenceEquals(Content, null) || Content.Count == 0 || global < 0 || !Content.TryGetValue(key, out line))
                return key;
            var index = global + StartLanguage;
            if (index < 0 || index >= line.Length)
                return key;
            return line[index];
        }
        #endregion

        #region GetComment function

        /// <title>GlobalText.GetComment</title>
        /// <id>GT_GetItemComment</id>
        /// <param name="key">Der Schlüssel der Zeile, der Kommentar des Eintrges wird angefordert</param> 
        /// <summary>Gibt den Kommentar des Eintrages unter dem Schlüssel wieder</summary> 
        public string GetComment(string key)
        {
            // A missing comment is shown as the key in placeholder form.
            if (ReferenceEquals(Content, null) || Content.Count == 0)
                return CreateGlobalKey(key);
            string[] line;
            if (Content.TryGetValue(key, out line) && line.Length > 1)
                return line[1];
            return CreateGlobalKey(key);
        }
        #endregion

        #region SetContent function

        /// <title>GlobalText.SetContent</title>
        /// <id>GT_SETCONT</id>
        /// <param name="key">Der Schlüssel des Textes</param>
        /// <param name="line">Alle Texte unter diesem Schlüssel</param>
        /// <summary>
        /// Die Funktion fügt ein Text-Eintrag in das Dokument ein
        /// </summary>
        public void SetContent(string key, string[] line)
        {
            // Remove before Add makes this an upsert; Add alone would throw for a key that already
            // exists.
            Content.Remove(key);
            Content.Add(key, line);
        }
        #endregion

        #region HasKey function

        /// <title>GlobalText.HasKey</title>
        /// <id>GT_HASKEY</id>
        /// <param name="key">Der Schlüssel des Textes</param>
        /// <returns>
        /// <c>True</c> wenn ein Eintrag unter diesem Schlüssel existiert.
        /// </returns>
        /// <summary>
        /// Die Funktion prüft ob der Schlüssel im Dokument existiert.
        /// </summary>
        public bool HasKey(string key)
        {
            // Blank keys are rejected before the lookup, so HasKey never throws for a null key.
            return !string.IsNullOrWhiteSpace(key) && Content.ContainsKey(key);
        }
        #endregion

        #region FindText function

        /// <title>GlobalText.FindText</title>
        /// <id>GT_FINDTXT</id>
        /// <param name="key">Der Schlüssel des Textes</param>
        /// <param name="language">Eine gültige Spracheindex</param>
        /// <returns>
        /// Der Text des Eintrages in der Sprache.
        /// </returns>
        /// <summary>
        /// Die Funktion sucht das Textelement.
        /// </summary>
        public string FindText(string key, int language)
        {
            var ret = string.Empty;
            if (string.IsNullOrEmpty(key))
                return ret;
            string[] text;
            var index = language + StartLanguage;
            // A negative language maps to index 1 or 0, so FindText(key, -1) returns the comment.
            if (Content.TryGetValue(key, out text) && index >= 0 && index < text.Length)
                ret = text[index];
            return ret;
        }
        #endregion

        #region NewKey function

        /// <title>GlobalText.NewKey</title>
        /// <id>GT_NWKEY</id>
        /// <param name="key">Der Schlüssel des Textes</param>
        /// <returns>
        /// Ein neuen eindeutigen Schlüssel.
        /// </returns>
        /// <summary>
        /// Die Funktion bestimmt einen neuen eindeutigen Schlüssel.
        /// </summary>
        public string NewKey(string key)
        {
            int i = 0;
            var newKey = key;
            while (true)
            {
                if (!Content.ContainsKey(newKey))
                    return newKey;
                // Suffixes count up from 1 with four digits: for "Btn" the candidates are "Btn",
                // "Btn0001", "Btn0002". The loop stops only when a free key is found.
                newKey = string.Format(KeyFormat, key, ++i);
            }
        }
        #endregion

        #region GetKeysFromText function

        /// <title>GlobalText.GetKeysFromText</title>
        /// <id>GT_GetKeysFromText</id>
        /// <param name="text">Ein Eingabetext</param>
        /// <returns>
        /// Die Liste der vorhanden globaltext-Schlüssel.
        /// </returns>
        /// <summary>
        /// Gibt die Liste der Globaltext-Schlüssel wieder.
        /// </summary>
        public static List<string> GetKeysFromText(string text)
        {
            var ret = new List<string>();
            if (string.IsNullOrEmpty(text))
                return ret;
            var pos = 0;
            while (true)
            {
                // Searching resumes after each closing pattern, so nested or overlapping
                // placeholders are not detected.
                pos = text.IndexOf(KeyStartPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                if (pos < 0)
                    break;
                pos += KeyStartPattern.Length;
                var end = text.IndexOf(KeyEndPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                // A start pattern with no matching end stops the scan; the text after it is
                // ignored.
                if (end < 0)
                    break;
                var key = text.Substring(pos, end - pos);
                ret.Add(key);
                pos = end + KeyEndPattern.Length;
            }
            return ret;
        }
        #endregion

        #region HasAllKeys function

        /// <title>GlobalText.HasAllKeys</title>
        /// <id>GT_HasAllKeys</id>
        /// <param name="text">Ein Eingabetext</param>
        /// <param name="ret">Das Ergebnis, wenn der Text keine Schlüssel enthält.</param>
        /// <returns>
        /// • <c>true</c> Wenn alle Schlüssel im Text im Dokument existieren.<br></br>
        /// • <c>false</c> sonst.
        /// </returns>
        /// <summary>
        /// Die Funktion prüft ob alle Schlüssel im Dokument existieren.
        /// </summary>
        public bool HasAllKeys(string text, bool ret = true)
        {
            var list = GetKeysFromText(text);
            // An empty key list keeps the caller's default, so a text without placeholders counts
            // as true by default.
            if (!ReferenceEquals(list, null) && list.Count > 0)
                ret = list.All(HasKey);
            return ret;
        }
        #endregion

        #region EvalMappingLength

        /// <title>GlobalText.EvalMappingLength</title>
        /// <id>GT_MappingLength</id>
        /// <param name="text">Ein Text</param>
        /// <returns>
        /// Die errechnet Länge des Textes.
        /// </returns>
        /// <summary>
        /// Gibt die Länge des Textes <c>text</c> unter Berücksichtigung der Abbildungstabellen errechnet. 
        /// </summary>
        public static int EvalMappingLength(string text)
        {
            var len = 0;
            if (string.IsNullOrEmpty(text))
                return len;

            int pos = 0;
            while (true)
            {
                int start = text.IndexOf(KeyStartPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                // Plain text after the last placeholder, or a text without one, is counted in full.
                if (start < 0)
                {
                    len += text.Length - pos;
                    break;
                }
                // Plain text between placeholders is counted in full.
                len += start - pos;
                start += KeyStartPattern.Length;
                var end = text.IndexOf(KeyEndPattern, start, StringComparison.InvariantCultureIgnoreCase);
                if (end < 0)
                    break;
                end += KeyEndPattern.Length;
                pos = end;
                // Each placeholder counts as 5 characters, whatever its length. Example:
                // "ab<%X%>c" gives 2 + 5 + 1 = 8.
                len += 5;
            }
            return len;
        }
        #endregion

        #region RemoveKeysFromText function

        /// <title>GlobalText.RemoveKeysFromText</title>
        /// <id>GT_RemoveGlobalKeys</id>
        /// <param name="text">Ein Eingabetext</param>
        /// <returns>
        /// Der Text mit entfernten Schlüsselkennungen.
        /// </returns>
        /// <summary>
        /// Die Funktion entfernt die Schlüsselkennungen aus dem Text.
        /// </summary>
        public static string RemoveKeysFromText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var pos = 0;
            while (true)
            {
                var start = text.IndexOf(KeyStartPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                if (start < 0)
                    break;
                // pos stays on the removed placeholder's start, so text that moves up into that
                // place is searched again.
                pos = start;
                start += KeyStartPattern.Length;
                var end = text.IndexOf(KeyEndPattern, start, StringComparison.InvariantCultureIgnoreCase);
                if (end < 0)
                    break;
                end += KeyEndPattern.Length;
                text = text.Substring(0, pos) + text.Substring(end);
            }
            return text;
        }
        #endregion

        #region ReplaceKeyInText function

        /// <title>GlobalText.ReplaceKeyInText</title>
        /// <id>GT_ReplaceGlobalKeys</id>
        /// <param name="text">Ein Eingabetext</param>
        /// <param name="keyold">Der Schlüsser der ersetzt werden soll</param>
        /// <param name="keynew">Der Schlüsser der ersetztn soll</param>
        /// <returns>
        /// • <c>string.Empty</c> wenn es keine Ersetzungen gab.<br></br>
        /// • Der Text mit ersetzen Schlüsselkennungen. 
        /// </returns>
        /// <summary>
        /// Die Funktion ersetzt die Schlüsselkennungen im Text.
        /// </summary>
        public static string ReplaceKeyInText(string text, string keyold, string keynew)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(keyold) || string.IsNullOrEmpty(keynew))
                return string.Empty;
            var bChanged = false;
            var pos = 0;
            while (true)
            {
                pos = text.IndexOf(KeyStartPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                if (pos < 0)
                    break;
                pos += KeyStartPattern.Length;
                var end = text.IndexOf(KeyEndPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                if (end < 0)
                    break;
                var length = end - pos;
                var key = text.Substring(pos, length);
                if (string.Equals(key, keyold, StringComparison.InvariantCultureIgnoreCase))
                {
                    text = text.Substring(0, pos) + keynew + text.Substring(end);
                    // pos steps over the new key; adding the end pattern length below moves it
                    // past the closing pattern.
                    pos += keynew.Length;
                    bChanged = true;
                }
                else
                    pos = end;
                pos += KeyEndPattern.Length;
            }
            // An unchanged text returns empty, not the input, so callers can tell when nothing was
            // replaced.
            if (!bChanged)
                return string.Empty;
            return text;
        }
        #endregion

        #region EvalKeyFromText function

        /// <title>GlobalText.EvalKeyFromText</title>
        /// <id>GT_EVALKEY</id>
        /// <param name="pos">Die Position im Text</param>
        /// <param name="text">Ein Text</param>
        /// <returns>
        /// Der Schlüssel an der Position.
        /// </returns>
        /// <summary>Gibt den Schlüssel von einer Position im Text wieder</summary>
        public static string EvalKeyFromText(int pos, string text)
        {
            var key = string.Empty;
            // text must not be null; it is read before any null check.
            if (pos < 0 || pos >= text.Length)
                return key;
            var head = text.Substring(0, pos);
            var start = head.LastIndexOf(KeyStartPattern, StringComparison.InvariantCultureIgnoreCase);
            if (start < 0)
                return key;
            start += KeyStartPattern.Length;
            var tail = text.Substring(pos);

            // The end pattern is searched from the cursor onward; an end pattern between the start
            // and the cursor means the cursor is outside a placeholder.
            var len = tail.IndexOf(KeyEndPattern, StringComparison.InvariantCultureIgnoreCase);
            if (len < 0)
            {
                len = head.IndexOf(KeyEndPattern, start, StringComparison.InvariantCultureIgnoreCase);
                if (len < 0)
                    key = text.Substring(start);
            }
            else if (head.IndexOf(KeyEndPattern, start, StringComparison.InvariantCultureIgnoreCase) < 0)
                key = text.Substring(start, len + pos - start);
            return key;
        }
        #endregion


        #region SetKeyIntoText function

        /// <title>GlobalText.SetKeyIntoText</title>
        /// <id>GT_SetKeyIntoText</id>
        /// <param name="pos">Die Position im Text</param>
        /// <param name="text">Ein Text</param>
        /// <param name="key">Ein Schlüssel</param>
        /// <summary>Trägt den Schlüssel an der bestimmten Position im Text ein.</summary>
        public static string SetKeyIntoText(int pos, string text, string key)
        {
            // An empty return marks invalid input; text must not be null.
            if (string.IsNullOrWhiteSpace(key) || pos < 0 || pos >= text.Length)
                return string.Empty;
            string tail = string.Empty, head = string.Empty;
            string head1 = text.Substring(0, pos);
            var start = head1.LastIndexOf(KeyStartPattern, StringComparison.InvariantCultureIgnoreCase);
            if (start >= 0)
            {
                head = text.Substring(0, start);
                // An end pattern between the start pattern and pos leaves the cursor outside a
                // placeholder; then tail stays empty and the text after pos is dropped.
                var end = head1.IndexOf(KeyEndPattern, start, StringComparison.InvariantCultureIgnoreCase);
                if (end < 0)
                {
                    var tail1 = text.Substring(pos);
                    end = tail1.IndexOf(KeyEndPattern, StringComparison.InvariantCultureIgnoreCase);
                    if (end >= 0)
                    {
                        end += KeyEndPattern.Length;
                        tail = tail1.Substring(end);
                    }
                }
            }
            var glo = CreateGlobalKey(key);
            // Without a start pattern before pos, head is empty and the result is only the new
            // placeholder.
            return head + glo + tail;
        }
        #endregion

        #region CreateGlobalKey function

        /// <title>GlobalText.CreateGlobalKey</title>
        /// <id>GT_CreateGlobalKey</id>
        /// <param name="text">Text-Text</param>
        /// <returns>
        /// Der Schlüssel <c>&lt;%text%&gt;</c>
        /// </returns>
        /// <summary>Erzeugt aus einem Text einen Globaltext-Schlüssel der Form <c>&lt;%text%&gt;</c></summary>
        public static string CreateGlobalKey(string text)
        {
            return KeyStartPattern + text + KeyEndPattern;
        }
        #endregion

        #region GetItemText function

        /// <title>GlobalText.GetItemText</title>
        /// <id>GT_GETITMTXT</id>
        /// <param name="line">Eine Eintragszeile als Text-Liste</param>
        /// <param name="global">Die Sprache des Textes</param>
        /// <returns>Der Textes des Eintrages in der Sprache <c>global</c></returns>
        /// <summary>Gibt den Text des Eintrages in der gewünschten Sprache wieder</summary>
        public static string GetItemText(string[] line, int global)
        {
            // global -1 addresses the comment column; smaller values or columns past the end give
            // an empty string.
            var index = global + StartLanguage;
            if (index < 0 || index >= line.Length)
                return string.Empty;
            return line[index];
        }
        #endregion

        #region GetItemText function

        /// <title>GlobalText.GetItemText</title>
        /// <id>GT_GETITMTXT_D</id>
        /// <param name="key">Der Schlüssel der Zeile</param>
        /// <param name="global">Die Sprache des Textes</param>
        /// <param name="dict">Das Dictionary zum Nachlesen</param>
        /// <returns>Der Textes des Eintrages unter Schlüssel <c>key</c> in der Sprache <c>global</c></returns>
        /// <summary>Gibt den Text des Eintrages unter dem Schlüssel in der gewünschten Sprache wieder</summary>
        public static string GetItemText(string key, int global, Dictionary<string, string[]> dict)
        {
            // The non-strict form takes a bare key, and also the inner key of "<%key%>".
            key = GetGlobalKey(key, false);
            string[] line;
            if (!dict.TryGetValue(key, out line))
                return string.Empty;
            return GetItemText(line, global);
        }
        #endregion

        #region ReplaceText function

        /// <title>GlobalText.ReplaceText</title>
        /// <id>GT_RepInTxtD</id>
        /// <param name="text">input text</param>
        /// <param name="global">language</param>
        /// <param name="dict">The language dictionary</param>
        /// <summary>Ersetzt in einem Text alle Schlüssel durch Text</summary>
        public static string ReplaceText(string text, int global, Dictionary<string, string[]> dict)
        {
            if (string.IsNullOrEmpty(text) || global < 0 || ReferenceEquals(dict, null) || dict.Count == 0)
                return text;
            var pos = 0;
            while (true)
            {
                var start = text.IndexOf(KeyStartPattern, pos, StringComparison.InvariantCultureIgnoreCase);
                if (start < 0)
                    break;
                var mid = start + KeyStartPattern.Length;
                var end = text.IndexOf(KeyEndPattern, mid, StringComparison.InvariantCultureIgnoreCase);
                if (end < 0)
                    break;

                var len = end - mid;
                var key = text.Substring(mid, len);
                end += KeyEndPattern.Length;

                string[] line;
                if (dict.TryGetValue(key, out line))
                {
                    var tmp = GetItemText(line, global);
                    // Empty or missing translations leave the placeholder in place.
                    if (string.IsNullOrEmpty(tmp))
                        pos = end;
                    else
                    {
                        text = text.Substring(0, start) + tmp + text.Substring(end);
                        // Scanning continues after the inserted text, so placeholders inside a
                        // translation are not expanded again.
                        pos = start + tmp.Length;
                    }
                }
                else
                    pos = end;
            }
            return text;
        }
        #endregion

        #region GetComment function

        /// <title>GlobalText.GetComment</title>
        /// <id>GT_GETCOMD</id>
        /// <param name="key">Der Schlüssel.</param>
        /// <param name="dict">Das Dictionary mit dem Text.</param>
        /// <returns>
        /// Der Kommentar.
        /// </returns>
        /// <summary>Holt sich den erläuternden Text jedoch global Text</summary>
        public static string GetComment(string key, Dictionary<string, string[]> dict)
        {
            key = GetGlobalKey(key, false);
            string[] line;
            if (!dict.TryGetValue(key, out line))
                return string.Empty;
            // Language -1 maps to column 1, the comment.
            return GetItemText(line, -1);
        }
        #endregion

        #region GetGlobalKey function

        /// <title>GlobalText.GetGlobalKey</title>
        /// <id>GT_GetGlobalKey</id>
        /// <param name="text">Text-Text</param>
        /// <param name="strict">
        /// • <c>true</c> Wenn der Schlüssel in dem ganzen Text sein muss<br></br>
        /// • <c>false</c> Wenn der Schlüssel in dem Text sein muss sonst wird der ganze Text genommen.
        /// </param>
        /// <returns>
        /// Der Schlüssel <c>key</c>
        /// </returns>
        /// <summary>Extrahiert aus einem Text einen Globaltext-Schlüssel der der Form <c>&lt;%key%&gt;</c></summary>
        public static string GetGlobalKey(string text, bool strict = true)
        {
            string key = string.Empty;
            if (string.IsNullOrEmpty(text))
                return key;
            if (strict)
            {
                // Ordinal-type search for the first start and first end; if the end comes before
                // the start, Substring throws.
                var start = text.IndexOf(KeyStartPattern, StringComparison.InvariantCulture);
                var end = text.IndexOf(KeyEndPattern, StringComparison.InvariantCulture);
                if (start >= 0 && end >= 0)
                {
                    start += KeyStartPattern.Length;
                    key = text.Substring(start, end - start);
                }
            }
            else
            {
                key = text;
                var start = key.IndexOf(KeyStartPattern, StringComparison.InvariantCulture);
                if (start >= 0)
                {
                    start += KeyStartPattern.Length;
                    key = key.Substring(start);
                }
                var end = key.IndexOf(KeyEndPattern, StringComparison.InvariantCulture);
                if (end >= 0)
                    key = key.Substring(0, end);
            }
            return key;
        }
        #endregion
        #region ReadFile function

        /// <title>GlobalText.Read (File)</title>
        /// <id>GT_READ_FILES</id>
        /// <param name="files">Pfad (-angabe) der Globaltext-Dateien (UTF16).</param>
        /// <returns>
        /// Die Schlüssel und Sprachenvorgabe als Dictionary und die Kennung für inkonsistente Sprachenvorgabe.
        /// </returns>
        /// <summary>
        /// Diese Funktion liest die Globaltext-Datei mit dem angegebenen Pfad der Daten ins System ein.
        /// </summary>
        public static Tuple<Dictionary<string, string[]>, bool> ReadFile(params string[] files)

        {
            var dictLang = new Dictionary<string, string[]>();
            var modified = false;
            var head = new List<string>();
            if (ReferenceEquals(files, null))
                return new Tuple<Dictionary<string, string[]>, bool>(dictLang, false);

            // initialize
            var csv = new Csv
            {
                Comment = string.Empty,
                Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
                Quotes = '"'.ToString(CultureInfo.InvariantCulture),
                Space = string.Empty
            };
            // Files that do not exist are skipped; the files are read in order, and later files
            // overwrite earlier entries with the same key.
            foreach (var n in files.Where(File.Exists))
            {
                using(var fileStream = File.Open(n, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using(var file = new StreamReader(fileStream, true))
                {
                    // Each file gets its own column map, built from its own first line.
                    var map= new List<int>();
                    var counter = 0;
                    while (!file.EndOfStream)
                    {
                        var line = file.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            var items = csv.ParseLine(line);
                            if (items.Count == 0)
                                continue;
                            // Only the first non-empty line of a file is its header; counter counts
                            // only lines with cells, so empty lines before the header are skipped.
                            if (counter == 0)
                            {
                                BuildHeader(head, items, map);
                                counter++;
                                continue;
                            }
                            var nKey = items[0];
                            // The row's first cell is the key. The flag turns true when a row's
                            // columns go past the known width.
                            if (AddText(dictLang, nKey, items, head.Count, map))
                                modified = true;
                            counter++;
                        }
                    }
                }
            }

            // The header entry is always added, even when no file was read, and then holds only
            // Key and Comment.
            var columnAdd = head.ToList();
            columnAdd.InsertRange(0, StartColumns);
            dictLang.Add(TextHeaderKey, columnAdd.ToArray());
            return new Tuple<Dictionary<string, string[]>, bool>(dictLang, modified);
        }
        #endregion

        #region ReadContent function

        /// <title>GlobalText.Read (Content)</title>
        /// <id>GT_READ_CONTENT</id>
        /// <param name="content">Globaltext-Daten</param>
        /// <returns>
        /// Die Schlüssel und Sprachenvorgabe als Dictionary und die Kennung für inkonsistente Sprachenvorgabe.
        /// </returns>
        /// <summary>Diese Funktion liest der Globaltext-Datei von den Daten ins System ein.</summary>
        public static Tuple<Dictionary<string, string[]>, bool> ReadContent(string content)
        {
            var langDict = new Dictionary<string, string[]>();
            var modified = false;
            var head = new List<string>();

            // initialize
            var csv = new Csv
            {
                Comment = string.Empty,
                Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
                Quotes = '"'.ToString(CultureInfo.InvariantCulture),
                Space = string.Empty
            };
            var map= new List<int>();
            // The string is round-tripped through UTF-16 bytes only so that StreamReader can read
            // it line by line.
            using(var content1 = new MemoryStream(Encoding.Unicode.GetBytes(content)))
            using(var file = new StreamReader(content1, Encoding.Unicode))
            {
                var counter = 0;
                while (!file.EndOfStream)
                {
                    var line = file.ReadLine();
                    if (!string.IsNullOrEmpty(line))
                    {
                        var items = csv.ParseLine(line);
                        if (items.Count == 0)
                            continue;
                        if (counter == 0)
                        {
                            BuildHeader(head, items, map);
                            counter++;
                            continue;
                        }
                        var nKey = items[0];
                        if (AddText(langDict, nKey, items, head.Count, map))
                            modified = true;
                        counter++;
                    }
                }
            }
            var columnAdd = head.ToList();
            columnAdd.InsertRange(0, StartColumns);
            langDict.Add(TextHeaderKey, columnAdd.ToArray());
            return new Tuple<Dictionary<string, string[]>, bool>(langDict, modified);
        }
        #endregion

        #region Read function

        /// <title>GlobalText.Read (File)</title>
        /// <id>GT_READ_FILES</id>
        /// <returns>
        /// <c>True</c> wenn Fehlersprachen.
        /// </returns>
        /// <summary>
        /// Diese Funktion liest die Globaltext-Datei ins System ein.
        /// </summary>
        public bool Read()

        {
            if (ReferenceEquals(TextFiles, null))
                return false;
            var ret = ReadFile(TextFiles);
            Content = ret.Item1;
            return ret.Item2;
        }
        #endregion

        #region Read function

        /// <title>GlobalText.Read (Content)</title>
        /// <id>GT_READ_CONTENT</id>
        /// <param name="content">Globaltext-Daten</param>
        /// <returns>
        /// True wenn Fehlersprachen
        /// </returns>
        /// <summary>Diese Funktion liest die Globaltext-Datei von den Daten ins System ein.</summary>
        public bool Read(string content)
        {
            var ret = ReadContent(content);
            Content = ret.Item1;
            return ret.Item2;
        }
        #endregion
        #region SaveFile function

        /// <title>GlobalText.Save (File)</title>
        /// <id>GT_SAVE_FILE</id>
        /// <param name="path">Pfad der Globaltext-Datei (UTF16).</param>
        /// <param name="dictLang">Das Dictionary mit den Texten</param>
        /// <returns>
        /// <c>True</c> gespeichert.
        /// </returns>
        /// <summary>
        /// Diese Funktion schreibt den Inhalt in die angegebenen Dateien.
        /// </summary>
        public static bool SaveFile(string path, Dictionary<string, string[]> dictLang)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            var csv = new Csv
            {
                Comment = string.Empty,
                Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
                Quotes = '"'.ToString(CultureInfo.InvariantCulture),
                Space = string.Empty
            };
            using(var fileStream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            using(var file = new StreamWriter(fileStream, Encoding.Unicode))
            {
                string[] line;
                // The header is written first so that the file's first line is the header, which
                // the readers need.
                if (dictLang.TryGetValue(TextHeaderKey, out line))
                {
                    var stOut = csv.BuildLine(line);
                    file.WriteLine(stOut);
                }
                // Each entry's value is written as the whole row, so column 0 of each value must
                // hold its key for the file to read back.
                foreach (var stOut in dictLang.Where(e => !string.Equals(e.Key, TextHeaderKey))
                                               .Select(entry => csv.BuildLine(entry.Value)))
                    file.WriteLine(stOut);
            }
            return true;
        }
        #endregion

        #region Save function

        /// <title>GlobalText.Save (File)</title>
        /// <id>GT_SAVE_FILE</id>
        /// <returns>
        /// <c>True</c> gespeichert.
        /// </returns>
        /// <summary>
        /// Diese Funktion schreibt die Globaltext-Datei.
        /// </summary>
        public bool Save()
        {
            // Writes only when something changed, and only to the first file; the other files in
            // TextFiles are never written.
            if (!Modified || ReferenceEquals(TextFiles, null) || TextFiles.Length == 0)
                return false;
            var bRes = SaveFile(TextFiles[0], Content);
            if (bRes)
                Modified = false;
            return bRes;
        }
        #endregion

        #region Save function

        /// <title>GlobalText.Save (Xml-File)</title>
        /// <id>GT_SAVE_XML</id>
        /// <param name="doc">Das XmlDocument</param>
        /// <param name="item">Der Knoten in den Daten geschrieben werden</param>
        /// <param name="keys">Die Schlüssel die gespeichert werden sollen</param>
        /// <summary>
        /// Diese Funktion schreibt die Schlüssel <c>keys</c> in die Xml-Struktur.
        /// </summary>
        public void Save(XmlDocument doc, XmlNode item, IEnumerable<string> keys)
        {
            var languages = item.AppendChild(doc.CreateElement("languages"));
            var header = GetContent(TextHeaderKey);
            // GetContent returns null when there is no header entry; then no head is written.
            if (!ReferenceEquals(header, null) && header.Length > 0)
            {
                var head = languages.AppendChild(doc.CreateElement("head"));
                foreach (var tmp in header)
                    head.AppendChild(doc.CreateElement("text")).InnerText = tmp;
            }
            foreach (var key in keys)
            {
                var line = GetContent(key);
                // Keys that are not in the table are skipped silently.
                if (ReferenceEquals(line, null))
                    continue;
                var lang = languages.AppendChild(doc.CreateElement("language"));
                foreach (var tmp in line)
                    lang.AppendChild(doc.CreateElement("text")).InnerText = tmp;
            }
        }
        #endregion

        #region SaveToXml function

        /// <title>GlobalText.Save (Xml-File)</title>
        /// <id>GT_SAVEXML</id>
        /// <param name="doc">Das Xml-Dokument in dem gespeichert werden soll.</param>
        /// <param name="item">Der Knoten unter dem die Daten gespeichert werden sollen</param>
        /// <summary>
        /// Diese Funktion speichert die Globaltext-Liste im angegebenen Xml-Document unter den angegebenen Knoten. 
        /// </summary>
        internal void Save(XmlDocument doc, XmlNode item)
        {
            if (Content.Count == 0)
                return;
            var global = item.AppendChild(doc.CreateElement("globaltext"));
            foreach (var entry in Content)
            {
                var lang = global.AppendChild(doc.CreateElement("language"));
                foreach (var text in entry.Value)
                    lang.AppendChild(doc.CreateElement("text")).InnerText = text;
            }
        }
        #endregion

        #region Load function

        /// <title>GlobalText.Load</title>
        /// <id>GT_Load</id>
        /// <param name="item">Der Xml-Knoten</param>
        /// <param name="root">Der gesuchten Daten-Knoten</param>
        /// <returns>
        /// Das Dictionary
        /// </returns>
        /// <summary>Lädt die Globaltext-Daten vom Xml-Dokument</summary>
        public static Dictionary<string, string[]> Load(XmlNode item, string root)
        {
            var ret = new Dictionary<string, string[]>();
            var top = item.SelectSingleNode(root);
            if (ReferenceEquals(top, null))
                return ret;
            var head = top.SelectSingleNode("head");
            if (!ReferenceEquals(head, null))
            {
                var headers = head.SelectNodes("text");
                if (!ReferenceEquals(headers, null))
                {
                    var headstr = headers.Cast<XmlNode>()
                                            .Select(text => text.InnerText).ToArray();
                    ret.Add(TextHeaderKey, headstr);
                }
            }
            var lines = top.SelectNodes("language");
            if (ReferenceEquals(lines, null))
                return ret;
            foreach (var tops in lines.Cast<XmlNode>())
            {
                var texts = tops.SelectNodes("text");
                if (ReferenceEquals(texts, null))
                    continue;
                var tmp = texts.Cast<XmlNode>()
                                .Select(text => text.InnerText)
                                    .ToArray();
                // Each line is stored under its first text, so the first text must be the key; an
                // empty text list, or a key that appears twice, throws.
                ret.Add(tmp[0], tmp);
            }
            return ret;
        }
        #endregion

        #region Add function

        /// <title>GlobalText.Add</title>
        /// <id>GT_ADDTEXTS</id>
        /// <param name="check">Die Schlüssel in der eigenen Liste</param>
        /// <param name="text">Die Texte</param>
        /// <summary>Fügt die neuen Texte ein und verbreitert falls nötig dessen Spalten</summary>
        public void Add(IDictionary<string, string[]> check, IDictionary<string, string[]> text)
        {
            // Only entries whose keys are not in check are taken; existing entries are never
            // overwritten here.
            var old = text.Where(entry => !check.ContainsKey(entry.Key))
                                .ToDictionary(entry => entry.Key, entry => entry.Value);
            if (old.Count <= 0)
                return;
            string[] hdrText;
            // The source header is put back in so that Add(Content, old, head) can map the
            // columns.
            if (!old.ContainsKey(TextHeaderKey) && text.TryGetValue(TextHeaderKey, out hdrText))
                old.Add(TextHeaderKey, hdrText);
            var head = new List<string>();
            // The header is rebuilt only when columns were added; head then holds the combined
            // languages in target order.
            if (Add(Content, old, head))
            {
                var columnAdd = head.ToList();
                columnAdd.InsertRange(0, StartColumns);
                Content.Remove(TextHeaderKey);
                Content.Add(TextHeaderKey, columnAdd.ToArray());
            }
            // Set even when Add reported no column change, because entries were still added.
            Modified = true;
        }
        #endregion

        #region IsGlobalKey function

        /// <title>GlobalText.IsGlobalKey</title>
        /// <id>JUST_KEY</id>
        /// <param name="text">Der Text der Anzufragende ist:ob es sich um einen Globaltextschlüssel handelt</param>
        /// <returns>Handelt es sich um einen Globaltext-Schlüssel</returns>
        /// <summary>
        /// Handelt es sich um einen Globaltext-Schlüssel
        /// </summary>
        internal static bool IsGlobalKey(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                var start = text.IndexOf(KeyStartPattern, StringComparison.InvariantCulture);
                var end = text.IndexOf(KeyEndPattern, StringComparison.InvariantCulture);
                // Only the first start and first end are checked, so "%> <%" counts as no key.
                return start >= 0 && end >= 0 && end > start;

            }
            return false;
        }
        #endregion

        #region AddLanguageText function

        /// <title>GlobalText.AddLanguageText</title>
        /// <id>GT_ADDLNGTXT</id>
        /// <param name="key">Der Schlüssel</param>
        /// <param name="items">Die Texte</param>
        /// <summary>Fügt ein Globaltext-Eintrag ins System ein.</summary>
        public void AddLanguageText(string key, string[] items)
        {
            string[] header;
            // An existing key is never overwritten; the call does nothing.
            if (ReferenceEquals(Content, null) || !Content.TryGetValue(TextHeaderKey, out header) || ReferenceEquals(header, null) ||
                Content.ContainsKey(key))
                return;
            var head = header.ToList();
            var position = 0;
            var modified = false;
            foreach (var s in Languages)
            {
                // Languages missing from the header are appended as new columns, and their
                // engineering position is mapped to the new column.
                if (!head.Contains(s))
                {
                    MappingGlobal.Remove(position);
                    MappingGlobal.Add(position, head.Count - StartLanguage);
                    head.Add(s);
                    modified = true;
                }
                position++;
            }
            header = head.ToArray();
            if (modified)
            {
                Content.Remove(TextHeaderKey);
                Content.Add(TextHeaderKey, header);
                Modified = true;
            }
            // Every cell starts out as the key, so languages without input show the key.
            var texts = Enumerable.Repeat(key, header.Length).ToArray();
            foreach (var entry in MappingGlobal)
            {
                var gF = entry.Key;
                var gT = entry.Value + StartLanguage;
                // items is indexed by engineering position, with no Key or Comment columns.
                if (gF >= items.Length || gT >= texts.Length)
                    continue;
                texts[gT] = items[gF];
            }
            Content.Add(key, texts);
            Modified = true;
        }
        #endregion

        #region MergeContent function

        /// <title>GlobalText.MergeContent</title>
        /// <id>GT_MRG_CNT</id>
        /// <param name="datas">The texts to merge</param>
        /// <returns>
        /// • <c>True</c> wenn verschiedene Sprachen.<br></br>
        /// • <c>False</c> sonst.
        /// </returns>
        /// <summary>
        /// Diese Funktion fasst alle Globaltext-Daten in der Liste zusammen
        /// </summary>
        public static Tuple<Dictionary<string, string[]>, bool> MergeContent(IEnumerable<Dictionary<string, string[]>> datas)
        {
            var head = new List<string>();
            var bFault = false;
            var ret = new Dictionary<string, string[]>();
            if (ReferenceEquals(datas, null))
                return new Tuple<Dictionary<string, string[]>, bool>(ret, false);
            foreach (var data in datas)
            {
                if (Add(ret, data, head))
                    bFault = true;
            }
            // The header is added only when columns came in; a merge that added no columns returns
            // a table with no header entry.
            if (bFault)
            {
                var columnAdd = head.ToList();
                columnAdd.InsertRange(0, StartColumns);
                ret.Add(TextHeaderKey, columnAdd.ToArray());
            }
            return new Tuple<Dictionary<string, string[]>, bool>(ret, bFault);
        }

        #region Add function

        /// <title>GlobalText.Add</title>
        /// <id>GT_ADD</id>
        /// <param name="text">Die Liste in die die Daten übernommen werden</param>
        /// <param name="data">Die Daten</param>
        /// <param name="head">Die Liste der Sprachtexte</param>
        /// <returns>
        /// True wenn die Spaltennanzahl angepasst werden muss
        /// </returns> 
        /// <summary>
        /// Fügt die Globatext-Einträge <c>data</c> in die Liste <c>text</c> ein.
        /// </summary>
        private static bool Add(IDictionary<string, string[]> text, IDictionary<string, string[]> data, IList<string> head)
        {
            // The target's existing header goes into head first, so the source's language columns
            // are mapped onto positions that already exist in the target.
            string[] header;
            if (text.TryGetValue(TextHeaderKey, out header))
                BuildHeader(head, header);
            if (!data.TryGetValue(TextHeaderKey, out header))
                return false;
            var bAdd = false;
            var map = new List<int>();
            // The map covers only the source's columns, so a source line indexes map by its own
            // column position.
            if(BuildHeader(head, header, map))
                bAdd = true;
            foreach (var entry in data.Where(e => !string.Equals(e.Key, TextHeaderKey)))
            {
                if (AddText(text, entry.Key, entry.Value, head.Count, map))
                    bAdd = true;
            }
            return bAdd;
        }

        /// <title>GlobalText.AddText</title>
        /// <id>GT_ADD_TEXT</id>
        /// <param name="text">Die Liste in die der Text übernommen wird</param>
        /// <param name="key">Der Text-Schlüssel</param>
        /// <param name="items">Die Text-Eigenschaften</param>
        /// <param name="head">Die Länge der Texte</param>
        /// <param name="map">Die Zuordnung der fremden Texypositionen zur internen</param>
        /// <returns>True wenn die Spaltennanzahl angepasst werden muss</returns>
        /// <summary>Fügt den Text <c>text</c> stellenrichtig hinzu</summary>
        private static bool AddText(IDictionary<string, string[]> text, string key, IList<string> items, int head, IList<int> map)
        {
            if (string.IsNullOrWhiteSpace(key))
                return false;
            var add = false;
            string[] line;
            if (text.TryGetValue(key, out line))
            {
                if (items.Count >= StartLanguage)
                {
                    var newLine = line.ToList();
                    for (var pos = 0; pos < items.Count - StartLanguage && pos < map.Count; pos++)
                    {
                        var o = items[pos + StartLanguage];
                        // map[pos] is the target column for source language column pos; map is
                        // filled by BuildHeader from this source's header, and cells past the
                        // header's columns, such as after a trailing tab, are left out.
                        var p = map[pos] + StartLanguage;
                        if (p >= newLine.Count)
                        {
                            // The line is widened up to column p, padding with the same text o;
                            // the flag tells the caller the header has grown. Example:
                            // newLine.Count 4, p 5 gives cnt 2.
                            var cnt = p - newLine.Count + 1;
                            newLine.AddRange(Enumerable.Repeat(o, cnt));
                            add = true;
                        }
                        newLine[p] = o;
                    }
                    line = newLine.ToArray();
                }
            }
            else
            {
                // A new entry starts with "-" in every column, so languages absent from the source
                // stay "-" rather than null. Example: head 3 gives 5 cells.
                var newLine = Enumerable.Repeat("-", head + StartLanguage).ToArray();
                if (items.Count >= StartLanguage)
                {
                    newLine[0] = items[0];
                    newLine[1] = items[1];
                    for (var pos = 0; pos < items.Count - StartLanguage && pos < map.Count; pos++)
                    {
                        var o = items[pos + StartLanguage];
                        var p = map[pos] + StartLanguage;
                        // No widening here: the line already has head + 2 cells, and head.Count
                        // includes every column the map can point to, because BuildHeader ran
                        // first.
                        newLine[p] = o;
                    }
                }
                line = newLine;
            }
            // Remove then Add replaces an existing key; on a duplicate key in one source, the
            // later line's texts overwrite the earlier ones.
            text.Remove(key);
            text.Add(key, line);
            return add;
        }

        /// <summary>
        /// Baut das Header für die Konvertierung.
        /// </summary>
        /// <param name="head">Die Liste der erwarteten Header.</param>
        /// <param name="items">Die Liste der verfügbaren Header.</param>
        /// <param name="map">Die Zuordnung der verfügbaren Header zu den erwarteten.</param>
        /// <returns>
        /// <c>true</c> wenn der Header angepaßt wurde.
        /// </returns>
        private static bool BuildHeader(IList<string> head, IList<string> items, ICollection<int> map = null)
        {
            var add = false;
            if (head.Count == 0)
            {
                // With an empty head the source columns are taken in their own order, so map
                // becomes 0, 1, 2, and so on.
                for (var pos = 0; pos < items.Count - StartLanguage; pos++)
                {
                    // The map is optional so the target's own header can be folded into head
                    // without producing a mapping.
                    if (!ReferenceEquals(map, null))
                        map.Add(head.Count);
                    head.Add(items[pos + StartLanguage]);
                    add = true;
                }
            }
            else
            {
                for (var pos = 0; pos < items.Count - StartLanguage; pos++)
                {
                    var lang = items[pos + StartLanguage];
                    // The language name is matched exactly and case-sensitively; a name that
                    // differs only in case adds a new column.
                    var opos = head.IndexOf(lang);
                    if (opos >= 0)
                    {
                        if (!ReferenceEquals(map, null))
                            map.Add(opos);
                    }
                    else
                    {
                        if (!ReferenceEquals(map, null))
                            map.Add(head.Count);
                        head.Add(lang);
                        add = true;
                    }
                }
            }
            return add;
        }
        #endregion
        #endregion

        #region MergeContent function

        /// <title>GlobalText.MergeContent</title>
        /// <id>GT_MRG_CNT</id>
        /// <param name="datas">The data to merge in.</param>
        /// <returns>
        /// • <c>True</c> wenn die Daten modifiziert wurden.<br></br>
        /// • <c>False</c> sonst.
        /// </returns>
        /// <summary>
        /// Diese Funktion fasst alle Globaltext-Daten in der Liste zusammen.
        /// </summary>
        public bool MergeContent(GlobalText[] datas)
        {
            // This replaces Content with the merged result; this table's own content is not part
            // of it unless it is in datas.
            var ret = MergeContent(datas.Select(d => d.Content));
            Content = ret.Item1;
            return ret.Item2;
        }
        #endregion
        #region UpdateFromHmi function

        /// <title>GlobalText.UpdateFromHmi</title>
        /// <id>GT_UPDT_FLS</id>
        /// <param name="path">Der Pfad der Datei oder von Dateien (mehre Dateien Trennzeichen (,))</param>
        /// <summary>
        /// Diese Funktion ergänzt die Globaltext-Liste wenn in der angegebenen Datei bzw den Dateien fehlende Globatext-Einträge vorhanden sind.
        /// </summary>
        public void UpdateFromHmi(string path)
        {
            var csv = new Csv
            {
                Comment = string.Empty,
                Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
                Quotes = '"'.ToString(CultureInfo.InvariantCulture),
                Space = string.Empty
            };
            string[] header;
            Content.TryGetValue(TextHeaderKey, out header);

            if (!string.IsNullOrEmpty(path) && !ReferenceEquals(header, null))
            {
                // The files are numbered from 1 in list order, including files that do not exist,
                // so generated keys stay tied to their position in the list.
                var files = path.Split(new[] { ',' });
                var file_number = 0;
            
                foreach (var n in files)
                {
                    file_number++;
                    if (!File.Exists(n))
                        continue;
                    bool firstLine = true;
                    // The first non-empty line of each file is a header and is skipped.
                    foreach (var line in File.ReadAllLines(n))
                    {
                        if (firstLine)
                        {
                            firstLine = string.IsNullOrEmpty(line);
                            continue;
                        } 

                        var items = csv.ParseLine(line);
                        // A row needs the number and the comment; an empty or one-cell row is
                        // skipped.
                        if (items.Count < 2)
                            continue;
                        var nr = ConvertString.ToInt32(items[0].Trim());
                        // Keys have the form "Key{file}.{nr:0000}"; example: the second file with
                        // number 7 gives "Key2.0007".
                        var key = string.Format("Key{0}.{1:D04}", file_number, nr);
                        if (Content.ContainsKey(key))
                            continue;
                        var data = Enumerable.Repeat(key, header.Length).ToArray();
                        // Needs a header with at least two columns.
                        data[1] = items[1];

                        foreach (var entry in MappingGlobal)
                        {
                            // Here the source columns carry Key and Comment in front, so both
                            // indexes are shifted.
                            int gF = entry.Key + StartLanguage;
                            int gT = entry.Value + StartLanguage;
                            if (gF >= items.Count || gT >= data.Length)
                                continue;
                            data[gT] = items[gF];
                        }
                        Content.Add(key, data);
                        Modified = true;
                    }
                }
            }
        }
        #endregion

        #region UpdateFromPlain function

        /// <title>GlobalText.UpdateFromPlain</title>
        /// <id>GT_UPDT_FLPLN</id>
        /// <param name="path">Der Pfad der Datei</param>
        /// <summary>
        /// Diese Funktion ergänzt die Globaltext-Liste wenn in der angegebenen Datei fehlende Globatext-Einträge vorhanden sind.
        /// </summary>
        public void UpdateFromPlain(string path)
        {
            var csv = new Csv
            {
                Comment = string.Empty,
                Delimiter = '\t'.ToString(CultureInfo.InvariantCulture),
                Quotes = '"'.ToString(CultureInfo.InvariantCulture),
                Space = string.Empty
            };
            string[] header;
            Content.TryGetValue(TextHeaderKey, out header);

            if (!string.IsNullOrEmpty(path) && File.Exists(path) && !ReferenceEquals(header, null))
            {
                var lines = File.ReadAllLines(path);
                foreach (var line in lines)
                {
                    var items = csv.ParseLine(line);
                    // A line with fewer than two cells, a blank one too, is skipped; there is no
                    // header skip, so a first line is taken as an entry.
                    if (items.Count < 2)
                        continue;
                    var key = items[0].Trim();
                    var text = items[1];
                    if (Content.ContainsKey(key))
                        continue;
                    // The same text goes into every column, comment included; only column 0 is
                    // then set to the key.
                    var data = Enumerable.Repeat(text, header.Length).ToArray();
                    data[0] = key;
                    Content.Add(key, data);
                    Modified = true;
                }
            }
        }
        #endregion

        #endregion
    }
}
