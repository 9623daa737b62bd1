/*
 * Describes one entry on a watch page by wrapping a WatchItem or a WatchText together with a page
 * link, read security level, enable object, display text and description. An entry can be built
 * from a WatchPage, from an XML node whose element name decides whether an Item or a Text is
 * created, or from another entry. Save writes the entry's own attributes and then lets the wrapped
 * Item or Text add theirs to the same node. GetData and Create carry a single entry as a keyed XML
 * string through WatchData, and equality uses the page link plus the wrapped item or text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace EvveDex
{
    public class WatchPageItem : ICloneable
    {
        public WatchItem Item { get; set; }
        public WatchText Text { get; set; }

        public string Page { get; set; } // linkid

        /// <summary>
        /// -1 means no level; Save writes the value under both seclevel and seclevelread.
        /// </summary>
        public int SecLevel { get; set; } //seclevel, seclevelread

        public ObjectId EnableObjectId { get; set; } //enableobjectid

        public string ObjectText { get; set; } //objecttext

        public string Description { get; set; } //description

        public string Comment { get; set; } //comment

        /// <summary>
        /// Init sets this to -1; EqualsId compares only this field.
        /// </summary>
        public int Id { get; set; }

        public string TextName { get; set; }

        public string Data { get; set; } //data

        public bool Avail { get; set; }

        public WatchPageItem()
        {
            Init();
        }

        /// <summary>
        /// Builds a text entry for page. The text uses the page's InheritObjectId when the page is
        /// inherited and that id is valid, and the page's own ObjectId otherwise; no Item is
        /// created.
        /// </summary>
        public WatchPageItem(WatchPage page)
        {
            Init();

            Page = page.Name;
            TextName = page.TextName;
            SecLevel = page.SecurityLevel;
            ObjectText = page.ObjectText;
            Description = page.Description;

            ObjectId oid = page.Inherited && ObjectId.IsValid(page.InheritObjectId) ? page.InheritObjectId : page.ObjectId;
            Text = new WatchText { ObjectId = oid };
        }

        /// <summary>
        /// Several settings accept an older attribute name as a fallback, and when old is set the
        /// element text becomes ObjectText if neither objecttext nor text is present. A node
        /// without attributes keeps the Init defaults and gets neither an Item nor a Text.
        /// </summary>
        public WatchPageItem(XmlNode item, bool old)
        {
            Init();

            var atts = item.Attributes;
            if (ReferenceEquals(atts, null)) return;

            {
                // linkid takes precedence over name when both are present.
                var attlinkid = atts["linkid"];
                if (attlinkid != null)
                {
                    Page = attlinkid.InnerText;
                }
                else
                {
                    attlinkid = atts["name"];
                    if (attlinkid != null) Page = attlinkid.InnerText;
                }
            }

            var attEnableObjectId = atts["enableobjectid"];
            if (attEnableObjectId != null)
            {
                // An id that is not complete is rebuilt with MemberPresentValue, so an enable object
                // read from XML always has that member filled in.
                var oid = new ObjectId(attEnableObjectId.InnerText, -1);
                if (!oid.IsValidFull()) oid = new ObjectId(oid, ObjectId.MemberPresentValue);
                EnableObjectId = oid;
            }

            {
                var atttext = atts["objecttext"];
                if (atttext != null)
                {
                    ObjectText = atttext.InnerText;
                }
                else
                {
                    atttext = atts["text"];
                    if (atttext != null)
                    {
                        ObjectText = atttext.InnerText;
                    } else if (old)
                    {
                        ObjectText = item.InnerText;
                    }
                }

                {
                    // A language key replaces any ObjectText set above and is turned into a global
                    // key by GlobalText; languagekey is preferred over langkey.
                    var attpagelangkey = atts["languagekey"];
                    if (attpagelangkey != null)
                    {
                        ObjectText = GlobalText.CreateGlobalKey(attpagelangkey.InnerText);
                    }
                    else
                    {
                        attpagelangkey = atts["langkey"];
                        if (attpagelangkey != null) ObjectText = GlobalText.CreateGlobalKey(attpagelangkey.InnerText);
                    }
                }
            }

            {
                var atttext = atts["seclevel"];
                if (atttext != null)
                {
                    SecLevel = ConvertString.ToInt32(atttext.InnerText);
                }
                else
                {
                    atttext = atts["seclevelread"];
                    if (atttext != null) SecLevel = ConvertString.ToInt32(atttext.InnerText);
                }
            }

            {
                var atttext = atts["description"];
                if (atttext != null)
                {
                    Description = atttext.InnerText;
                }
            }

            {
                var atttext = atts["comment"];
                if (atttext != null)
                {
                    Comment = atttext.InnerText;
                }
            }

            {
                var atttext = atts["data"];
                if (atttext != null)
                {
                    Data = atttext.InnerText;
                }
            }

            // The element name picks the wrapped type, which reads its own attributes from the
            // same node, and Description falls back to object, the value IsObjectText checks for.
            // Any other element name yields neither type.
            switch (item.Name)
            {
                case "item":
                    {
                        Item = new WatchItem(item);
                        if (string.IsNullOrWhiteSpace(Description)) Description = "object";
                    }
                    break;
                case "text":
                    {
                        Text = new WatchText(item);
                        if (string.IsNullOrWhiteSpace(Description)) Description = "object";
                    }
                    break;
            }

            // TextName always takes the element text, so when old is set and no text attribute
            // exists it equals ObjectText.
            TextName = item.InnerText;
        }

        /// <summary>
        /// Item and Text are built as new copies, so later changes to them do not reach wpi.
        /// </summary>
        public WatchPageItem(WatchPageItem wpi)
        {
            Init();

            Page = wpi.Page;
            EnableObjectId = wpi.EnableObjectId;
            ObjectText = wpi.ObjectText;
            Description = wpi.Description;
            Comment = wpi.Comment;

            if (!ReferenceEquals(wpi.Item, null)) Item = new WatchItem(wpi.Item);
            if (!ReferenceEquals(wpi.Text, null)) Text = new WatchText(wpi.Text);
            Id = wpi.Id;
            TextName = wpi.TextName;
            Data = wpi.Data;
            Avail = wpi.Avail;
            SecLevel = wpi.SecLevel;
        }

        /// <summary>
        /// Item and Text are copied into the existing objects only when both sides have one, so
        /// this method never creates, replaces or clears them.
        /// </summary>
        public void Copy(WatchPageItem wpi)
        {
            Page = wpi.Page;
            Id = wpi.Id;
            TextName = wpi.TextName;
            Data = wpi.Data;
            Avail = wpi.Avail;
            SecLevel = wpi.SecLevel;

            EnableObjectId = wpi.EnableObjectId;
            ObjectText = wpi.ObjectText;
            Description = wpi.Description;
            Comment = wpi.Comment;

            if (!ReferenceEquals(wpi.Item, null) && !ReferenceEquals(Item, null)) Item.Copy(wpi.Item);
            if (!ReferenceEquals(wpi.Text, null) && !ReferenceEquals(Text, null)) Text.Copy(wpi.Text);
        }

        public void Init()
        {
            Id = -1;
            Page = string.Empty;
            SecLevel = -1;
            EnableObjectId = null;
            ObjectText = string.Empty;
            Description = string.Empty;
            Comment = string.Empty;
            TextName = string.Empty;
            Data = string.Empty;
            SecLevel = -1;
            Avail = true;
        }

        /// <summary>
        /// True when either wrapped part exists and reports itself valid.
        /// </summary>
        public bool IsValid { get { return (!ReferenceEquals(Item, null) && Item.Valid) || (!ReferenceEquals(Text, null) && Text.IsValid); } }

        public bool IsObjectText { get { return !string.IsNullOrEmpty(ObjectText) && string.Equals(Description, "object"); } }

        public override string ToString()
        {
            return TextName;
        }

        public static bool Equals(WatchPageItem a, WatchPageItem b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            if (ReferenceEquals(a, b)) return true;
            if (!string.Equals(a.Page, b.Page)) return false;

            // The entries must share Page and then either match as WatchItems or have equal texts.
            // GetHashCode uses Page alone, which fits this rule because equal entries always share
            // Page.
            return WatchItem.Equals(a.Item, b.Item) || WatchText.Equals(a.Text, b.Text);
        }

        public static bool EqualsId(WatchPageItem a, WatchPageItem b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            if (ReferenceEquals(a, b)) return true;
            return a.Id == b.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as WatchPageItem);
        }

        public override int GetHashCode()
        {
            return Page.GetHashCode();
        }

        public object Clone()
        {
            return new WatchPageItem(this);
        }

        private const string Key = "{65C8E2EA-B278-4780-8780-361F8E73B74A}";

        public static bool HasData(string data)
        {
            return WatchData.HasData(data, Key);
        }

        /// <summary>
        /// Looks for an item child first and then a text child. A data block that holds only a page
        /// child, as GetData writes for an entry with neither part, gives null.
        /// </summary>
        public static WatchPageItem Create(string data)
        {
            var ndata = WatchData.GetData(data, Key);
            if (ReferenceEquals(ndata, null)) return null;

            var nitem = ndata.SelectSingleNode("item");
            if (ReferenceEquals(nitem, null)) nitem = ndata.SelectSingleNode("text");

            return !ReferenceEquals(nitem, null) ? new WatchPageItem(nitem, false) : null;
        }

        /// <summary>
        /// Produces a standalone XML string: a data root tagged with Key holds one child named
        /// item, text or page, which Save fills. When both Item and Text are set, the child is
        /// named text.
        /// </summary>
        public string GetData()
        {
            var doc = new XmlDocument() { PreserveWhitespace = true };
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", string.Empty));

            var dtadata = doc.AppendChild(doc.CreateElement("data"));
            if (!ReferenceEquals(dtadata.Attributes, null))
            {
                dtadata.Attributes.Append(doc.CreateAttribute("key")).InnerText = Key;
            }

            var langkeys = new List<string>();

            var type = "page";
            if (!ReferenceEquals(Item, null)) type = "item";
            if (!ReferenceEquals(Text, null)) type = "text";

            var dtaitem = dtadata.AppendChild(doc.CreateElement(type));
            Save(doc, dtaitem, langkeys);

            return doc.InnerXml;
        }

        /// <summary>
        /// Writes the entry's attributes first and then those of Item and Text onto the same node,
        /// using the primary attribute names that the XML constructor reads.
        /// </summary>
        public void Save(XmlDocument doc, XmlNode item, IList<string> langkeys)
        {
            if (ReferenceEquals(item.Attributes, null)) return;

            if (!string.IsNullOrEmpty(Page))
            {
                item.Attributes.Append(doc.CreateAttribute("linkid")).InnerText = Page;
            }

            if (SecLevel >= 0)
            {
                // Written under both names, so a reader that looks for either one finds the level.
                item.Attributes.Append(doc.CreateAttribute("seclevel")).InnerText = SecLevel.ToString(CultureInfo.InvariantCulture);
                item.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText = SecLevel.ToString(CultureInfo.InvariantCulture);
            }

            if (ObjectId.IsValid(EnableObjectId))
            {
                item.Attributes.Append(doc.CreateAttribute("enableobjectid")).InnerText = EnableObjectId.Build();
            }
            if (!string.IsNullOrEmpty(ObjectText))
            {
                item.Attributes.Append(doc.CreateAttribute("objecttext")).InnerText = ObjectText;
                if (!ReferenceEquals(langkeys, null))
                {
                    // Each language key found in ObjectText is added to langkeys once.
                    var keys = GlobalText.GetKeysFromText(ObjectText);
                    foreach (var key in keys.Where(k => !langkeys.Contains(k))) langkeys.Add(key);
                }
            }
            if (!string.IsNullOrEmpty(Description))
            {
                item.Attributes.Append(doc.CreateAttribute("description")).InnerText = Description;
            }
            if (!string.IsNullOrEmpty(Comment))
            {
                item.Attributes.Append(doc.CreateAttribute("comment")).InnerText = Comment;
            }
            if (!string.IsNullOrEmpty(Data))
            {
                item.Attributes.Append(doc.CreateAttribute("data")).InnerText = Data;
            }

            if (!ReferenceEquals(Item, null)) Item.Save(doc, item, langkeys);
            if (!ReferenceEquals(Text, null)) Text.Save(doc, item, langkeys);

            // The element text is set last; setting InnerText replaces any child nodes of item but
            // keeps its attributes.
            if (!string.IsNullOrEmpty(TextName)) item.InnerText = TextName;
        }

        /// <summary>
        /// Replaces keyold with keynew inside ObjectText, keeping the old text when GlobalText
        /// returns null or empty. It also swaps the Item's EnumerationKey when that key equals
        /// keyold exactly.
        /// </summary>
        public void ReplaceLanguageKey(string keyold, string keynew)
        {
            string text = GlobalText.ReplaceKeyInText(ObjectText, keyold, keynew);
            if (!string.IsNullOrEmpty(text)) ObjectText = text;

            var item = Item;
            if (ReferenceEquals(item, null)) return;
            if (string.Equals(item.EnumerationKey, keyold)) item.EnumerationKey = keynew;
        }

        /// <summary>
        /// Moves the read level and, if there is an Item, its write level from levelOld to
        /// levelNew, and returns how many changed: 0, 1 or 2. For example, SecLevel 2 and
        /// SecLevelWrite 2 with (2, 3) return 2 and both become 3, while any negative argument
        /// changes nothing.
        /// </summary>
        public int ChangeSecurityLevel(int levelOld, int levelNew)
        {
            var count = 0;
            if (levelOld < 0 || levelNew < 0) return count;

            if (SecLevel == levelOld)
            {
                SecLevel = levelNew;
                count++;
            }

            var item = Item;
            if (ReferenceEquals(item, null)) return count;

            if (item.SecLevelWrite == levelOld)
            {
                item.SecLevelWrite = levelNew;
                count++;
            }

            return count;
        }
    }
}
