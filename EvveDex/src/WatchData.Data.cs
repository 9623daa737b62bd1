/*
 * Combines watch page definitions from one or more sources into one model of pages, items and
 * language text, then evaluates, validates and exports it. The loaders reset the lists, build and
 * load one WatchFileData per source and rebuild Pages and Items from all of them; the file and
 * string loaders also reduce GlobalText to the keys those pages use. The Language setter stores
 * the language indices that EvalPage, EvalItem and GetPageName read when replacing text.
 * BuildMapping turns the pages into per-item mapping records that feed the CSV writers and
 * CheckError, which reports findings through an event handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace EvveDex
	{
	public partial class WatchData
		{
		public const int Version = 11;

		/// <summary>
		/// MaxMappingNameLen caps what ValidateMappingId leaves, so every default mapping id is at
		/// most 15 characters. MaxMappingTextLen is the limit above which a data point's summed
		/// mapping text is reported as too long, and also the initial StringBuilder capacity.
		/// MaxObjectTextLen is compared with GlobalText.EvalMappingLength in CheckError.
		/// </summary>
		public const int MaxMappingNameLen = 15;
		public const int MaxMappingTextLen = 399;
		public const int MaxObjectTextLen = 37;

		public const string PageNameRoot = "Root";
		public const string PageNameFormat = "Page{0}";
		public const string PageTypeFormat = "{0} ({1})";

		/// <summary>
		/// These values are matched against the Description of pages and items in EvalPage,
		/// EvalItem, GetPageName and CheckError; any other value lands in the default branch of
		/// those switches, which treats the text as invalid. DescriptionPage is also the element
		/// name Save writes for each page.
		/// </summary>
		public const string DescriptionPage = "page";
		public const string DescriptionLanguage = "language";
		public const string DescriptionObject = "object";

		/// <summary>
		/// Engineering language index, -1 until the Language setter runs; the setter and
		/// SetGlobalText both derive _global from it.
		/// </summary>
		int _languageEng = -1;
		/// <summary>
		/// Global language index passed to GlobalText.ReplaceText and GetItemText; it is only
		/// refreshed by the Language setter and SetGlobalText, so text evaluated before either runs
		/// uses -1.
		/// </summary>
		int _global = -1;

		/// <summary>
		/// Derived from GetHashCode on each read rather than from stored state, so it carries no
		/// meaning beyond what GetHashCode returns for this object.
		/// </summary>
		public int Instance
			{
			get { return GetHashCode(); }
			}

		/// <summary>
		/// Flat list of watch items that UpdatePages refills by letting each file data append into
		/// it; LookupItem and UpdateItem rely on its element equality to find shared items.
		/// </summary>
		public List<WatchItem> Items { get; private set; }
		/// <summary>
		/// UpdatePages fills this with every page of every file data, while BuildCallPages narrows
		/// it to the pages reachable from the root; GetColumns and SetColumns depend on its order.
		/// </summary>
		public List<WatchPage> Pages { get; private set; }
		public GlobalText GlobalText { get; private set; }
		/// <summary>
		/// One entry per source; after the file and XML loaders run it is sorted by ascending
		/// Override.
		/// </summary>
		public List<WatchFileData> FileData { get; private set; }

		/// <summary>
		/// All collections and GlobalText are created here, so Reset and the loaders can clear and
		/// add without null checks.
		/// </summary>
		public WatchData()
			{
			GlobalText = new GlobalText();
			Items = new List<WatchItem>();
			Pages = new List<WatchPage>();
			FileData = new List<WatchFileData>();
			}

		/// <summary>
		/// Only the lists are cleared; GlobalText content and the language indices stay until a
		/// loader, UpdateText or the Language setter replaces them.
		/// </summary>
		public void Reset()
			{
			FileData.Clear();
			Pages.Clear();
			Items.Clear();
			}

		/// <summary>
		/// File-based load. The steps must run in this order: InitFileData creates the file data
		/// and reads their text files, and LoadFileData then reads the page files, builds the call
		/// tree from the root page and merges the text.
		/// </summary>
		public void Load(string project, string oem, string system, string[] desc, int seclvl, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida)
			{
			Reset();

			// Passing false sets EditMode false on the System entry, so it is left out of
			// FileDataDestinations.
			WatchFile[] arf = GetFiles(project, oem, system, false);
			InitFileData(arf, desc);
			LoadFileData(seclvl, otd, oida);
			}

		/// <summary>
		/// String-based load that builds a single main file data named Project from the given watch
		/// and text contents. The main-file defaults are set inline in the initializer rather than
		/// through InitMainFileData, so values read by fd.Load later override them.
		/// </summary>
		public void Load(string watch, string text, string[] desc, int language)
			{
			Reset();

			WatchFileData fd = new WatchFileData
				{
				Name = "Project",
				Override = 0,
				PageSeed = 0,
				EditMode = true,
				Languages = new GlobalText(),
				MappingJson = 1, MappingCloud = 1, SecurityVisible = 253, SecurityWrite = 253, Format = new WatchFormat(),
				};
			// Text is read and evaluated before the pages are loaded so the file data's languages
			// are in place when fd.Load runs.
			fd.Languages.Read(text);
			fd.Languages.LanguageDescriptions = desc;
			fd.Languages.EvalLangGlobal();

			fd.Load(watch);

			FileData.Add(fd);

			// UpdatePages must precede UpdateText, since UpdateText keeps only the text keys
			// referenced by the current Pages; with an empty Pages list GlobalText would end up
			// holding only the header entry, if there is one.
			UpdatePages();
			UpdateText();

			// GlobalText needs its language descriptions evaluated before the Language setter
			// below maps the language number to the indices it stores.
			this.GlobalText.LanguageDescriptions = desc;
			this.GlobalText.EvalLangGlobal();

			Language = language;
			}

		/// <summary>
		/// XML load with three layouts: a pages child becomes one Project file data; otherwise each
		/// file child with a name attribute becomes one file data; with neither, the node itself is
		/// read as the pages container. Project file data share the GlobalText instance as their
		/// Languages, so text read here is the same object they later use. Unlike the other loaders
		/// this one calls neither UpdateText nor the Language setter.
		/// </summary>
		public void Load(XmlNode item)
			{
			Reset();

			XmlNode pat = item.SelectSingleNode("globaltext");
			// Without a globaltext child the content is replaced by an empty dictionary, so text
			// from an earlier load does not carry over into this one.
			GlobalText.Content = ReferenceEquals(pat, null) ? new Dictionary<string, string[]>() : GlobalText.Load(item, pat.Name);

			XmlNode pan = item.SelectSingleNode("pages");
			if(ReferenceEquals(pan, null))
				{
				XmlNodeList lst = item.SelectNodes("file");
				// SelectNodes is checked for null as well as for zero matches; both fall back to
				// reading the node itself.
				if(ReferenceEquals(lst, null) || lst.Count == 0)
					{
					// Override -1 sorts this entry before any other in SortFileData.
					WatchFileData fdm = new WatchFileData { Name = "Project", Override = -1, Languages = this.GlobalText, };
					// Defaults are applied before Load so that values present in the XML overwrite
					// them.
					InitMainFileData(fdm);

					fdm.Load(item, true);

					FileData.Add(fdm);
					}
				else
					{
					// File nodes without attributes or without a name attribute are skipped
					// without any message. These file data get no Languages assignment here.
					foreach(XmlNode node in lst.Cast<XmlNode>())
						{
						XmlAttributeCollection attributes4 = node.Attributes;
						if(ReferenceEquals(attributes4, null))
							continue;

						XmlAttribute attribute4 = attributes4["name"];
						if(ReferenceEquals(attribute4, null))
							continue;

						WatchFileData fd = new WatchFileData { Name = attribute4.InnerText };
						InitMainFileData(fd);

						fd.Load(node, true);

						FileData.Add(fd);
						}
					}
				}
			else
				{
				WatchFileData fd = new WatchFileData { Name = "Project", Override = -1, Languages = this.GlobalText };
				InitMainFileData(fd);

				fd.Load(pan, true);

				FileData.Add(fd);
				}

			// Sorting puts file data in ascending Override order before UpdatePages collects their
			// pages.
			SortFileData();

			UpdatePages();
			}

		/// <summary>
		/// Writes a watchpages root holding a pages element and the global text. The pages element
		/// gets the main file data's attributes plus one page element per entry in Pages, whatever
		/// file data each page came from, so the result matches the pages layout that Load(XmlNode)
		/// reads.
		/// </summary>
		public XmlDocument Save()
			{
			XmlDocument doc = new XmlDocument { PreserveWhitespace = false };

			// The empty standalone argument leaves the standalone attribute out of the
			// declaration.
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));

			XmlNode nwp = doc.AppendChild(doc.CreateElement("watchpages"));

			XmlNode pan = nwp.AppendChild(doc.CreateElement("pages"));

			WatchFileData fd = GetMainFileData();
			// Without a main file data the pages element is written with no attributes.
			if(!ReferenceEquals(fd, null))
				fd.SaveAttributes(doc, pan);

			foreach(WatchPage page in Pages)
				{
				XmlNode nod = pan.AppendChild(doc.CreateElement(DescriptionPage));
				page.Save(doc, nod, null);
				}

			GlobalText.Save(doc, nwp);

			return doc;
			}

		/// <summary>
		/// Collects the text keys used by the pages in first-seen order without duplicates: keys in
		/// the page's ObjectText, then for each item the keys in its ObjectText and its enumeration
		/// key. max only sets the initial capacity. Example: a page text with key A and items using
		/// A and B plus enumeration key E give A, B, E.
		/// </summary>
		static IList<string> EvaluateGlobalTextKeys(IEnumerable<WatchPage> pages, int max)
			{
			List<string> keys = new List<string>(max);

			foreach(WatchPage page in pages)
				{
				List<string> lst0 = GlobalText.GetKeysFromText(page.ObjectText);
				// keys.Contains is a linear scan, so collecting grows quadratically with the
				// number of distinct keys.
				foreach(string key in lst0.Where(key => !keys.Contains(key))) { keys.Add(key); }

				foreach(WatchPageItem item in page.Items)
					{
					List<string> lst1 = GlobalText.GetKeysFromText(item.ObjectText);
					foreach(string key in lst1.Where(key => !keys.Contains(key))) { keys.Add(key); }

					// Items without a WatchItem, such as text items, contribute only the keys in
					// their object text.
					WatchItem wi = item.Item;
					if(ReferenceEquals(wi, null))
						continue;
					if(string.IsNullOrWhiteSpace(wi.EnumerationKey))
						continue;
					if(keys.Contains(wi.EnumerationKey))
						continue;

					keys.Add(wi.EnumerationKey);
					}
				}

			return keys;
			}

		/// <summary>
		/// Builds the reduced text table: the header entry first, then each requested key that
		/// content holds, in the order of keys. Keys missing from content are dropped without
		/// notice. Example: keys A, B, C with content holding A, C and the header add the header,
		/// then A, then C.
		/// </summary>
		static Dictionary<string, string[]> EvaluateGlobalText(IEnumerable<string> keys, IDictionary<string, string[]> content)
			{
			Dictionary<string, string[]> dic = new Dictionary<string, string[]>(content.Count);

			//add header string first
			string[] langs;
			if(content.TryGetValue("++HEADERKEY++", out langs))
				{
				// The header's first element is overwritten with the header key itself; the array
				// is shared with content, so content sees the change too.
				langs[0] = "++HEADERKEY++";
				dic.Add(langs[0], langs);
				}

			// The Where lambda fills the captured langs through TryGetValue, and because Where is
			// evaluated lazily one element at a time, langs holds the value for the current key
			// when the body adds it.
			foreach(string key in keys.Where(key => content.TryGetValue(key, out langs)))
				{
				dic.Add(key, langs);
				}

			return dic;
			}

		/// <summary>
		/// Rebuilds the merged text from every file data's own GlobalText, passed in descending
		/// Override order, then copies the main file data's language descriptions if it has them
		/// and recomputes the global index from the stored engineering language.
		/// </summary>
		public void SetGlobalText()
			{
			GlobalText[] arg = FileData.OrderByDescending(fd => fd.Override).Select(fd => fd.Languages).ToArray();
			GlobalText.MergeContent(arg);

			WatchFileData fdm = GetMainFileData();
			if(!ReferenceEquals(fdm, null))
				{
				string[] desc = fdm.Languages.LanguageDescriptions;
				if(!ReferenceEquals(desc, null))
					GlobalText.LanguageDescriptions = desc;
				}

			GlobalText.EvalLangGlobal();

			_global = GlobalText.GetGlobalLanguage(_languageEng);
			}

		/// <summary>
		/// Write-only: stores the engineering index GlobalText derives from the given language
		/// number, and the global index derived from that in turn. Both fields feed text
		/// replacement in EvalPage, EvalItem and GetPageName.
		/// </summary>
		public int Language
			{
			set
				{
				// If GlobalText is null the stored indices are left as they were.
				if(ReferenceEquals(GlobalText, null))
					return;

				_languageEng = GlobalText.GetEngineeringLanguage(value);
				_global = GlobalText.GetGlobalLanguage(_languageEng);
				}
			}

		/// <summary>
		/// Inserts global into text at pos without splitting a token. If pos lies inside an open
		/// &lt;% ... %&gt; key, the insertion moves just past the closing %&gt;; if no closing
		/// marker can be found, it goes to the end. A pos between % and t, T or N moves one
		/// further. An out-of-range pos returns text unchanged.
		/// </summary>
		public static string InsertObjectText(string text, string global, int pos)
			{
			if(pos < 0 || pos > text.Length)
				return text;

			string pre = text.Substring(0, pos);
			// Example: text ab<%key%>cd with pos 4. pre is ab<%, the last <% is at 2 so i1 is 4;
			// the rest key%>cd has %> at 3, so pos becomes 4+3+2 = 9 and global lands after %>,
			// before cd.
			int i1 = pre.LastIndexOf("<%", StringComparison.InvariantCultureIgnoreCase);
			if(i1 >= 0)
				{
				i1 += "<%".Length;
				string s2 = text.Substring(pos);
				int i2 = s2.IndexOf("%>", StringComparison.InvariantCultureIgnoreCase);
				// No closing marker after pos: if pre itself holds a %> after the last <%, that
				// key is already closed and pos stays; otherwise the key is unterminated and the
				// text is appended at the end.
				if(i2 < 0)
					{
					i2 = pre.IndexOf("%>", i1, StringComparison.InvariantCultureIgnoreCase);
					if(i2 < 0)
						pos = text.Length;
					}
				else
					{
					pos += i2 + "%>".Length;
					}
				}

			// Example: in A%tB with pos 2 the pair at 1..2 is %t, so pos becomes 3 and the result
			// is A%t, then global, then B. The check is case-sensitive and covers only %t, %T and
			// %N.
			if(pos > 0 && pos < text.Length)
				{
				string s3 = text.Substring(pos - 1, 2);
				if(string.Equals(s3, "%t") || string.Equals(s3, "%T") || string.Equals(s3, "%N"))
					pos++;
				}

			// After the moves above pos can equal text.Length, in which case global is appended.
			text = pos >= text.Length ? text + global : text.Insert(pos, global);

			return text;
			}

		/// <summary>
		/// Lists the watch and text files to load, Project first and System last, with an OEM entry
		/// between them only when oem is non-empty and names an existing directory. Project and OEM
		/// entries are always created editable; only the System entry takes the edit argument.
		/// </summary>
		public static WatchFile[] GetFiles(string project, string oem, string system, bool edit)
			{
			if (!string.IsNullOrEmpty(oem) && Directory.Exists(oem))
				{
				return new[]
					{
					new WatchFile("Project", 0, 0, true, Path.Combine(project, "WatchPages.xml"), Path.Combine(project, "ProjectText.csv")),
					new WatchFile("OEM", 1, 10000, true, Path.Combine(oem, "WatchPagesSystemOEM.xml"), Path.Combine(oem, "OemText.csv")),
					new WatchFile("System", 2, 32000, edit, Path.Combine(system, "WatchPagesSystem.xml"), Path.Combine(system, "SystemText.csv")),
					};
				}
			else
				{
				return new[]
					{
					new WatchFile("Project", 0, 0, true, Path.Combine(project, "WatchPages.xml"), Path.Combine(project, "ProjectText.csv")),
					new WatchFile("System", 2, 32000, edit, Path.Combine(system, "WatchPagesSystem.xml"), Path.Combine(system, "SystemText.csv")),
					};
				}
			}

		/// <summary>
		/// Replaces FileData with one entry per WatchFile, each with its own GlobalText reading
		/// that file's language file. The Select is lazy, so each WatchFileData is created when the
		/// foreach reaches it; defaults are applied before it is added, and its text is read,
		/// described and evaluated right after.
		/// </summary>
		public void InitFileData(IEnumerable<WatchFile> files, string[] desc)
			{
			FileData.Clear();

			IEnumerable<WatchFileData> fds = files.Select(wfn => new WatchFileData
				{
				Name = wfn.Name,
				Override = wfn.Override,
				PageSeed = wfn.PageSeed,
				EditMode = wfn.EditMode,
				File = wfn.File,
				Languages = new GlobalText { TextFiles = new[] { wfn.Lang } },
				});

			foreach(WatchFileData fd in fds)
				{
				InitMainFileData(fd);

				FileData.Add(fd);

				fd.Languages.Read();
				fd.Languages.LanguageDescriptions = desc;
				fd.Languages.EvalLangGlobal();
				}
			}

		/// <summary>
		/// Applies the no-project mapping defaults only to the main file data; anything set before
		/// this call is overwritten, so the callers run it before the file data loads its own
		/// settings.
		/// </summary>
		public void InitMainFileData(WatchFileData fd)
			{
			if(!fd.IsMain()) return;
			//Defaults to support mapping for devices which use no project.
			fd.MappingJson = 1;
			fd.MappingCloud = 1;
			fd.SecurityVisible = 253;
			fd.SecurityWrite = 253;
			fd.Format = new WatchFormat();
			}

		/// <summary>
		/// Orders by ascending Override using the difference as comparer; List.Sort is not stable,
		/// so entries with equal Override may change places.
		/// </summary>
		public void SortFileData()
			{
			FileData.Sort((fd1, fd2) => fd1.Override - fd2.Override);
			}

		/// <summary>
		/// FirstOrDefault returns null when no file data is main, which callers such as
		/// BuildMapping, SaveMapping and CheckError treat as nothing to do.
		/// </summary>
		public WatchFileData GetMainFileData()
			{
			return FileData.FirstOrDefault(fd => fd.IsMain());
			}

		public WatchFileData GetSystemFileData()
			{
			return FileData.FirstOrDefault(fd => fd.IsSystem());
			}

		/// <summary>
		/// Loads every file data's page file, then sorts and rebuilds Pages and Items;
		/// BuildCallPages then narrows Pages to those reachable from the root, and UpdateText runs
		/// last so only the text keys of those pages are kept.
		/// </summary>
		public void LoadFileData(int seclvl, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida)
			{
			foreach(WatchFileData fd in FileData) { fd.Load(); }

			SortFileData();

			UpdatePages();
			BuildCallPages(seclvl, otd, oida);
			UpdateText();
			}

		/// <summary>
		/// Changes the language set: each file data gets the new descriptions before re-reading its
		/// text, the merged text is rebuilt, and the Language setter recomputes the indices against
		/// the new descriptions.
		/// </summary>
		public void UpdateLanguage(string[] descriptions, int language)
			{
			if(!ReferenceEquals(FileData, null))
				{
				foreach(WatchFileData fd in FileData)
					{
					fd.Languages.LanguageDescriptions = descriptions;
					fd.Languages.Read();
					fd.Languages.EvalLangGlobal();
					}
				}

			if(!ReferenceEquals(GlobalText, null))
				GlobalText.LanguageDescriptions = descriptions;

			UpdateText();

			Language = language;
			}

		/// <summary>
		/// Replaces Pages with the distinct pages met while building the call tree, so pages not
		/// reachable from the root through visible, available links are removed. Distinct keeps the
		/// first occurrence of each page in the tree's enumeration order.
		/// </summary>
		void BuildCallPages(int seclvl, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida)
			{
			Tree<WatchNode> tree = BuildCallTree(seclvl, otd, oida, true);

			Pages.Clear();
			Pages.AddRange(tree.Select(n => n.Page).Distinct());
			}

		/// <summary>
		/// The root node uses the root page name for Name, Inherit and Path; child paths are built
		/// by appending / and the child key to the parent's Path.
		/// </summary>
		Tree<WatchNode> BuildCallTree(int seclvl, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida, bool read)
			{
			Tree<WatchNode> tree = new Tree<WatchNode>();

			WatchPage page = RootPage;

			WatchNode node = new WatchNode
				{
				Name = page.Name,
				Inherit = page.Name,
				Path = page.Name,
				Page = page,
				Parent = page.FileData,
				};

			Tree<WatchNode>.Node parent = tree.SetRoot(node);

			_BuildTree(parent, page, seclvl, otd, oida, read);

			return tree;
			}

		/// <summary>
		/// Depth-first walk from rpg. For each available item that links to a page visible at
		/// seclvl, a child node is added under node unless a sibling with the same key exists;
		/// recursion into the child stops when the key already appears on the ancestor chain, so
		/// cyclic links are recorded once without looping.
		/// </summary>
		void _BuildTree(Tree<WatchNode>.Node node, WatchPage rpg, int seclvl, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida, bool read)
			{
			// For inherited pages the items are evaluated first with the node's inherited object,
			// using oida for both instance data arguments and no handler, so the Avail filter
			// below reflects that instance. Without read no evaluation happens and the current
			// Avail values are used.
			if(read && rpg.Inherited)
				EvalPage(rpg, oida, oida, otd, null, seclvl, node.Value.InheritId);

			foreach(WatchPageItem item in rpg.Items.Where(i => i.Avail))
				{
				ObjectId inh = null;
				string pg = item.Page;

				WatchPage page = GetVisiblePage(pg, seclvl);
				if(!ReferenceEquals(page, null))
					{
					// For an inherited target the object id comes from the parent's inherited id
					// when the current page is itself inherited, otherwise from the item's
					// WatchItem and then its WatchText, the latter winning when both are set.
					if(page.Inherited)
						{
						if(rpg.Inherited)
							{
							inh = node.Value.InheritId;
							}
						else
							{
							WatchItem wi = item.Item;
							if(!ReferenceEquals(wi, null))
								{
								inh = wi.ObjectId;
								}
							WatchText wt = item.Text;
							if(!ReferenceEquals(wt, null))
								{
								inh = wt.ObjectId;
								}
							}

						if(!ReferenceEquals(inh, null) && inh.Valid)
							{
							// The key becomes the page name, a vertical bar and the id without
							// member, so the same inherited page reached for different objects
							// yields distinct sibling keys and paths; an invalid or missing id
							// leaves the plain page name.
							pg += '|' + inh.BuildNoMember();
							}
						}

					if(!NodeExists(node, pg))
						{
						// Checked before the node is added: a key already on the ancestor chain
						// still gets a leaf node here, but no subtree.
						bool exists = NodeExistsAncestors(node, pg);

						string path = node.Value.Path + '/' + pg;

						WatchNode n = new WatchNode
							{
							Name = page.Name,
							Inherit = pg,
							Path = path,
							Page = page,
							InheritId = inh,
							Parent = page.FileData,
							};

						Tree<WatchNode>.Node trn = node.Add(n);

						if(exists) continue;

						_BuildTree(trn, page, seclvl, otd, oida, read);
						}
					}
				}
			}

		/// <summary>
		/// Walks from node to the root through Parent, comparing each node with pg via
		/// WatchNode.Equals in Name mode; the root's null Parent ends the recursion.
		/// </summary>
		static bool NodeExistsAncestors(Tree<WatchNode>.Node node, string pg)
			{
			return node.Value.Equals(pg, WatchNode.PageType.Name) || !ReferenceEquals(node.Parent, null) && NodeExistsAncestors(node.Parent, pg);
			}

		/// <summary>
		/// Only the direct children are checked, comparing the Inherit key with ordinal equality.
		/// </summary>
		static bool NodeExists(Tree<WatchNode>.Node parent, string pg)
			{
			return parent.Nodes.Any(node => string.Equals(node.Value.Inherit, pg));
			}

		/// <summary>
		/// Merges the text dictionaries of all file data passed in descending Override order, then
		/// keeps only the header and the keys the current Pages use. The second tuple value is not
		/// read here.
		/// </summary>
		void UpdateText()
			{
			List<Dictionary<string, string[]>> lst = FileData.OrderByDescending(f => f.Override).Select(f => f.Languages.Content).ToList();

			Tuple<Dictionary<string, string[]>, bool> tuple = GlobalText.MergeContent(lst);

			List<WatchPage> pages = Pages.ToList();
			IList<string> keys = EvaluateGlobalTextKeys(pages, tuple.Item1.Count);

			GlobalText.Content = EvaluateGlobalText(keys, tuple.Item1);
			}

		/// <summary>
		/// Rebuilds Pages from all file data and refills Items from scratch; Items must be cleared
		/// before the loop because each file data appends its items into the shared list.
		/// </summary>
		public void UpdatePages()
			{
			List<WatchPage> pages = WatchFileData.GetAllPages(FileData);

			Pages.Clear();
			Pages.AddRange(pages);

			Items.Clear();

			foreach(WatchFileData fd in FileData)
				{
				fd.UpdateList();
				fd.UpdateList(Items);
				}
			}

		public IEnumerable<string> FileDataNames { get { return FileData.Select(fd => fd.Name); } }

		/// <summary>
		/// Only file data in edit mode are offered; UpdateSystem can change that for the System
		/// entry.
		/// </summary>
		public IEnumerable<string> FileDataDestinations { get { return FileData.Where(fd => fd.EditMode).Select(fd => fd.Name); } }

		/// <summary>
		/// Returns the last path segment, for example Root/Motor gives Motor; a path without / is
		/// returned whole.
		/// </summary>
		public static string NameFromPath(string path)
			{
			return string.IsNullOrEmpty(path) ? string.Empty : path.Split('/').LastOrDefault();
			}

		/// <summary>
		/// Splits the last path segment at | into page name and object id: for Root/Motor|7 the
		/// page name is Motor and the id is built from 7. Returns null for an empty or whitespace
		/// path or when the last segment is blank, as with a trailing /. Parts after a second | are
		/// ignored.
		/// </summary>
		public static Tuple<string, ObjectId> NameFromPathObject(string path)
			{
			if(string.IsNullOrWhiteSpace(path))
				return null;

			string[] names = path.Split('/');

			string name = names.LastOrDefault();
			if(string.IsNullOrWhiteSpace(name))
				return null;

			string[] page = name.Split('|');

			string nam = page[0];
			ObjectId oid = page.Length > 1 ? new ObjectId(page[1], -1) : null;

			return new Tuple<string, ObjectId>(nam, oid);
			}

		/// <summary>
		/// An empty path yields page alone, so the first segment carries no leading /.
		/// </summary>
		public static string BuildPath(string path, string page)
			{
			return string.IsNullOrEmpty(path) ? page : path + '/' + page;
			}

		/// <summary>
		/// Drops the last segment: Root/Motor gives Root. A path without / is returned unchanged,
		/// so the parent of Root is Root itself, not an empty string.
		/// </summary>
		public static string ParentPath(string path)
			{
			if(string.IsNullOrEmpty(path))
				return string.Empty;

			int index = path.LastIndexOf('/');
			if(index < 0)
				return path;

			path = path.Substring(0, index);
			return path;
			}

		/// <summary>
		/// Adds wp to the item's referrers only if the list does not already contain it, keeping
		/// entries unique.
		/// </summary>
		public static void UpdatePage(WatchItem wi, WatchPage wp)
			{
			if(!wi.ReferredPages.Contains(wp))
				wi.ReferredPages.Add(wp);
			}

		/// <summary>
		/// Replaces oldpage in place so the list order is kept; if oldpage is not referred, newpage
		/// is not added either.
		/// </summary>
		public static void UpdatePage(WatchItem wi, WatchPage oldpage, WatchPage newpage)
			{
			int index = wi.ReferredPages.IndexOf(oldpage);
			if(index >= 0)
				{
				wi.ReferredPages.RemoveAt(index);
				wi.ReferredPages.Insert(index, newpage);
				}
			}

		/// <summary>
		/// Only the first occurrence is removed; absent pages are ignored.
		/// </summary>
		public static void DeletePage(WatchItem wi, WatchPage wp)
			{
			int index = wi.ReferredPages.IndexOf(wp);
			if(index >= 0)
				wi.ReferredPages.RemoveAt(index);
			}

		/// <summary>
		/// Renames links from oldname to newname across all pages, limited to links belonging to
		/// the given file data; blank names do nothing.
		/// </summary>
		public void ReplacePageLink(string oldname, string newname, string filedata)
			{
			if(string.IsNullOrWhiteSpace(oldname) || string.IsNullOrWhiteSpace(newname))
				return;

			foreach(WatchPage page in Pages)
				_ReplaceLink(page, oldname, newname, filedata);
			}

		/// <summary>
		/// Home is changed only on pages of filedata. Item links are changed on every page, but
		/// only when a page named newname already exists in Pages and belongs to filedata, so the
		/// renamed page must be in Pages before this runs.
		/// </summary>
		void _ReplaceLink(WatchPage wp, string oldname, string newname, string filedata)
			{
			if(string.Equals(wp.Home, oldname) && string.Equals(wp.FileData, filedata))
				wp.Home = newname;

			WatchPage p = GetPage(newname);
			if(!ReferenceEquals(p, null) && string.Equals(p.FileData, filedata))
				{
				foreach(WatchPageItem item in wp.Items.Where(it => string.Equals(it.Page, oldname)))
					item.Page = newname;
				}
			}

		/// <summary>
		/// True only when data parses as XML whose root element carries a key attribute equal to
		/// key (ordinal). Empty input and malformed XML give false; other exceptions are not
		/// caught.
		/// </summary>
		public static bool HasData(string data, string key)
			{
			bool b = false;

			if(string.IsNullOrEmpty(data))
				return false;

			// A null XmlResolver keeps the parser from fetching external resources referenced by
			// the markup.
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };

			try
				{
				doc.LoadXml(data);

				XmlElement node = doc.DocumentElement;
				if(!ReferenceEquals(node, null))
					{
					XmlAttribute attr = node.Attributes["key"];
					b = !ReferenceEquals(attr, null) && string.Equals(attr.InnerText, key);
					}
				}
			catch(XmlException)
				{
				b = false;
				}

			return b;
			}

		/// <summary>
		/// Returns the root element itself when its key attribute matches, otherwise null; the node
		/// stays attached to the document parsed here.
		/// </summary>
		public static XmlNode GetData(string data, string key)
			{
			if (string.IsNullOrEmpty(data))
				return null;

			XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };

			try
				{
				doc.LoadXml(data);

				XmlElement node = doc.DocumentElement;
				if (!ReferenceEquals(node, null))
					{
					XmlAttribute attr = node.Attributes["key"];
					if (!ReferenceEquals(attr, null) && string.Equals(attr.InnerText, key))
						return node;
					}
				}
			catch (XmlException)
				{
				return null;
				}

			return null;
			}

		/// <summary>
		/// name is an XPath evaluated relative to the matched root, and the first match or null is
		/// returned.
		/// </summary>
		public static XmlNode GetData(string data, string key, string name)
			{
			XmlNode node = GetData(data, key);
			if (ReferenceEquals(node, null))
				return null;

			return node.SelectSingleNode(name);
			}

		/// <summary>
		/// config is passed to XmlDocument.Load, so it is a file path or URI rather than XML text.
		/// Empty input, a missing root or version attribute, and XML or IO errors give 0.
		/// </summary>
		public static int GetVersion(string config)
			{
			if(string.IsNullOrEmpty(config))
				return 0;

			XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
			try
				{
				doc.Load(config);

				XmlElement node = doc.DocumentElement;
				if(!ReferenceEquals(node, null))
					{
					XmlAttribute attr = node.Attributes["version"];
					if(!ReferenceEquals(attr, null))
						return ConvertString.ToInt32(attr.InnerText, 0);
					}
				}
			catch(XmlException)
				{
				return 0;
				}
			catch(IOException)
				{
				return 0;
				}

			return 0;
			}

		/// <summary>
		/// IndexOf uses element equality, so the returned object is the stored instance equal to
		/// wi, which may be a different object from wi; null if none matches.
		/// </summary>
		public WatchItem LookupItem(WatchItem wi)
			{
			int index = Items.IndexOf(wi);
			if(index < 0)
				return null;

			return Items[index];
			}

		/// <summary>
		/// True when any page item's WatchItem has an object id equal to obj; text items are not
		/// considered.
		/// </summary>
		public bool HasObject(ObjectId obj)
			{
			return Pages.Any(pg => pg.Items.Where(wpi => !ReferenceEquals(wpi.Item, null)).Select(wpi => wpi.Item.ObjectId).Contains(obj));
			}

		public bool HasRoot { get { return !ReferenceEquals(RootPage, null); } }

		/// <summary>
		/// Exact, case-sensitive name match; blank names are never found.
		/// </summary>
		public bool HasPage(string name)
			{
			return !string.IsNullOrWhiteSpace(name) && Pages.Any(wp => string.Equals(wp.Name, name));
			}

		/// <summary>
		/// Blank names and the root page's name map to the main file data; any other name goes to
		/// the first file data that reports the page, in FileData order, or null.
		/// </summary>
		public WatchFileData GetFileDataForPage(string name)
			{
			if (string.IsNullOrWhiteSpace(name) || string.Equals(RootPage.Name, name))
				return FileData.FirstOrDefault(fd => fd.IsMain());

			return FileData.FirstOrDefault(fd => fd.HasPage(name));
			}

		/// <summary>
		/// Swaps wiOld for wiNew in Items and on every page item that refers to wiOld by reference.
		/// If an item equal to wiNew is already listed, that instance is used instead and wiNew is
		/// not added, so equal items stay shared. Returns false without touching the pages when
		/// wiOld is not in Items.
		/// </summary>
		public bool UpdateItem(WatchItem wiOld, WatchItem wiNew)
			{
			int index = Items.IndexOf(wiOld);
			if(index >= 0)
				{
				Items.RemoveAt(index);
				int all = Items.IndexOf(wiNew);
				if(all >= 0)
					wiNew = Items[all];
				else
					Items.Add(wiNew);

				List<WatchPage> pages = Pages.ToList();
				IEnumerable<WatchPageItem> items = pages.SelectMany(wp => wp.Items.Where(i => !ReferenceEquals(i.Item, null) && ReferenceEquals(i.Item, wiOld)));
				foreach(WatchPageItem item in items)
					item.Item = wiNew;

				return true;
				}

			return false;
			}

		/// <summary>
		/// Finds a free mapping id derived from name: first the validated upper-case name, then
		/// with a counter prefix 1-, 2- and so on, compared against existing mappings
		/// case-insensitively. Example: name temp with TEMP and 1-TEMP taken returns 2-TEMP.
		/// Validation cuts to 15 characters, so the prefix pushes characters off the end: a taken
		/// ABCDEFGHIJKLMNO becomes 1-ABCDEFGHIJKLM. An empty name returns an empty id.
		/// </summary>
		public static string SetDefaultMappingId(IList<WatchItem> items, string name)
			{
			if(string.IsNullOrEmpty(name))
				return string.Empty;

			uint ci = 0;
			while(true)
				{
				string map = name.ToUpper();
				if(ci > 0)
					map = string.Format("{0}-{1}", ci, map);

				map = ValidateMappingId(map);

				if(items.All(i => !string.Equals(i.Mapping, map, StringComparison.OrdinalIgnoreCase)))
					return map;

				ci++;
				}
			}

		/// <summary>
		/// Only an empty mapping is filled, using the display name and all current Items as the set
		/// of ids to avoid.
		/// </summary>
		public void SetDefaultMappingId(WatchItem wi)
			{
			if(string.IsNullOrEmpty(wi.Mapping))
				wi.Mapping = SetDefaultMappingId(Items, wi.DisplayName);
			}

		/// <summary>
		/// For a non-inherited page, takes the items whose mapping matches no entry in Items and
		/// hands them to SetDefaultMappingId, which still assigns only to items whose Mapping is
		/// empty.
		/// </summary>
		public void UpdateMapping(WatchPage wp)
			{
			if(wp.Inherited)
				return;

			IEnumerable<WatchPageItem> items = wp.Items.Where(wpi => !ReferenceEquals(wpi.Item, null) && Items.All(wi => !String.Equals(wi.Mapping, wpi.Item.Mapping, StringComparison.OrdinalIgnoreCase)));
			foreach(WatchPageItem i in items)
				SetDefaultMappingId(i.Item);
			}

		/// <summary>
		/// Searched on every access; null when no page is flagged Root, which HasRoot reports.
		/// </summary>
		public WatchPage RootPage { get { return Pages.Find(p => p.Root); } }

		public WatchPage GetPage(string name)
			{
			return string.IsNullOrEmpty(name) ? null : Pages.Find(pg => string.Equals(pg.Name, name));
			}

		/// <summary>
		/// Same lookup as GetPage, but a page that is not visible at level counts as missing.
		/// </summary>
		public WatchPage GetVisiblePage(string name, int level)
			{
			return string.IsNullOrEmpty(name) ? null : Pages.Find(pg => string.Equals(pg.Name, name) && pg.IsVisible(level));
			}

		public IList<WatchPage> GetVisblePages(int level)
			{
			return Pages.Where(wp => wp.IsVisible(level)).ToList();
			}

		public IList<WatchPage> GetVisblePages(int level, IList<string> pages)
			{
			return Pages.Where(wp => wp.IsVisible(level) && pages.Contains(wp.Name)).ToList();
			}

		public IList<WatchPage> GetDirectPages()
			{
			return Pages.Where(wp => !wp.Inherited).ToList();
			}

		/// <summary>
		/// Collects each page whose Home is name or that has an item linking to name, once each and
		/// in Pages order; the lst.Contains test inside FirstOrDefault keeps a page whose Home
		/// already matched from being added again.
		/// </summary>
		public IList<WatchPage> GetReferences(string name)
			{
			List<WatchPage> lst = new List<WatchPage>(Pages.Count);

			foreach(WatchPage wp in Pages)
				{
				if(string.Equals(wp.Home, name))
					{
					if(!lst.Contains(wp))
						lst.Add(wp);
					}

				WatchPageItem item = wp.Items.FirstOrDefault(i => string.Equals(i.Page, name) && !lst.Contains(wp));
				if(!ReferenceEquals(item, null))
					lst.Add(wp);
				}

			return lst;
			}

		/// <summary>
		/// Uses the same single-level search as GetReferences: only pages with a direct Home or
		/// item link to name are returned.
		/// </summary>
		public IList<WatchPage> GetReferencesDeep(string name)
			{
			List<WatchPage> lst = new List<WatchPage>(Pages.Count);

			foreach(WatchPage wp in Pages)
				{
				if(string.Equals(wp.Home, name))
					{
					if(!lst.Contains(wp))
						lst.Add(wp);
					}

				WatchPageItem item = wp.Items.FirstOrDefault(i => string.Equals(i.Page, name) && !lst.Contains(wp));
				if(!ReferenceEquals(item, null))
					lst.Add(wp);
				}

			return lst;
			}

		/// <summary>
		/// Single pass over available items that link to a page: a link to a page absent from pages
		/// becomes unavailable, links to inherited pages keep their state, and other links take the
		/// target's availability combined with whether it has any available item. Since Avail
		/// changes while iterating, a change reaches items linking to the changed page only if they
		/// are visited later.
		/// </summary>
		public static void EvalPages(IList<WatchPage> pages)
			{
			foreach(WatchPageItem wpi in pages.SelectMany(wp => wp.Items).Where(i => i.Avail && !string.IsNullOrEmpty(i.Page)))
				{
				WatchPage page = pages.FirstOrDefault(pg => string.Equals(pg.Name, wpi.Page));
				if(ReferenceEquals(page, null))
					{
					wpi.Avail = false;
					continue;
					}

				if(page.Inherited)
					continue;

				// A page is only available if the page has available items
				wpi.Avail = page.Avail && page.Items.Any(i => i.Avail);
				}
			}

		/// <summary>
		/// Passing only the visible pages means links to pages hidden at seclvl count as missing
		/// and are switched off.
		/// </summary>
		public void EvalPages(int seclvl)
			{
			EvalPages(GetVisblePages(seclvl));
			}

		/// <summary>
		/// Like EvalPages but against this object's Pages and aware of instances. el records
		/// whether the item resolves to a valid object, using inherit in place of its own id on an
		/// inherited page. Links to inherited pages stay available when el holds and are switched
		/// off in navigation mode otherwise; links to other pages can only be switched off here,
		/// never back on.
		/// </summary>
		public void SetItems(WatchPage wp, bool navigation, ObjectId inherit = null)
			{
			foreach(WatchPageItem wpi in wp.Items.Where(i => i.Avail && !string.IsNullOrEmpty(i.Page)))
				{
				bool el = false;

				WatchItem wi = wpi.Item;
				WatchText wt = wpi.Text;
				if(!ReferenceEquals(wi, null))
					{
					ObjectId id = wi.ObjectId;
					if (wp.Inherited && ObjectId.IsValid(inherit))
						id = inherit;
					if (ObjectId.IsValid(id))
						el = true;
					}
				else if(!ReferenceEquals(wt, null))
					{
					ObjectId id = wt.ObjectId;
					if(wp.Inherited && ObjectId.IsValid(inherit))
						id = inherit;
					if(ObjectId.IsValid(id))
						el = true;
					}

				WatchPage pg = GetPage(wpi.Page);
				if(ReferenceEquals(pg, null))
					{
					wpi.Avail = false;
					continue;
					}

				if(pg.Inherited)
					{
					if(el)
						continue;

					if(navigation)
						wpi.Avail = false;
					}
				else
					{
					// A page is only available if the page has available items
					wpi.Avail &= pg.Avail && pg.Items.Any(i => i.Avail);
					}
				}
			}

		/// <summary>
		/// Recomputes one item's availability from scratch: it starts available and each check
		/// below can only turn it off.
		/// </summary>
		public void EvalObjectAvail(WatchPage wp, WatchPageItem wpi, int level, Objects.ObjectInstanceData oidl, Objects.ObjectInstanceData oida, ObjectId inherit)
			{
			wpi.Avail = true;

			// more secure items are not available

			if(wpi.SecLevel >= 0 && level > wpi.SecLevel)
				{
				// Example: SecLevel 2 with level 3 hides the item, while level 2 or a SecLevel of
				// -1 keeps it; higher level numbers mean less access.
				wpi.Avail = false;
				return;
				}

			// check if the instance is available

			WatchItem wi = wpi.Item;
			WatchText wt = wpi.Text;
			ObjectId obj = null;
			if(!ReferenceEquals(wi, null))
				{
				// On an inherited page a valid inherit replaces the item's own id. A watch item
				// without a valid id is unavailable, while a text item without one stays available
				// unless the page-link check below applies.
				obj = wp.Inherited && ObjectId.IsValid(inherit) ? inherit : wi.ObjectId;
				if(!ObjectId.IsValid(obj))
					wpi.Avail = false;
				}
			else if(!ReferenceEquals(wt, null))
				{
				obj = wp.Inherited && ObjectId.IsValid(inherit) ? inherit : wt.ObjectId;
				}

			if(ObjectId.IsValid(obj))
				{
				// A valid object whose display name resolves empty makes the item unavailable.
				string name = Objects.GetDisplayName(obj, oidl, oida);
				if(string.IsNullOrEmpty(name))
					wpi.Avail = false;
				}

			// inherited pages without instances are also not available

			if(!string.IsNullOrEmpty(wpi.Page) && !ObjectId.IsValid(obj))
				{
				// A link to an inherited page without a valid object is switched off.
				WatchPage page = GetPage(wpi.Page);
				if(!ReferenceEquals(page, null) && page.Inherited)
					wpi.Avail = false;
				}
			}

		/// <summary>
		/// Assigns |-separated widths to Pages by index: a|b|c sets the first three pages; surplus
		/// values are ignored and pages beyond the list keep theirs. It pairs with GetColumns, so
		/// Pages must be in the same order on both calls.
		/// </summary>
		public void SetColumns(string widths)
			{
			if(string.IsNullOrEmpty(widths))
				return;

			string[] strs = widths.Split('|');
			for(int i = 0; i < strs.Length && i < Pages.Count; i++)
				{
				WatchPage wp = Pages[i];
				wp.ColumnWidths = strs[i];
				}
			}

		public string GetColumns()
			{
			IEnumerable<string> strs = Pages.Select(wp => wp.ColumnWidths);
			return string.Join('|'.ToString(CultureInfo.InvariantCulture), strs);
			}

		/// <summary>
		/// Formats each entry as Number-Prio and joins them with semicolons; an empty list gives an
		/// empty string.
		/// </summary>
		public static string PrintPageId(List<WatchItemMap.Page> map)
			{
			return map.Count > 0 ? string.Join(";", map.Select(page => string.Format("{0}-{1}", page.Number, page.Prio))) : string.Empty;
			}

		/// <summary>
		/// Uses the main file data's JSON and cloud switches and its visible and write levels as
		/// defaults; returns null without a main file data.
		/// </summary>
		public List<WatchItemMap> BuildMapping()
			{
			WatchFileData fd = GetMainFileData();
			if(ReferenceEquals(fd, null))
				return null;

			return BuildMapping(Pages.ToList(), fd.MappingJson > 0, fd.MappingCloud > 0, fd.SecurityVisible, fd.SecurityWrite, Items.Count);
			}

		/// <summary>
		/// Builds one WatchItemMap per distinct item across all pages, collecting for each its JSON
		/// and cloud page references with priority and position. Page switches below zero fall back
		/// to the defaults, item switches below zero to the page's. An item met again on a page
		/// with different effective security levels is flagged invalid for the mapping kinds
		/// enabled there; an item on pages with level 3 and level 5 gets InvalidJson on its second
		/// reference.
		/// </summary>
		static List<WatchItemMap> BuildMapping(IEnumerable<WatchPage> pages, bool mapJson, bool mapCloud, int level, int secwrite, int max)
			{
			List<WatchItemMap> mapJsons = new List<WatchItemMap>(max);
			int prioJson = 0;
			int prioCloud = 0;
			foreach(WatchPage page in pages)
				{
				bool js = page.MappingJson < 0 ? mapJson : page.MappingJson > 0;
				bool cd = page.MappingCloud < 0 ? mapCloud : page.MappingCloud > 0;

				// Inherited pages get no item entries but still advance the priority counters,
				// keeping them in step with WriteMappingJsonPages and WriteMappingCloudPages,
				// which count the same pages under the same switches.
				if(page.Inherited)
					{
					if(js)
						prioJson++;
					if(cd)
						prioCloud++;
					continue;
					}

				int lvl = page.SecurityLevel < 0 ? level : page.SecurityLevel;
				int wlvl = page.SecurityLevelWrite < 0 ? secwrite : page.SecurityLevelWrite;

				// pn counts only items with a WatchItem, so text items take no position.
				int pn = 0;
				foreach(WatchPageItem item in page.Items)
					{
					WatchItem wi = item.Item;
					if(ReferenceEquals(wi, null))
						continue;

					bool invalid = false;

					WatchItemMap im = new WatchItemMap(wi, item.SecLevel, lvl, wlvl);
					// IndexOf uses WatchItemMap equality to find an earlier record for the same
					// item; when one exists, that earlier record, not the one just built, is
					// compared and extended.
					int index = mapJsons.IndexOf(im);
					if(index >= 0)
						{
						im = mapJsons[index];
						int plvl = page.SecurityLevel < 0 ? level : page.SecurityLevel;
						int pwlvl = page.SecurityLevelWrite < 0 ? secwrite : page.SecurityLevelWrite;
						if(im.SecLevelPage != plvl || im.SecLevelWritePage != pwlvl)
							invalid = true;
						}
					else
						{
						mapJsons.Add(im);
						}

					// The item's own switch overrides the page's when it is zero or above; a page
					// reference is added only where mapping is enabled, and invalid marks only
					// that kind.
					if(wi.MappingJson < 0 ? js : wi.MappingJson > 0)
						{
						WatchItemMap.Page p1 = new WatchItemMap.Page(page.Name, prioJson, pn);
						im.PagesJson.Add(p1);

						if(invalid)
							im.InvalidJson = true;
						}

					if(wi.MappingCloud < 0 ? cd : wi.MappingCloud > 0)
						{
						WatchItemMap.Page p2 = new WatchItemMap.Page(page.Name, prioCloud, pn);
						im.PagesCloud.Add(p2);

						if(invalid)
							im.InvalidCloud = true;
						}

					pn++;
					}

				// Counters advance for each page whose switch is on, whether or not the page had
				// items.
				if(js)
					prioJson++;

				if(cd)
					prioCloud++;
				}

			return mapJsons;
			}

		/// <summary>
		/// Builds one WatchCovMap per object id from items whose CovType is No or Value2, feeding
		/// every occurrence's threshold into it and finalising each entry afterwards. An item
		/// without its own mapping threshold (NaN) takes one derived from the read member's
		/// HighLimit in oida, when that instance data and member exist.
		/// </summary>
		static List<WatchCovMap> BuildCovMapping(IEnumerable<WatchPage> pages, Objects.ObjectInstanceData oida, int max)
			{
			List<WatchCovMap> mapCovs = new List<WatchCovMap>(max);

			foreach(WatchPage page in pages)
				{
				foreach(WatchItem wi in page.Items.Select(i => i.Item).Where(i => !ReferenceEquals(i, null) && (i.CovType == CovType.No || i.CovType == CovType.Value2)))
					{
					WatchCovMap cv = new WatchCovMap(wi.ObjectId);
					int index = mapCovs.IndexOf(cv);
					if(index < 0)
						mapCovs.Add(cv);
					else
						cv = mapCovs[index];

					float cov = wi.MappingCov;

					if(float.IsNaN(cov) && !ReferenceEquals(oida, null))
						{
						ObjectId mol = new ObjectId(wi.ObjectId, wi.MemberRead);
						Objects.MemberInstanceData mid = oida.Get(mol);
						if(!ReferenceEquals(mid, null))
							{
							// The absolute high limit is used, so negative limits map like
							// positive ones.
							double limit = Math.Abs(mid.HighLimit);
							cov = Limit2Cov(limit);
							}
						}

					cv.Update(wi, cov);
					}
				}

			foreach(WatchCovMap cv in mapCovs)
				cv.Update();

			return mapCovs;
			}

		/// <summary>
		/// Maps a limit range to a threshold in steps. Below 90: floor((x+10)/10)*0.05, so 0 gives
		/// 0.05, 25 gives 0.15 and 89 gives 0.45. Below 1000: floor((x+50)/50)*0.25, so 100 gives
		/// 0.75 and 999 gives 5.0. From 1000: floor((x+100)/100)*0.15, so 1000 gives 1.65. A range
		/// equal to float.MaxValue, or NaN, which fails every comparison, keeps 0.1.
		/// </summary>
		public static float Limit2Cov(double limitRange)
			{
			float cov = 0.1F;
			if(limitRange < 90)
				cov = (float)(Math.Floor((limitRange + 10) / 10) * 0.05);
			else if(limitRange < 1000)
				cov = (float)(Math.Floor((limitRange + 50) / 50) * 0.25);
			else if(Math.Abs(limitRange - Single.MaxValue) > Single.Epsilon)
				cov = (float)(Math.Floor((limitRange + 100) / 100) * 0.15);
			return cov;
			}

		/// <summary>
		/// Parses number|text entries into a map sorted by number, skipping entries with fewer than
		/// two parts and numbers of 16384 and above; a null sequence gives an empty map. The page
		/// writers only use entries with non-negative numbers.
		/// </summary>
		static IDictionary<int, string> GetLanguages(IEnumerable<string> estrLang)
			{
			SortedDictionary<int, string> langs = new SortedDictionary<int, string>();
			if(!ReferenceEquals(estrLang, null))
				{
				foreach(string strLang in estrLang)
					{
					string[] strs = strLang.Split('|');
					if(strs.Length >= 2)
						{
						int lang = ConvertString.ToInt32(strs[0]);
						if(lang < 16384)
							langs.Add(lang, strs[1]);
						}
					}
				}

			return langs;
			}

		/// <summary>
		/// Writes GenericJSON.csv, then GenericCloud.csv, then the language mapping file into dir,
		/// all from one BuildMapping result using the main file data's defaults. Nothing is written
		/// without a main file data.
		/// </summary>
		public void SaveMapping(string dir, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd)
			{
			WatchFileData fd = GetMainFileData();
			if(ReferenceEquals(fd, null))
				return;

			bool mapJson = fd.MappingJson > 0;
			bool mapCloud = fd.MappingCloud > 0;
			int level = fd.SecurityVisible;
			int secwrite = fd.SecurityWrite;
			string[] estrLang = fd.Languages.LanguageDescriptions;

			List<WatchPage> pages = Pages.ToList();
			int max = Items.Count;

			IDictionary<int, string> langs = GetLanguages(estrLang);

			List<WatchItemMap> mapJsons = BuildMapping(pages, mapJson, mapCloud, level, secwrite, max);
			SaveMappingJson(mapJsons, dir, oida, otd, langs, mapJson, level);

			List<WatchCovMap> mapCovs = BuildCovMapping(pages, oida, max);
			// The cloud writer marks threshold entries as used, so the mapCovs list built just
			// above serves this single write.
			SaveMappingCloud(mapJsons, mapCovs, dir, oida, otd, langs, mapCloud, level);

			Mapping.SaveLanguageMappingFile(estrLang, dir);
			}

		/// <summary>
		/// Writes the cloud pages and data points to tw instead of a file and returns every cloud
		/// mapping entry with its summed text length, or null without a main file data.
		/// </summary>
		internal List<WatchMappingItem> WriteCloudMapping(TextWriter tw, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd)
			{
			WatchFileData fd = GetMainFileData();
			if(ReferenceEquals(fd, null))
				return null;

			bool mapJson = fd.MappingJson > 0;
			bool mapCloud = fd.MappingCloud > 0;
			int level = fd.SecurityVisible;
			int secwrite = fd.SecurityWrite;
			string[] estrLang = fd.Languages.LanguageDescriptions;

			List<WatchPage> pages = Pages.ToList();
			int max = Items.Count;

			IDictionary<int, string> langs = GetLanguages(estrLang);

			List<WatchItemMap> mapJsons = BuildMapping(pages, mapJson, mapCloud, level, secwrite, max);
			List<WatchCovMap> mapCovs = BuildCovMapping(pages, oida, max);

			WriteMappingCloudPages(pages, tw, oida, otd, langs, mapCloud, level);
			return WriteMappingCloudData(mapJsons, mapCovs, tw);
			}

		/// <summary>
		/// Writes the JSON pages and data points to tw and returns every JSON mapping entry with
		/// its summed text length, or null without a main file data.
		/// </summary>
		internal List<WatchMappingItem> WriteJsonMapping(TextWriter tw, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd)
			{
			WatchFileData fd = GetMainFileData();
			if(ReferenceEquals(fd, null))
				return null;

			bool mapJson = fd.MappingJson > 0;
			bool mapCloud = fd.MappingCloud > 0;
			int level = fd.SecurityVisible;
			int secwrite = fd.SecurityWrite;
			string[] estrLang = fd.Languages.LanguageDescriptions;

			List<WatchPage> pages = Pages.ToList();
			int max = Items.Count;

			IDictionary<int, string> langs = GetLanguages(estrLang);

			List<WatchItemMap> mapJsons = BuildMapping(pages, mapJson, mapCloud, level, secwrite, max);

			WriteMappingJsonPages(pages, tw, oida, otd, langs, mapJson, level);
			return WriteMappingJsonData(mapJsons, tw);
			}

		/// <summary>
		/// Computes the same data point text WriteMappingJsonData writes, but only to measure it.
		/// Lengths are summed per WatchMappingItem, merging maps that compare equal, and only
		/// entries whose total exceeds MaxMappingTextLen are returned for CheckError to report.
		/// </summary>
		static List<WatchMappingItem> CheckMappingJson(IEnumerable<WatchItemMap> itemmaps)
			{
			List<WatchMappingItem> mapJson = new List<WatchMappingItem>();

			foreach(WatchItemMap map in itemmaps.Where(jm => !jm.InvalidJson && !string.IsNullOrEmpty(jm.MappingJson) && jm.PagesJson.Count > 0))
				{
				WatchMappingItem m = new WatchMappingItem(map.Item, map.MappingJson);
				int index = mapJson.IndexOf(m);
				if(index < 0)
					mapJson.Add(m);
				else
					{
					m = mapJson[index];
					m.Names.Add(map.MappingJson);
					}

				StringBuilder sb = new StringBuilder(MaxMappingTextLen);
				// Example: MemberRead 5, writable with MemberWrite 6, mapping TEMP, one page entry
				// printed as 0-1, write level 2 and level 3 give <5,6,'TEMP',0-1,2,3>, 20
				// characters. Negative levels and an unwritable item leave their fields empty, as
				// in <5,,'TEMP',0-1,,>.
				sb.Append('<' + map.Item.MemberRead.ToString(CultureInfo.InvariantCulture) + ',');
					if(map.Item.Writable && map.Item.MemberWrite < 65535)
						sb.Append(map.Item.MemberWrite.ToString(CultureInfo.InvariantCulture));
					sb.Append(',');
					sb.Append("'" + map.MappingJson + "'");
					sb.Append(',');
					sb.Append(PrintPageId(map.PagesJson));

				// The item's own levels win when zero or above; otherwise the page levels stored
				// in the map apply.
				int levelPage = map.SecLevel < 0 ? map.SecLevelPage : map.SecLevel;
				int writePage = map.Item.SecLevelWrite < 0 ? map.SecLevelWritePage : map.Item.SecLevelWrite;
				sb.Append(',');
				if(writePage >= 0)
					sb.Append(writePage.ToString(CultureInfo.InvariantCulture));
				sb.Append(',');
				if(levelPage >= 0)
					sb.Append(levelPage.ToString(CultureInfo.InvariantCulture));
				sb.Append(">");

				m.MappingLength += sb.Length;
				}

			// show only the objects with more than MaxMappingTextLen chars
			return mapJson.Where(map => map.MappingLength > MaxMappingTextLen).ToList();
			}

		/// <summary>
		/// Writes one line per page with JSON mapping enabled, in the given order. prio counts only
		/// written pages and is formatted as four hex digits, so the tenth written page carries
		/// 0x0009. The security column is 65535 for a negative level; Convert.ToUInt16 throws for
		/// levels above 65535.
		/// </summary>
		static void WriteMappingJsonPages(IEnumerable<WatchPage> pages, TextWriter tw, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd, IDictionary<int, string> languages, bool mapping, int level)
			{
			tw.WriteLine("{0} Pages", '#');

			int prio = 0;
			foreach(WatchPage page in pages)
				{
				ushort mid = ObjectId.IsValid(page.ObjectId) ? page.ObjectId.MemberId : (ushort)0xFFFF;

				int lvl = page.SecurityLevel < 0 ? level : page.SecurityLevel;

				bool js = page.MappingJson < 0 ? mapping : page.MappingJson > 0;
				if(js)
					{
					string nam = page.Name;
					ushort sec = lvl < 0 ? (ushort)0xFFFF : Convert.ToUInt16(lvl);

					StringBuilder sb = new StringBuilder(MaxMappingTextLen);
					sb.Append("0xF040 0x01" + '\t' + string.Format("0x{0:X04}", prio) + '\t' + nam + '\t' + sec.ToString(CultureInfo.InvariantCulture) + '\t');

					// The device text is evaluated once and the same string is appended for every
					// non-negative language, each after a tab; since the fixed prefix already ends
					// in a tab, an empty column sits before the first text.
					string text = Functions.EvalDeviceText(page.ObjectText, page.ObjectId, mid, oida, oida, otd, null);

					foreach(KeyValuePair<int, string> lang in languages.Where(lang => lang.Key >= 0))
						{
						sb.Append('\t');
						sb.Append(text);
						}

					tw.WriteLine(sb);

					prio++;
					}
				}
			}

		/// <summary>
		/// Writes one data point line per valid map: the object id without member, the fixed value
		/// 0x8130 (33072), the JSON mapping name and the text built as in CheckMappingJson. Returns
		/// the WatchMappingItem list with summed lengths, unfiltered.
		/// </summary>
		static List<WatchMappingItem> WriteMappingJsonData(IEnumerable<WatchItemMap> itemmaps, TextWriter tw)
			{
			List<WatchMappingItem> mapJson = new List<WatchMappingItem>();

			tw.WriteLine("{0} Data points", '#');

			foreach(WatchItemMap map in itemmaps.Where(jm => !jm.InvalidJson && !string.IsNullOrEmpty(jm.MappingJson) && jm.PagesJson.Count > 0))
				{
				WatchMappingItem m = new WatchMappingItem(map.Item, map.MappingJson);
				int index = mapJson.IndexOf(m);
				if(index < 0)
					mapJson.Add(m);
				else
					{
					m = mapJson[index];
					m.Names.Add(map.MappingJson);
					}

				StringBuilder sb = new StringBuilder(MaxMappingTextLen);
				sb.Append('<' + map.Item.MemberRead.ToString(CultureInfo.InvariantCulture) + ',');
				if(map.Item.Writable && map.Item.MemberWrite < 65535)
					sb.Append(map.Item.MemberWrite.ToString(CultureInfo.InvariantCulture));
				sb.Append(',');
				sb.Append("'" + map.MappingJson + "'");
				sb.Append(',');
				sb.Append(PrintPageId(map.PagesJson));

				int levelPage = map.SecLevel < 0 ? map.SecLevelPage : map.SecLevel;
				int writePage = map.Item.SecLevelWrite < 0 ? map.SecLevelWritePage : map.Item.SecLevelWrite;
				sb.Append(',');
				if(writePage >= 0)
					sb.Append(writePage.ToString(CultureInfo.InvariantCulture));
				sb.Append(',');
				if(levelPage >= 0)
					sb.Append(levelPage.ToString(CultureInfo.InvariantCulture));
				sb.Append(">");

				m.MappingLength += sb.Length;

				string item = map.Item.ObjectId.BuildNoMember() + '\t' + string.Format("0x{0:X04}", 33072) + '\t' + map.MappingJson + '\t' + sb;
				tw.WriteLine(item);
				}

			return mapJson;
			}

		/// <summary>
		/// Creates or overwrites GenericJSON.csv in directory as UTF-16 text and writes the pages
		/// from this instance's Pages, then the data points from itemmaps, then a blank line; the
		/// using block closes the file even when writing throws.
		/// </summary>
		internal List<WatchMappingItem> SaveMappingJson(IEnumerable<WatchItemMap> itemmaps, string directory, Objects.ObjectInstanceData oid, Objects.ObjectTypeDescription otd, IDictionary<int, string> languages, bool mapping, int level)
			{
			string fileData = Path.Combine(directory, "GenericJSON.csv");
			using(StreamWriter tw = new StreamWriter(fileData, false, Encoding.Unicode))
				{
				WriteMappingJsonPages(Pages.ToList(), tw, oid, otd, languages, mapping, level);
				List<WatchMappingItem> mapJson = WriteMappingJsonData(itemmaps, tw);

				tw.WriteLine();

				return mapJson;
				}
			}

		/// <summary>
		/// Same measurement as CheckMappingJson for the cloud mapping, with one addition: the first
		/// map for an object whose thresholds differ from 0.1 gets a [cov1,cov2] prefix, for
		/// example [0.25,0.10], and the threshold entry is marked used. That flag lives in acov, so
		/// later maps for the same object, and later passes over the same list, get no prefix.
		/// </summary>
		static List<WatchMappingItem> CheckMappingCloud(IEnumerable<WatchItemMap> itemmaps, IList<WatchCovMap> acov)
			{
			List<WatchMappingItem> mapCloud = new List<WatchMappingItem>();

			foreach(WatchItemMap map in itemmaps.Where(jm => !jm.InvalidCloud && jm.PagesCloud.Count > 0 && !string.IsNullOrEmpty(jm.MappingCloud)))
				{
				WatchMappingItem m = new WatchMappingItem(map.Item, map.MappingCloud);
				int index = mapCloud.IndexOf(m);
				if(index < 0)
					mapCloud.Add(m);
				else
					{
					m = mapCloud[index];
					m.Names.Add(map.MappingCloud);
					}

				StringBuilder sb = new StringBuilder(MaxMappingTextLen);

				WatchCovMap cv = new WatchCovMap(map.Item.ObjectId);
				index = acov.IndexOf(cv);
				if(index >= 0)
					{
					cv = acov[index];
					// setCov is true when either threshold differs from the 0.1 default by more
					// than float.Epsilon.
					bool setCov = Math.Abs(cv.Cov1 - 0.1F) > Single.Epsilon || Math.Abs(cv.Cov2 - 0.1F) > Single.Epsilon;
					if(!cv.Used)
						{
						if(setCov)
							{
							sb.Append("[" + cv.Cov1.ToString("0.00", CultureInfo.InvariantCulture) + "," + cv.Cov2.ToString("0.00", CultureInfo.InvariantCulture) + "]");

							cv.Used = true;
							}
						}
					}

				sb.Append('<' + map.Item.MemberRead.ToString(CultureInfo.InvariantCulture) + ',');
					// Here the write member is printed unless it equals 65535 exactly.
					if(map.Item.Writable && map.Item.MemberWrite != 65535)
						sb.Append(map.Item.MemberWrite.ToString(CultureInfo.InvariantCulture));
					sb.Append(',');
					sb.Append("'" + map.MappingCloud + "'");
					sb.Append(',');
					sb.Append(PrintPageId(map.PagesCloud));

				int levelPage = map.SecLevel < 0 ? map.SecLevelPage : map.SecLevel;
				int writePage = map.Item.SecLevelWrite < 0 ? map.SecLevelWritePage : map.Item.SecLevelWrite;

				sb.Append(',');
					if(writePage >= 0)
						sb.Append(writePage.ToString(CultureInfo.InvariantCulture));
					sb.Append(',');
					if(levelPage >= 0)
						sb.Append(levelPage.ToString(CultureInfo.InvariantCulture));
					sb.Append(">");

				m.MappingLength += sb.Length;
				}

			// show only the objects with more than MaxMappingTextLen chars
			return mapCloud.Where(map => map.MappingLength > MaxMappingTextLen).ToList();
			}

		/// <summary>
		/// Cloud counterpart of WriteMappingJsonPages, selecting pages by their cloud switch and
		/// writing 0x02 in the second fixed field.
		/// </summary>
		static void WriteMappingCloudPages(IEnumerable<WatchPage> pages, TextWriter tw, Objects.ObjectInstanceData oid, Objects.ObjectTypeDescription otd, IDictionary<int, string> languages, bool mapping, int level)
			{
			tw.WriteLine("{0} Pages", '#');

			int prio = 0;
			foreach(WatchPage page in pages)
				{
				ushort mid = ObjectId.IsValid(page.ObjectId) ? page.ObjectId.MemberId : (ushort)0xFFFF;

				int lvl = page.SecurityLevel < 0 ? level : page.SecurityLevel;

				bool cd = page.MappingCloud < 0 ? mapping : page.MappingCloud > 0;
				if(cd)
					{
					string nam = page.Name;
					ushort sec = lvl < 0 ? (ushort)0xFFFF : Convert.ToUInt16(lvl);

					StringBuilder sb = new StringBuilder(MaxMappingTextLen);
					sb.Append("0xF040 0x02" + '\t' + string.Format("0x{0:X04}", prio) + '\t' + nam + '\t' + sec.ToString(CultureInfo.InvariantCulture) + '\t');

					string text = Functions.EvalDeviceText(page.ObjectText, page.ObjectId, mid, oid, oid, otd, null);

					foreach(KeyValuePair<int, string> lang in languages.Where(lang => lang.Key >= 0))
						{
						sb.Append('\t');
						sb.Append(text);
						}

					tw.WriteLine(sb);

					prio++;
					}
				}
			}

		/// <summary>
		/// Cloud counterpart of WriteMappingJsonData with the threshold prefix of
		/// CheckMappingCloud; the fixed value is 0x8140 (33088), and the name column adds the
		/// item's own Mapping in parentheses, for example TEMP (TEMP).
		/// </summary>
		static List<WatchMappingItem> WriteMappingCloudData(IEnumerable<WatchItemMap> itemmaps, IList<WatchCovMap> acov, TextWriter tw)
			{
			List<WatchMappingItem> mapCloud = new List<WatchMappingItem>();

			tw.WriteLine("{0} Data points", '#');

			foreach(WatchItemMap map in itemmaps.Where(jm => !jm.InvalidCloud && jm.PagesCloud.Count > 0 && !string.IsNullOrEmpty(jm.MappingCloud)))
				{
				WatchMappingItem m = new WatchMappingItem(map.Item, map.MappingCloud);
				int index = mapCloud.IndexOf(m);
				if(index < 0)
					mapCloud.Add(m);
				else
					{
					m = mapCloud[index];
					m.Names.Add(map.MappingCloud);
					}

				StringBuilder sb = new StringBuilder(MaxMappingTextLen);

				WatchCovMap cv = new WatchCovMap(map.Item.ObjectId);
				index = acov.IndexOf(cv);
				if(index >= 0)
					{
					cv = acov[index];
					bool setCov = Math.Abs(cv.Cov1 - 0.1F) > Single.Epsilon || Math.Abs(cv.Cov2 - 0.1F) > Single.Epsilon;
					if(!cv.Used)
						{
						if(setCov)
							{
							sb.Append("[" + cv.Cov1.ToString("0.00", CultureInfo.InvariantCulture) + "," + cv.Cov2.ToString("0.00", CultureInfo.InvariantCulture) + "]");

							cv.Used = true;
							}
						}
					}

				sb.Append('<' + map.Item.MemberRead.ToString(CultureInfo.InvariantCulture) + ',');
					if(map.Item.Writable && map.Item.MemberWrite < 65535)
						sb.Append(map.Item.MemberWrite.ToString(CultureInfo.InvariantCulture));
					sb.Append(',');
					sb.Append("'" + map.MappingCloud + "'");
					sb.Append(',');
					sb.Append(PrintPageId(map.PagesCloud));
					
				int levelPage = map.SecLevel < 0 ? map.SecLevelPage : map.SecLevel;
				int writePage = map.Item.SecLevelWrite < 0 ? map.SecLevelWritePage : map.Item.SecLevelWrite;

				sb.Append(',');
					if(writePage >= 0)
						sb.Append(writePage.ToString(CultureInfo.InvariantCulture));
					sb.Append(',');
					if(levelPage >= 0)
						sb.Append(levelPage.ToString(CultureInfo.InvariantCulture));
					sb.Append(">");

				m.MappingLength += sb.Length;

				string good = " (" + map.Item.Mapping + ")";
				string item = map.Item.ObjectId.BuildNoMember() + '\t' + string.Format("0x{0:X04}", 33088) + '\t' + map.MappingCloud + good + '\t' + sb;
				tw.WriteLine(item);
				}

			return mapCloud;
			}

		/// <summary>
		/// Creates or overwrites GenericCloud.csv in directory as UTF-16 text, with the same steps
		/// as SaveMappingJson.
		/// </summary>
		internal List<WatchMappingItem> SaveMappingCloud(IEnumerable<WatchItemMap> itemmaps, IList<WatchCovMap> acov, string directory, Objects.ObjectInstanceData oid, Objects.ObjectTypeDescription otd, IDictionary<int, string> languages, bool mapping, int level)
			{
			string fileData = Path.Combine(directory, "GenericCloud.csv");
			using(StreamWriter tw = new StreamWriter(fileData, false, Encoding.Unicode))
				{
				WriteMappingCloudPages(Pages.ToList(), tw, oid, otd, languages, mapping, level);
				List<WatchMappingItem> mapJson = WriteMappingCloudData(itemmaps, acov, tw);

				tw.WriteLine();

				return mapJson;
				}
			}

		/// <summary>
		/// False for the listed punctuation and for characters the platform forbids in paths or
		/// file names; the list is rebuilt on every call.
		/// </summary>
		public static bool IsValidMappingChar(char ch)
			{
			List<char> list = new List<char>();
			list.AddRange("<>&%$\"'`´!#\\/§:.^°*+,;?".ToCharArray());
			list.AddRange(Path.GetInvalidPathChars());
			list.AddRange(Path.GetInvalidFileNameChars());

			return !list.Contains(ch);
			}

		/// <summary>
		/// Normalises a mapping id: the same forbidden characters are passed to
		/// PathEx.RemoveInvalidChars, the result is upper-cased with the current culture and
		/// trimmed, characters from code 127 up are dropped, and the rest is cut to
		/// MaxMappingNameLen. Example: an upper-cased Ä1-PUMPSTATION-NORTH loses Ä to the ASCII
		/// filter and is cut to 1-PUMPSTATION-N.
		/// </summary>
		public static string ValidateMappingId(string strMap)
			{
			//<, >, &, %, $, ", ', `, ´, !, #, \, /, §, :, ., ^, °, *, +, ,, ;, ?
			List<char> list = new List<char>();
			list.AddRange("<>&%$\"'`´!#\\/§:.^°*+,;?".ToCharArray());
			list.AddRange(Path.GetInvalidPathChars());
			list.AddRange(Path.GetInvalidFileNameChars());

			strMap = PathEx.RemoveInvalidChars(strMap, list.ToArray()).ToUpper().Trim();

			StringBuilder sb = new StringBuilder();
			foreach(char ch in strMap)
				{
				// Only characters below 127 pass, removing non-ASCII letters and DEL; inner spaces
				// stay.
				if(ch < 127) sb.Append(ch);
				}
			strMap = sb.ToString();

			if(strMap.Length > MaxMappingNameLen)
				strMap = strMap.Remove(MaxMappingNameLen);

			return strMap;
			}

		/// <summary>
		/// Delegates to the main file data and returns how many levels it changed; the file is
		/// saved only when save is set and something changed. Without a main file data nothing
		/// happens and 0 is returned.
		/// </summary>
		public int ChangeSecurityLevel(Dictionary<int, int> levels, bool save = false)
			{
			int count = 0;

			WatchFileData fd = GetMainFileData();
			if(!ReferenceEquals(fd, null))
				{
				count = fd.ChangeSecurityLevel(levels);

				if(save && count > 0)
					fd.Save();
				}

			return count;
			}

		/// <summary>
		/// Switches edit mode of the System file data, which decides whether it appears in
		/// FileDataDestinations; without one the call does nothing.
		/// </summary>
		public void UpdateSystem(bool edit)
			{
			WatchFileData fd = GetSystemFileData();
			if(!ReferenceEquals(fd, null))
				{
				fd.EditMode = edit;
				}
			}

		/// <summary>
		/// Looks for %t, %T or %N only after removing text keys, so tokens inside a key do not
		/// count; the match is case-sensitive, so %n is not a device token here.
		/// </summary>
		public static bool HasDeviceText(string text)
			{
			text = GlobalText.RemoveKeysFromText(text);
			return text.Contains("%t") || text.Contains("%T") || text.Contains("%N");
			}

		/// <summary>
		/// Swaps %T for %t when the instance data holds a display name member but no instance name
		/// member for the object; in every other case, including an invalid object or text without
		/// %T, the text is returned unchanged. CheckError reports the same situation.
		/// </summary>
		public static string CheckObjectText(string text, Objects.ObjectInstanceData oid, ObjectId obj)
			{
			if(!ObjectId.IsValid(obj) || !text.Contains("%T"))
				return text;

			ObjectId o1 = new ObjectId(obj, ObjectId.MemberInstanceName);
			ObjectId o2 = new ObjectId(obj, ObjectId.MemberDisplayName);

			bool b1 = oid.Contains(o1);
			bool b2 = oid.Contains(o2);

			if(!b2 || b1)
				return text;

			return text.Replace("%T", "%t");
			}

		/// <summary>
		/// A non-blank item format wins; otherwise the main file data's WatchFormat supplies the
		/// default, and without either the result is empty.
		/// </summary>
		public string GetFormat(WatchItem wi, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida, ObjectId inherit)
			{
			string fmt = wi.FormatText;
			if(!string.IsNullOrWhiteSpace(fmt))
				return fmt;

			return GetDefaultFormat(wi, otd, oida, inherit);
			}

		public string GetDefaultFormat(WatchItem wi, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida, ObjectId inherit)
			{
			WatchFileData fd = GetMainFileData();
			if(ReferenceEquals(fd, null))
				return string.Empty;

			WatchFormat wf = fd.Format;
			if(ReferenceEquals(wf, null))
				return string.Empty;

			return wf.GetDefaultFormat(wi, otd, oida, inherit);
			}

		/// <summary>
		/// Applies the latest change-of-value data to the page's available watch items: the read
		/// value, its formatted text and the write value are updated and copied into oida, and each
		/// COV record for the read member advances an update rate. On an inherited page with a
		/// valid inherit, that object replaces each item's own.
		/// </summary>
		public void CovUpdate(WatchPage wp, Objects.ObjectCovData ocd, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida, ObjectId inherit)
			{
			bool isInherited = wp.Inherited && ObjectId.IsValid(inherit);

			foreach(WatchItem wt in wp.Items.Where(i => i.Avail).Select(i => i.Item).Where(i => !ReferenceEquals(i, null)))
				{
				ObjectId obj = isInherited ? inherit : wt.ObjectId;
				// GetFormat receives inherit even on pages that are not inherited.
				string format = GetFormat(wt, otd, oida, inherit);
				ObjectId moli = new ObjectId(obj, wt.MemberRead);

				//read value
				Objects.MemberCovData mcd = ocd.GetLast(moli);
				if(!ReferenceEquals(mcd, null))
					{
					wt.ValueRead = mcd.Value;
					// TrimStart(null) removes leading whitespace from the formatted value.
					wt.TextValue = Functions.EvalPrintValue(wt.ValueRead, wt.EnumType, wt.EnumText, wt.DataType, format, false).TrimStart(null);
					oida.ReplaceValue(moli, mcd.Value);
					}

				//write value
				if(wt.WriteableSec)
					{
					ObjectId mols = new ObjectId(obj, wt.MemberWrite);

					//COV only if write member is different to read member
					if(wt.MemberRead != wt.MemberWrite)
						mcd = ocd.GetLast(mols);

					// When read and write members are the same, the read record is reused as the
					// write value; if no read record existed mcd is null and the write value is
					// left alone.
					if(!ReferenceEquals(mcd, null))
						{
						wt.ValueWrite = mcd.Value;
						oida.ReplaceValue(mols, mcd.Value);
						}
					}

				// The inner block only scopes obji; lst holds every COV record for the read
				// member, in the order of ocd.List.
				List<Objects.MemberCovData> lst;
				{
				ObjectId obji = new ObjectId(obj, wt.MemberRead);
				//update changes
				lst = ocd.List.Where(l => ObjectId.Equals(l.ObjectId, obji)).ToList();
				}

				foreach(Objects.MemberCovData mm in lst)
					{
					// Time is an OLE automation date.
					DateTime dt = DateTime.FromOADate(mm.Time);

					double dou = 0;
					// The first record only sets FirstUpdate and leaves the rate at 0. Later
					// records count updates and divide by the minutes since the first: FirstUpdate
					// 10:00, a record at 10:02 and NumberUpdates 4 give 4 / 2 = 2. Equal
					// timestamps make the double division yield infinity rather than throw.
					if(wt.FirstUpdate > DateTime.MinValue)
						{
						wt.NumberUpdates++;
						wt.LastUpdate = dt;

						dou = wt.NumberUpdates / (wt.LastUpdate - wt.FirstUpdate).TotalMinutes;
						}
					else
						wt.FirstUpdate = dt;

					// 0.## prints at most two decimals, so 1.333 becomes 1.33.
					wt.TextCov = dou.ToString("0.##", CultureInfo.InvariantCulture);
					}
				}
			}

		/// <summary>
		/// Evaluates one page item and returns true when its data changed in a way worth saving: a
		/// default mapping was assigned or write data was updated. Avail starts true and every
		/// later step can only clear it. Mapping validation is skipped when isPageLoad is set, as
		/// EvalPage does, so loaded mapping ids stay as stored.
		/// </summary>
		public bool EvalItem(WatchPage wp, WatchPageItem wpi, Objects.ObjectInstanceData oidl, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd, EventHandler<ReadMemberNameEventArgs> handler, int level, ObjectId inherit, bool isPageLoad = false)
			{
			bool update = false;

			wpi.Avail = true;

			// Checks if the page item is enabled by another description.

			if(!wp.Inherited && ObjectId.IsValid(wpi.EnableObjectId))
				{
				// Without instance data the enable object cannot be checked and the item stays
				// available.
				if(!ReferenceEquals(oidl, null) && !oidl.Contains(wpi.EnableObjectId))
					{
					wpi.Avail = false;
					}
				}
			
			// Description handles only object, language or text tokens.
			// Other tokens can not be parsed and are defined as invalid text.

			WatchItem wi = wpi.Item;
			WatchText wt = wpi.Text;
			if(!ReferenceEquals(wi, null))
				{
				// On an inherited page a valid inherit replaces the item's own object; if neither
				// is valid the item is unavailable and its names are not refreshed.
				ObjectId obj = wi.ObjectId;
				if(wp.Inherited && ObjectId.IsValid(inherit))
					obj = inherit;

				if(!ObjectId.IsValid(obj))
					{
					wpi.Avail = false;
					}
				else
					{
					wi.DisplayName = Objects.GetDisplayName(obj, oidl, oida);
					if(!wp.Inherited && string.IsNullOrEmpty(wi.DisplayName))
						wpi.Avail = false;

					// The instance name lookup receives the display name just resolved.
					wi.InstanceName = Objects.GetInstanceName(obj, oidl, oida, wi.DisplayName);

					if(string.IsNullOrEmpty(wi.Mapping))
						{
						this.SetDefaultMappingId(wi);

						// update is raised only when a non-empty id was produced; an empty display
						// name yields an empty id and no update.
						if(!string.IsNullOrEmpty(wi.Mapping))
							update = true;
						}
					else
						{
						if(!isPageLoad)
							wi.Mapping = ValidateMappingId(wi.Mapping);
						}
					
					// Write data is refreshed only on non-inherited pages; CheckWriteSecurity then
					// sets WriteableSec for the current level.
					if(!wp.Inherited && wi.UpdateWriteData(otd))
						update = true;

					CheckWriteSecurity(wp, wi, level);
					}

				switch(wpi.Description)
					{
					case DescriptionLanguage:
					case DescriptionObject:
						// Language keys are first replaced using the global language index, then
						// device tokens are resolved against obj and the item's read member.
						string arg = GlobalText.ReplaceText(wpi.ObjectText, _global);
						wpi.TextName = Functions.EvalDeviceText(arg, obj, wi.MemberRead, oidl, oida, otd, handler);
						break;
					case DescriptionPage:
						if(!string.IsNullOrWhiteSpace(wpi.Page))
							wpi.TextName = wpi.Page;
						break;
					default:
						// Any other description marks the text as invalid and hides the item.
						wpi.TextName = "-";
						wpi.Avail = false;
						break;
					}

				//enumeration
				if(!string.IsNullOrEmpty(wi.EnumerationKey))
					wi.EnumText = GlobalText.GetItemText(wi.EnumerationKey, this._global);
				}
			else if(!ReferenceEquals(wt, null))
				{
				// mid comes from the text's own object id even when inherit replaces the object
				// below.
				ushort mid = ObjectId.IsValid(wt.ObjectId) ? wt.ObjectId.MemberId : (ushort)0xFFFF;

				ObjectId obj = wt.ObjectId;
				if(wp.Inherited && ObjectId.IsValid(inherit))
					obj = inherit;

				// Unlike watch items, a text item without a valid object stays available and keeps
				// its previous names.
				if(ObjectId.IsValid(obj))
					{
					wt.DisplayName = Objects.GetDisplayName(obj, oidl, oida);
					if(!wp.Inherited && string.IsNullOrEmpty(wt.DisplayName))
						wpi.Avail = false;

					wt.InstanceName = Objects.GetInstanceName(obj, oidl, oida, wt.DisplayName);
					}

				switch(wpi.Description)
					{
					case DescriptionLanguage:
					case DescriptionObject:
						string arg = GlobalText.ReplaceText(wpi.ObjectText, _global);
						wpi.TextName = Functions.EvalDeviceText(arg, obj, mid, oidl, oida, otd, handler);
						break;
					case DescriptionPage:
						if(!string.IsNullOrWhiteSpace(wpi.Page))
							wpi.TextName = wpi.Page;
						break;
					default:
						wpi.TextName = "-";
						wpi.Avail = false;
						break;
					}
				}

			//if page navigation item was more secure, than page then it's not visible.
			CheckSecurity(wp, wpi, level);

			return update;
			}

		/// <summary>
		/// Effective visibility level: the item's own, else the page's, else the main file data's
		/// SecurityVisible. The item is hidden when level is above it; with item and page at -1 and
		/// a main level of 253, level 253 is still visible and 254 is not. A level that remains
		/// negative hides nothing.
		/// </summary>
		void CheckSecurity(WatchPage wp, WatchPageItem wpi, int level)
			{
			int lvl = wpi.SecLevel < 0 ? wp.SecurityLevel : wpi.SecLevel;
			if(lvl < 0)
				{
				WatchFileData fd = GetMainFileData();
				if(!ReferenceEquals(fd, null))
					lvl = fd.SecurityVisible;
				}

			if(lvl >= 0 && level > lvl)
				wpi.Avail = false;
			}

		/// <summary>
		/// Same fallback chain for writing, ending at the main file data's SecurityWrite.
		/// WriteableSec needs Writable and either no effective level or level at most that level;
		/// with item -1, page 4 and level 5 the item becomes read-only.
		/// </summary>
		void CheckWriteSecurity(WatchPage wp, WatchItem wi, int level)
			{
			int lvl = wi.SecLevelWrite < 0 ? wp.SecurityLevelWrite : wi.SecLevelWrite;
			if(lvl < 0)
				{
				WatchFileData fd = GetMainFileData();
				if(!ReferenceEquals(fd, null))
					lvl = fd.SecurityWrite;
				}

			wi.WriteableSec = wi.Writable && (lvl < 0 || !(level > lvl));
			}

		/// <summary>
		/// Evaluates page availability and title, then every item. A valid inherit on an inherited
		/// page replaces the page object; the enable check runs only on pages that are not
		/// inherited. The returned value is the OR of EvalItem's update flags, not the page's
		/// availability; ToList makes sure every item is evaluated even after one reports an
		/// update.
		/// </summary>
		public bool EvalPage(WatchPage wp, Objects.ObjectInstanceData oidl, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd, EventHandler<ReadMemberNameEventArgs> handler, int level, ObjectId inherit = null)
			{
			wp.Avail = true;

			ushort mid = ObjectId.IsValid(wp.ObjectId) ? wp.ObjectId.MemberId : (ushort)0xFFFF;

			ObjectId obj = wp.ObjectId;

			// Inherits objects for page.
			if(wp.Inherited && ObjectId.IsValid(inherit))
				{
				obj = inherit;
				}
			// Checks if the page is enabled by another description.
			else if(!wp.Inherited && ObjectId.IsValid(wp.EnableObjectId))
				{
				if(!ReferenceEquals(oidl, null) && !oidl.Contains(wp.EnableObjectId))
					{
					wp.Avail = false;
					}
				}

			// Evaluates page name.
			switch(wp.Description)
				{
				case DescriptionLanguage:
				case DescriptionObject:
					{
					string arg = GlobalText.ReplaceText(wp.ObjectText, _global);
					// Tokens are resolved against obj but with the member of the page's own id; if
					// the object has no display name the title falls back to the plain page name,
					// and a non-inherited page also becomes unavailable.
					wp.TextName = Functions.EvalDeviceText(arg, obj, mid, oidl, oida, otd, handler);
					if(ObjectId.IsValid(obj))
						{
						string name = Objects.GetDisplayName(obj, oidl, oida);
						if(string.IsNullOrEmpty(name))
							{
							wp.TextName = wp.Name;
							if(!wp.Inherited)
								wp.Avail = false;
							}
						}
					}
					break;
				case DescriptionPage:
					wp.TextName = wp.Name;
					break;
				default:
					wp.TextName = wp.Name;
					break;
				}

			//if page items are not available then page is not too.
			List<WatchPageItem> list = wp.Items.Where(wpi => EvalItem(wp, wpi, oidl, oida, otd, handler, level, inherit, true)).ToList();
			return list.Any();
			}

		/// <summary>
		/// Computes the title EvalPage would set without changing the page: object and language
		/// descriptions resolve tokens and fall back to the page name when the object has no
		/// display name; all other descriptions, page included, give the page name.
		/// </summary>
		public string GetPageName(WatchPage wp, Objects.ObjectInstanceData oidl, Objects.ObjectInstanceData oida, Objects.ObjectTypeDescription otd, EventHandler<ReadMemberNameEventArgs> handler, ObjectId inherit)
			{
			string name;

			ObjectId obj = wp.ObjectId;
			if(wp.Inherited && ObjectId.IsValid(inherit))
				obj = inherit;

			ushort mid = ObjectId.IsValid(wp.ObjectId) ? wp.ObjectId.MemberId : (ushort)0xFFFF;

			switch(wp.Description)
				{
				case DescriptionLanguage:
				case DescriptionObject:
					{
					string arg = GlobalText.ReplaceText(wp.ObjectText, _global);
					name = Functions.EvalDeviceText(arg, obj, mid, oidl, oida, otd, handler);
					if(ObjectId.IsValid(obj))
						{
						string str = Objects.GetDisplayName(obj, oidl, oida);
						if(string.IsNullOrEmpty(str))
							name = wp.Name;
						}
					}
					break;
				default:
					name = wp.Name;
					break;
				}

			return name;
			}

		/// <summary>
		/// Immutable message passed to CheckError's handler: page name, item text or -, 1-based
		/// item line or -1 for page messages, the file data name as location, the type Error or
		/// Warning, and the text.
		/// </summary>
		public sealed class MessageEventArgs : EventArgs
			{
			public readonly string Page;
			public readonly string Item;
			public readonly int Line;
			public readonly string Location;
			public readonly string Type;
			public readonly string Text;

			public MessageEventArgs(string p, string i, int l, string loc, string type, string text)
				{
				Page = p;
				Item = i;
				Line = l;
				Location = loc;
				Type = type;
				Text = text;
				}
			}

		/// <summary>
		/// Validation pass that reports problems through handler. Mapping records and the lists of
		/// too-long JSON and cloud mappings are built once up front; then every page of every file
		/// data is checked for its title, home link, HMI id and enable object, and every item for
		/// its title, mapping, COV thresholds, write member, enumeration text and page link.
		/// Nothing is checked without instance data or a main file data.
		/// </summary>
		public void CheckError(Objects.ObjectInstanceData oid, Objects.ObjectTypeDescription otd, object sender, EventHandler<MessageEventArgs> handler)
			{
			if(ReferenceEquals(oid, null))
				return;

			WatchFileData dfd = GetMainFileData();
			if(ReferenceEquals(dfd, null))
				return;

			bool mapJson = dfd.MappingJson > 0;
			bool mapCloud = dfd.MappingCloud > 0;
			int level = dfd.SecurityVisible;
			int secwrite = dfd.SecurityWrite;

			List<WatchPage> pages = Pages.ToList();
			int max = Items.Count;

			List<WatchItemMap> mapJsons = BuildMapping(pages, mapJson, mapCloud, level, secwrite, max);
			List<WatchMappingItem> maj = CheckMappingJson(mapJsons);

			// A fresh threshold list is built here, so the used flags set by CheckMappingCloud do
			// not affect the CSV writers.
			List<WatchCovMap> mapCovs = BuildCovMapping(pages, oid, max);
			List<WatchMappingItem> mac = CheckMappingCloud(mapJsons, mapCovs);

			// The instance data keys show whether an object has instance name and display name
			// members.
			ICollection<ObjectId> col = oid.Data.Keys;
			foreach(WatchFileData fd in FileData)
				{
				string nam = fd.Name;
				// HMI ids must be unique only within one file data, since the set is created per
				// file data.
				HashSet<int> set = new HashSet<int>();

				foreach(WatchPage page in fd.Pages)
					{
					// COV comparisons are kept per page: lst1 tracks item thresholds and lst2
					// mapping thresholds, so differences across pages are not reported.
					List<WatchCovMap> lst1 = new List<WatchCovMap>(page.Items.Count);
					List<WatchCovMap> lst2 = new List<WatchCovMap>(page.Items.Count);

					// Effective page levels, computed the same way as in BuildMapping so the
					// lookup key built for each item matches the stored record.
					int inslevel = page.SecurityLevel < 0 ? level : page.SecurityLevel;
					int inswrite = page.SecurityLevelWrite < 0 ? secwrite : page.SecurityLevelWrite;

					string type = string.Empty;
					string text = string.Empty;

					//page text

					switch(page.Description)
						{
						case DescriptionObject:
						case DescriptionLanguage:
							if(HasDeviceText(page.ObjectText))
								{
								if(ObjectId.IsValid(page.ObjectId))
									{
									//header object text contains tokens that need to be resolved.

									string txt = GlobalText.RemoveKeysFromText(page.ObjectText);
									if(txt.Contains("%T"))
										{
										ObjectId o1 = new ObjectId(page.ObjectId, ObjectId.MemberInstanceName);
										ObjectId o2 = new ObjectId(page.ObjectId, ObjectId.MemberDisplayName);
										// Reported when the object has a display name member but
										// no instance name member, the case CheckObjectText
										// rewrites.
										if(col.Contains(o2) && !col.Contains(o1))
											{
											type = "Error";
											text = string.Format("Page object text contains '{0}' token, but an instance name.", "%T");
											OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
											text = string.Empty;
											}
										}
									}
								else if(!page.Inherited)
									{
									//no valid instance id in config

									type = "Error";
									text = ReferenceEquals(page.ObjectId, null) ? "No object id" : "Invalid object id.";
									OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
									text = string.Empty;
									}
								}

							// Length of the object text as GlobalText measures it for mapping,
							// compared with MaxObjectTextLen.
							int len = GlobalText.EvalMappingLength(page.ObjectText);
							if(len > MaxObjectTextLen)
								{
								type = "Error";
								text = string.Format("Object text is longer than {0} character. Text will be truncated in view node mapping.", MaxObjectTextLen);
								OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
								text = string.Empty;
								}

							List<string> keys = GlobalText.GetKeysFromText(page.ObjectText);
							if(!ReferenceEquals(keys, null) && keys.Count > 0)
								{
								foreach(string key in keys.Where(key => !this.GlobalText.HasKey(key)))
									{
									type = "Error";
									text = string.Format("Language text is not available={0}.", key);
									OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
									text = string.Empty;
									}
								}
							break;
						case DescriptionPage:
							type = "Warning";
							text = "Text for page needs to be either object or language text to support a language dependend text.";
							break;
						default:
							type = "Error";
							text = "Invalid object text description for page.";
							break;
						}

					// Called for every page; OnErrorMessage ignores empty text, so only the
					// warning or error set by the page or default case is sent, while the object
					// and language case leaves text empty.
					OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
					text = string.Empty;

					if(!string.IsNullOrEmpty(page.Home) && ReferenceEquals(GetPage(page.Home), null))
						{
						type = "Error";
						text = string.Format("Home page link is invalid={0}", page.Home);
						OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
						text = string.Empty;
						}

					// Only positive HMI ids are tracked; 0 and negative values are never reported
					// as duplicates.
					if(page.Hmi > 0)
						{
						if(set.Contains(page.Hmi))
							{
							type = "Error";
							text = string.Format("HMI or view node id is already defined={0}.", page.Hmi);
							OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
							text = string.Empty;
							}
						else
							{
							set.Add(page.Hmi);
							}
						}

					if(!ReferenceEquals(page.EnableObjectId, null) && !page.Inherited && !page.EnableObjectId.Valid)
						{
						type = "Error";
						text = "Invalid enable object id.";
						OnErrorMessage(sender, handler, page.Name, "-", -1, nam, type, text);
						text = string.Empty;
						}

					// line numbers every item from 1, text items included, so it matches the
					// item's position on the page.
					int line = 1;
					foreach(WatchPageItem item in page.Items)
						{
						if(!ReferenceEquals(item.EnableObjectId, null) && !page.Inherited && !item.EnableObjectId.Valid)
							{
							type = "Error";
							text = "Invalid enable object id.";
							OnErrorMessage(sender, handler, page.Name, "-", line, nam, type, text);
							text = string.Empty;
							}

						//item text

						string txt = string.IsNullOrEmpty(item.TextName) ? "-" : item.TextName;

						WatchItem wi = item.Item;
						WatchText wt = item.Text;
						switch(item.Description)
							{
							case DescriptionObject:
							case DescriptionLanguage:
								if(!ReferenceEquals(wi, null))
									{
									// If no record matches, the freshly built imap is inspected
									// instead.
									WatchItemMap imap = new WatchItemMap(wi, item.SecLevel, inslevel, inswrite);
									int index = mapJsons.IndexOf(imap);
									if(index >= 0)
										{
										imap = mapJsons[index];
										}

									if(imap.InvalidJson)
										{
										string spg = string.Join(",", imap.PagesJson.Select(pg => pg.Name));

										type = "Warning";
										text = string.Format("Different security level for multiple referred pages. JSON mapping will not be created for this data point, pages={0}.", spg);
										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}

									if(imap.InvalidCloud)
										{
										string spg = string.Join(",", imap.PagesCloud.Select(pg => pg.Name));

										type = "Warning";
										text = string.Format("Different security level for multiple referred pages. Cloud mapping will not be created for this data point, pages={0}.", spg);
										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}

									//item text

									if(HasDeviceText(item.ObjectText))
										{
										if(ObjectId.IsValid(wi.ObjectId))
											{
											string txt0 = GlobalText.RemoveKeysFromText(item.ObjectText);
											if(txt0.Contains("%T"))
												{
												ObjectId o1 = new ObjectId(wi.ObjectId, ObjectId.MemberInstanceName);
												ObjectId o2 = new ObjectId(wi.ObjectId, ObjectId.MemberDisplayName);
												if(col.Contains(o2) && !col.Contains(o1))
													{
													type = "Error";
													text = string.Format("Item object text contains '{0}' token, but not an instance name.", "%T");
													OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
													text = string.Empty;
													}
												}
											}
										else if(!page.Inherited)
											{
											type = "Error";
											text = ReferenceEquals(wi.ObjectId, null) ? "No object id for item" : "Invalid object id for item.";
											OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
											text = string.Empty;
											}
										}

									int len = GlobalText.EvalMappingLength(item.ObjectText);
									if(len > MaxObjectTextLen)
										{
										type = "Error";
										text = string.Format("Object text for item is longer than {0} character. Text will be truncated in view node mapping.", MaxObjectTextLen);
										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}

									//check mapping threshold

									if(ObjectId.IsValid(wi.ObjectId))
										{
										if(!page.Inherited)
											{
											// A WatchMappingItem with an empty name serves only as
											// a lookup key into the too-long lists through their
											// element equality; m may already hold the found JSON
											// entry when the cloud list is searched.
											WatchMappingItem m = new WatchMappingItem(wi, string.Empty);
											index = maj.IndexOf(m);
											if(index >= 0)
												{
												m = maj[index];

												type = "Error";
												text = string.Format("JSON Mapping is too long, obj={0}, map={1}.", m.ObjectId, m);
												OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
												text = string.Empty;
												}

											index = mac.IndexOf(m);
											if(index >= 0)
												{
												m = mac[index];

												type = "Error";
												text = string.Format("Cloud Mapping is too long, obj={0}, map={1}.", m.ObjectId, m);
												OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
												text = string.Empty;
												}
											}
										}
									}

								if(!ReferenceEquals(wt, null))
									{
									//item text

									if(HasDeviceText(item.ObjectText))
										{
										if(ObjectId.IsValid(wt.ObjectId))
											{
											string txt0 = GlobalText.RemoveKeysFromText(item.ObjectText);
											if(txt0.Contains("%T"))
												{
												ObjectId o1 = new ObjectId(wt.ObjectId, ObjectId.MemberInstanceName);
												ObjectId o2 = new ObjectId(wt.ObjectId, ObjectId.MemberDisplayName);
												if(col.Contains(o2) && !col.Contains(o1))
													{
													type = "Error";
													text = string.Format("Object text for text item contains '{0}' token, but not an instance name.", "%T");
													OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
													text = string.Empty;
													}
												}
											}
										else if(!page.Inherited)
											{
											type = "Error";
											text = ReferenceEquals(wt.ObjectId, null) ? "No object id for text item" : "Invalid object id for text item.";
											OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
											text = string.Empty;
											}
										}

									int len = GlobalText.EvalMappingLength(item.ObjectText);
									if(len > MaxObjectTextLen)
										{
										type = "Error";
										text = string.Format("Object text for item is longer than {0} character. Text will be truncated in view node mapping.", MaxObjectTextLen);
										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}
									}

								List<string> keys = GlobalText.GetKeysFromText(item.ObjectText);
								if(!ReferenceEquals(keys, null) && keys.Count > 0)
									{
									foreach(string key in keys.Where(key => !this.GlobalText.HasKey(key)))
										{
										type = "Error";
										text = string.Format("Language text is not available={0}.", key);
										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}
									}
								break;
							case DescriptionPage:
								type = "Warning";
								text = "Text for item needs to be either object or language text to support a language dependend text.";
								break;
							default:
								type = "Error";
								text = "Invalid object text description for item.";
								break;
							}

						// As after the page switch, this only sends the warning or error left by
						// the page or default description case.
						OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
						text = string.Empty;

						if(!ReferenceEquals(wi, null) && ObjectId.IsValid(wi.ObjectId))
							{
							// Threshold checks cover only available items with a COV type other
							// than No; the first occurrence on this page is remembered with its
							// page and line for the warning text.
							if(wi.CovType != CovType.No && item.Avail)
								{
								WatchCovMap cv = new WatchCovMap(wi.ObjectId, wi, wi.Cov);
								int index = lst1.IndexOf(cv);
								if(index < 0)
									{
									cv.Name = page.Name;
									cv.Line = line;
									lst1.Add(cv);
									}
								else
									{
									WatchCovMap p = lst1[index];
									// Item thresholds are compared only when the new value is a
									// number; mapping thresholds below are compared only when the
									// first occurrence's value is.
									if(!float.IsNaN(cv.Cov1) && Math.Abs(p.Cov1 - cv.Cov1) > Single.Epsilon)
										{
										type = "Warning";
										text = string.Format("COV1 threshold differs for object={0} (first occurrence: page={1}, line={2}).", wi.ObjectId, p.Name, p.Line);

										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}

									if(!float.IsNaN(cv.Cov2) && Math.Abs(p.Cov2 - cv.Cov2) > Single.Epsilon)
										{
										type = "Warning";
										text = string.Format("COV2 threshold differs for object={0} (first occurrence: page={1}, line={2}).", wi.ObjectId, p.Name, p.Line);

										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}
									}

								WatchCovMap cm = new WatchCovMap(wi.ObjectId, wi, wi.MappingCov);
								int ic = lst2.IndexOf(cm);
								if(ic < 0)
									{
									cm.Name = page.Name;
									cm.Line = line;
									lst2.Add(cm);
									}
								else
									{
									WatchCovMap m = lst2[ic];
									if(!float.IsNaN(m.Cov1) && Math.Abs(m.Cov1 - cm.Cov1) > Single.Epsilon)
										{
										type = "Warning";
										text = string.Format("COV1 threshold for mapping differs for object={0} (first occurrence: page={1}, line={2}).", wi.ObjectId, m.Name, m.Line);

										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}

									if(!float.IsNaN(m.Cov2) && Math.Abs(m.Cov2 - cm.Cov2) > Single.Epsilon)
										{
										type = "Warning";
										text = string.Format("COV2 threshold for mapping differs for object={0} (first occurrence: page={1}, line={2}).", wi.ObjectId, m.Name, m.Line);

										OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
										text = string.Empty;
										}
									}
								}

							// Write member validity is checked against the type description; the
							// resulting error is sent by the OnErrorMessage call that follows.
							if(wi.Writable && !ReferenceEquals(otd, null))
								{
								Objects.MemberDescription md = otd.Get(wi.ObjectId.Type, wi.MemberWrite);
								if(!ReferenceEquals(md, null) && !md.IsMemberWritable())
									{
									type = "Error";
									text = "Write member is not valid.";
									}
								}
							}

						OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
						text = string.Empty;

						// The enumeration key must exist in GlobalText; its error is sent by the
						// next call.
						if(!ReferenceEquals(wi, null) && !string.IsNullOrEmpty(wi.EnumerationKey) && !this.GlobalText.HasKey(wi.EnumerationKey))
							{
							type = "Error";
							text = string.Format("Enumeration text is not available={0}.", wi.EnumerationKey);
							}

						OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
						text = string.Empty;

						// A link must name an existing page; text items additionally may not link
						// to inherited pages.
						if(!string.IsNullOrEmpty(item.Page))
							{
							WatchPage wp = GetPage(item.Page);
							if(ReferenceEquals(wp, null))
								{
								type = "Error";
								text = string.Format("Page link is invalid={0}.", item.Page);
								OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
								text = string.Empty;
								}
							else if(!ReferenceEquals(wt, null) && wp.Inherited)
								{
								type = "Error";
								text = string.Format("Text item must not link to an inherited page={0}.", wp.Name);
								OnErrorMessage(sender, handler, page.Name, txt, line, nam, type, text);
								text = string.Empty;
								}
							}

						line++;
						}
					}
				}
			}

		/// <summary>
		/// Does nothing without a handler or with empty text, which is why callers reset text after
		/// each report and can call it unconditionally after a switch.
		/// </summary>
		static void OnErrorMessage(object sender, EventHandler<MessageEventArgs> handler, string page, string item, int line, string location, string type, string text)
			{
			if(ReferenceEquals(handler, null) || string.IsNullOrEmpty(text))
				return;

			MessageEventArgs e = new MessageEventArgs(page, item, line, location, type, text);
			handler(sender, e);
			}
		}
	}
