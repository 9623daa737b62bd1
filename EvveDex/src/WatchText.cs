/*
 * Holds a text entry's object id and two names. The id is read from an objectid attribute, written
 * back without its member part, and is the only field used to compare and hash texts. Snippets are
 * tagged with this class's own key through WatchData, so HasData and Create only accept data made
 * for texts.
 */
using System;
using System.Xml;

namespace EvveDex
{
    /// <summary>
    /// A text entry that refers to an object by id only.
    /// </summary>
    public class WatchText : ICloneable
    {
        public ObjectId ObjectId { get; set; } //objectid

        public string DisplayName { get; set; }

        public string InstanceName { get; set; }

        public WatchText()
        {
            Init();
        }

        /// <summary>
        /// Does not call Init; text must not be null, nor its names.
        /// </summary>
        public WatchText(WatchText text)
        {
            Copy(text);
        }

        public WatchText(XmlNode item)
        {
            Init();

            if (item.Attributes != null)
            {
                var attobjectid = item.Attributes["objectid"];
                if (attobjectid != null)
                {
                    // Text ids are completed with -1, unlike item ids, which use 0xffff.
                    ObjectId = new ObjectId(attobjectid.InnerText, -1);
                }
            }
        }

        public void Init()
        {
            ObjectId = null;
            DisplayName = string.Empty;
            InstanceName = string.Empty;
        }

        public void Copy(WatchText wt)
        {
            ObjectId = wt.ObjectId;
            // String.Clone returns the same instance, so the copy shares these strings with the
            // source; because strings are immutable, later edits to one text do not show in the
            // other.
            DisplayName = wt.DisplayName.Clone().ToString();
            InstanceName = wt.InstanceName.Clone().ToString();
        }

        /// <summary>
        /// Inside this class the name ObjectId can mean both the type and the property. For this
        /// static call it resolves to the type, and the property value is passed in, even when that
        /// value is null.
        /// </summary>
        public bool IsValid { get { return ObjectId.IsValid(ObjectId); } }

        /// <summary>
        /// Texts match on object id alone.
        /// </summary>
        public static bool Equals(WatchText a, WatchText b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            if (ReferenceEquals(a, b)) return true;
            return ObjectId.Equals(a.ObjectId, b.ObjectId);
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as WatchText);
        }

        public override int GetHashCode()
        {
            // A text without an id hashes to 0.
            return ReferenceEquals(ObjectId, null) ? 0 : ObjectId.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }

        public object Clone()
        {
            return new WatchText(this);
        }

        private const string Key = "{2627AA60-7554-4B7B-9DFA-9213AB56BA77}";

        public static bool HasData(string data)
        {
            return WatchData.HasData(data, Key);
        }

        public static WatchText Create(string data)
        {
            var ntext = WatchData.GetData(data, Key, "text");
            return !ReferenceEquals(ntext, null) ? new WatchText(ntext) : null;
        }

        public void ReplaceUnit(ushort src, Tuple<ushort, string> dst)
        {
            if (ObjectId.IsValid(ObjectId))
            {
                var u = ObjectId.Unit;
                // Only a valid id whose unit matches src is rebuilt with dst's two values. Any
                // other id is left as it is.
                if (u.Item1 == src) ObjectId = ObjectId.ReplaceUnit(dst.Item1, dst.Item2);
            }
        }

        public void Save(XmlDocument doc, XmlNode item, System.Collections.Generic.IList<string> langkeys = null)
        {
            if (item.Attributes != null)
            {
                if (ObjectId.IsValid(ObjectId))
                {
                    // The member part is left out here; the XmlNode constructor fills it in again
                    // when the id is read back.
                    item.Attributes.Append(doc.CreateAttribute("objectid")).InnerText = ObjectId.BuildNoMember();
                }
            }
        }
    }
}
