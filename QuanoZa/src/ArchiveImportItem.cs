/*
 * Names one import entry with optional file and database strings, and saves and loads them as the
 * XML child elements name, file and db. Equality and the hash code depend on Name alone.
 */
using System;
using System.Xml;

namespace QuanoZa
{
	internal class ArchiveImportItem
	{
		public readonly string Name;
		public readonly string File;
		public readonly string Database;

		public ArchiveImportItem(string name, string file = null, string db = null)
		{
			Name = name;
			File = file;
			Database = db;
		}

		public ArchiveImportItem(ArchiveImportItem i)
		{
			Name = i.Name;
			File = i.File;
			Database = i.Database;
		}

		/// <summary>
		/// A missing child element, or a null node, leaves the matching fields null.
		/// </summary>
		public ArchiveImportItem(XmlNode node)
		{
			if (node != null)
			{
				XmlElement e = node["name"];
				if (e != null) Name = e.InnerText;
				e = node["file"];
				if (e != null) File = e.InnerText;
				e = node["db"];
				if (e != null) Database = e.InnerText;
			}
		}

		/// <summary>
		/// Appends the three children under node in the order name, file, db, which is the order
		/// the XML constructor reads them back.
		/// </summary>
		public void Save(XmlDocument doc, XmlNode node)
		{
			if (node != null)
			{
				XmlNode n = node.AppendChild(doc.CreateElement("name"));
				if (n != null) n.InnerText = Name;
				n = node.AppendChild(doc.CreateElement("file"));
				if (n != null) n.InnerText = File;
				n = node.AppendChild(doc.CreateElement("db"));
				if (n != null) n.InnerText = Database;
			}
		}

		public override string ToString() => Name;
		public override bool Equals(object obj) => Equals(this, obj as ArchiveImportItem);

		public static bool Equals(ArchiveImportItem a, ArchiveImportItem b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return ReferenceEquals(a, b) || string.Equals(a.Name, b.Name);
		}

		public override int GetHashCode() => Name.GetHashCode();
	}
}
