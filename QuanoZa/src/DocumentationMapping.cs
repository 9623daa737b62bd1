using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// Reads the mapping of a communication member from the controller: every object that holds
    /// the member, with its hierarchy name and the member's value, as the XML document
    /// that the mapping documentation is made from. The root element keeps the parameters
    /// (hexadecimal) so that the document can be made again.
    /// </summary>
    internal sealed class DocumentationMapping : IDisposable
    {
        private RainbowObjectHandler _obh;

        /// <summary>
        /// Binds the controller's interface; null releases the object handler.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                Dispose();
            }
            else
            {
                if (ReferenceEquals(_obh, null)) { _obh = new RainbowObjectHandlerClass(); }
                _obh.SetInterface(com, 0);
            }
        }

        /// <summary>
        /// The mapping of the member: an "object" element per object that holds it, with its id,
        /// hierarchy name (in the language), text (in the text language, when one is given) and
        /// the member's value.
        /// </summary>
        public XmlDocument Create(ushort member, short language, short textLanguage, short unit)
        {
            if (ReferenceEquals(_obh, null))
            {
                throw new ApplicationException("No connection to the controller.");
            }
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            var root = doc.AppendChild(doc.CreateElement("mapping")) as XmlElement;
            root.SetAttribute("memberid", member.ToString("X4", CultureInfo.InvariantCulture));
            root.SetAttribute("language", language.ToString("X4", CultureInfo.InvariantCulture));
            root.SetAttribute("textlanguage", textLanguage.ToString("X4", CultureInfo.InvariantCulture));
            root.SetAttribute("unitsystem", unit.ToString("X4", CultureInfo.InvariantCulture));

            // Every object that holds the member, one after the other.
            object id = string.Empty, index = 0, state = 0;
            for (string value = _obh.GetNextObjectText(member, language, ref id, ref index, ref state);
                 Convert.ToInt32(state) == 0 && !string.IsNullOrEmpty(Convert.ToString(id));
                 value = _obh.GetNextObjectText(member, language, ref id, ref index, ref state))
            {
                AddObject(root, Convert.ToString(id), value, language, textLanguage);
            }
            if (Convert.ToInt32(state) != 0)
            {
                throw new ApplicationException(string.Format("The objects could not be read (state {0}).", state));
            }
            return doc;
        }

        private void AddObject(XmlElement root, string objectId, string value, short language, short textLanguage)
        {
            var item = root.AppendChild(root.OwnerDocument.CreateElement("object")) as XmlElement;
            item.SetAttribute("id", objectId);
            object state = 0;
            item.SetAttribute("name", _obh.GetHierarchyName(objectId, -1, language, "/", true, ref state));
            if (textLanguage >= 0)
            {
                state = 0;
                item.SetAttribute("text", _obh.GetText(objectId, EvveDex.ObjectId.MemberDisplayName, textLanguage, ref state));
            }
            item.SetAttribute("value", value);
        }

        /// <summary>Releases the object handler.</summary>
        public void Dispose()
        {
            if (!ReferenceEquals(_obh, null))
            {
                Marshal.FinalReleaseComObject(_obh);
                _obh = null;
            }
        }
    }
}
