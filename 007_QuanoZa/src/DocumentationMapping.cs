using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using RAINBOWOBJECTHANDLERSRVLib;

namespace QuanoZa
{
    /// <summary>
    /// Reads the mapping of a communication member from the controller: every object below the
    /// root that holds the member, with its name and the member's value, as the XML document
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

            object id = null, name = null, os = null, serial = null, state = 0;
            _obh.GetRootObject(ref id, ref name, ref os, ref serial, ref state);
            if (Convert.ToInt32(state) != 0)
            {
                throw new ApplicationException(string.Format("The root object could not be read (state {0}).", state));
            }
            AddObject(root, Convert.ToString(id), member, language, textLanguage);
            return doc;
        }

        private void AddObject(XmlElement root, string objectId, ushort member, short language, short textLanguage)
        {
            object state = 0;
            object value = _obh.ReadMember(objectId, member, ref state);
            if (Convert.ToInt32(state) == 0 && !ReferenceEquals(value, null))
            {
                var item = root.AppendChild(root.OwnerDocument.CreateElement("object")) as XmlElement;
                item.SetAttribute("id", objectId);
                state = 0;
                item.SetAttribute("name", _obh.GetHierarchyName(objectId, -1, language, "/", true, ref state));
                if (textLanguage >= 0)
                {
                    state = 0;
                    item.SetAttribute("text", _obh.GetText(objectId, 4352, textLanguage, ref state));
                }
                item.SetAttribute("value", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            state = 0;
            var children = _obh.GetChildObjects(objectId, ref state);
            if (Convert.ToInt32(state) != 0 || ReferenceEquals(children, null))
            {
                return;
            }
            foreach (var child in children)
            {
                AddObject(root, Convert.ToString(child), member, language, textLanguage);
            }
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
