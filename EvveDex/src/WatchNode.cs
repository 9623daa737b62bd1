/*
 * Holds a tree node that can be turned into a keyed XML blob and read back. Data wraps Save's
 * output in a data element that carries the key, and the string constructor finds the tree element
 * through that key before calling Load. Only Inherit survives the round trip, stored as the "name"
 * attribute; Name, Path, Page, InheritId and Parent are not saved. Equality and hashing go by
 * Inherit, while the Equals overload that takes a PageType compares whichever property it selects.
 */
using System;
using System.Xml;

namespace EvveDex {
	public class WatchNode {
		/// <summary>
		/// This key marks the data element, so HasData and the string constructor recognize blobs
		/// written by Data.
		/// </summary>
		private const string Key	= "{ACFF5763-4DE1-4E05-9737-0F4BB92D8487}";

		public string					Name {						get; set; }
		public string					Inherit {					get; set; }
		public string					Path {						get; set; }
		public WatchPage				Page {						get; set; }
		public ObjectId					InheritId {					get; set; }
		public string					Parent {					get; set; }

		public WatchNode() {
			}
		/// <summary>
		/// If no matching tree element is found, every property stays null.
		/// </summary>
		public WatchNode(string data) {
			XmlNode node = WatchData.GetData(data, Key, "tree");
			if (node != null) {
				Load(node);
				}
			}
		public bool Equals(string name, PageType type) {
			bool res = false;
			// A PageType outside the three listed values leaves res false.
			switch (type) {
				case PageType.Name:		res = string.Equals(Name, name);		break;
				case PageType.Inherit:	res = string.Equals(Inherit, name);		break;
				case PageType.Path:		res = string.Equals(Path, name);		break;
				}
			return res;
			}
		public override bool Equals(object obj) {
			return Equals(this, obj as WatchNode);
			}
		public override int GetHashCode() {
			// A null Inherit hashes to zero, since Equals treats two null Inherit values as
			// equal.
			return Inherit == null ? 0 : Inherit.GetHashCode();
			}
		public static bool Equals(WatchNode a, WatchNode b) {
			if (a == null || b == null) { return false; }
			return object.ReferenceEquals(a, b) || string.Equals(a.Inherit, b.Inherit);
			}
		public static bool HasData(string data) {
			return WatchData.HasData(data, Key);
			}
		/// <summary>
		/// Produces a UTF-16 declaration followed by a data element with the key attribute and a
		/// tree child that Save fills in.
		/// </summary>
		public string Data {
			get {
				XmlDocument doc = new XmlDocument() { PreserveWhitespace = true };
				doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", string.Empty));

				XmlNode data	= doc.AppendChild(doc.CreateElement("data"));
				if (data.Attributes != null) {
					data.Attributes.Append(doc.CreateAttribute("key")).InnerText = Key;
					}
				XmlNode node	= data.AppendChild(doc.CreateElement("tree"));

				Save(doc, node);
				return doc.InnerXml;
				}
			}
		public void Save(XmlDocument doc, XmlNode node) {
			if (node.Attributes != null) {
				// The attribute is called "name" but holds Inherit, and Load reads it back into
				// Inherit, so the two must stay in step.
				node.Attributes.Append(doc.CreateAttribute("name")).InnerText = Inherit;
				}
			}
		public void Load(XmlNode node) {
			if (node.Attributes != null) {
				XmlAttribute attr = node.Attributes["name"];
				// When the attribute is missing, Inherit keeps its earlier value.
				if (attr != null) {
					Inherit					= attr.InnerText;
					}
				}
			}
		public enum PageType {
			Name,
			Inherit,
			Path
			}
		}
	}
