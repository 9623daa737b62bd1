/*
 * Manages one watch-page file: an ordered list of pages, an item list shared by those pages, and
 * file-level settings for version, override order, page seed, mapping and security. Load reads
 * attributes and "page" children from XML. Pages older than version 11 have their "name" child
 * texts moved into the language table. CheckRoot then keeps a main ("Project") file's root page at
 * the front, and SetName stamps the file name on every page. UpdateList rebuilds the shared item
 * list from the pages, and Save writes the structure back under a "watchpages" element, always as
 * version 11. WatchHistory pairs a page index with an object id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace EvveDex
{
    /// <summary>
    /// Page order matters: the root page is kept at index 0, and GetAllPages merges files in
    /// override order.
    /// </summary>
    public class WatchFileData
	{
		/// <summary>
		/// Items referenced by the pages. Page UpdateList links pages to this list during Load,
		/// UpdateList() rebuilds it, and AddItem keeps it free of items equal under WatchItem's
		/// equality.
		/// </summary>
		readonly List<WatchItem> _items = new List<WatchItem>(); 
		readonly List<WatchPage> _pages = new List<WatchPage>();
		public const string MainData = "Project";
		public const string SystemData = "System";
		/// <summary>
		/// Version 10 marks the data as the old format until Load or Save sets 11. The value -1
		/// means "not set" for mapping and security, and SaveAttributes leaves out any of these
		/// attributes while it is negative.
		/// </summary>
		public WatchFileData()
		{
			this.Version = 10;
			this.MappingJson = -1;
			this.MappingCloud = -1;
			this.SecurityVisible = -1;
			this.SecurityWrite = -1;
		}

		public string Name { get; set; }
		public int Version { get; set; }
		public  int Override { get; set; }
		public  int PageSeed { get; set; }
		public string File { get; set; }
		public bool EditMode { get; set; }
		public int MappingJson { get; set; }
		public int MappingCloud { get; set; }
		public int SecurityVisible { get; set; }
		public int SecurityWrite { get; set; }
		public WatchFormat Format { get; set; }
		public GlobalText Languages { get; set; }

		#region Pages operations
		/// <summary>
		/// Without a key, candidates are "Page" plus PageSeed+1, +2 and so on. With a key, the key
		/// itself is tried first, then the key plus PageSeed+1, +2. Example: PageSeed 3 with Page4
		/// and Page5 present gives "Page6". Names are compared case-sensitively, and PageSeed
		/// itself is not advanced.
		/// </summary>
		public string NewPageName (string key = null)
		{
			int num = PageSeed;
			string text = string.IsNullOrEmpty (key) ? string.Format ("Page{0}", ++num) : key;

			while (!_pages.All(wp =>
				!string.Equals(wp.Name, text)))
            {
                ++num;
                text = string.IsNullOrEmpty(key)
				    ? string.Format("Page{0}", num)
				    : key + num;
            }
			return text;
		}

        /// <summary>
        /// A negative pos appends. A pos larger than Count makes List.Insert throw, and no
        /// duplicate check is made.
        /// </summary>
        public void AddPage(WatchPage wp, int pos = -1)
        {
            if (pos >= 0)
            {
                _pages.Insert(pos, wp);
            }
            else
            {
                _pages.Add(wp);
            }
        }

		/// <summary>
		/// Removes the first page equal to wp under WatchPage's equality and reports whether one
		/// was found.
		/// </summary>
		public bool RemovePage(WatchPage wp)
		{
			var num = _pages.IndexOf(wp);

			if (num >= 0)
			{
			    _pages.RemoveAt(num); 
                return true;
			}

			return false;
		}

	    /// <summary>
	    /// Matches by name, so the instance moved is the stored one, which may differ from wp. pos
	    /// indexes the list after removal: moving A to 2 in A,B,C gives B,C,A.
	    /// </summary>
	    public bool MovePage(WatchPage wp, int pos)
	    {
	        var index = _pages.FindIndex(p => string.Equals(p.Name, wp.Name));
	        if (index >= 0)
	        {
	            var p = _pages[index];
	            _pages.RemoveAt(index);
	            if (pos >= 0)
	            {
	                _pages.Insert(pos, p);
	            }
                else
                {
                    _pages.Add(p);
                }
                return true;
	        }
	        return false;
	    }

	    /// <summary>
	    /// Same lookup as RemovePage, using List.IndexOf with WatchPage's equality.
	    /// </summary>
	    public bool RemovePageByName(WatchPage wp)
		{
			var num = _pages.IndexOf(wp);

			if (num >= 0)
			{
			    _pages.RemoveAt(num);
			    return true;
			}

			return false;
		}

	    /// <summary>
	    /// Matches by identity only, ignoring any Equals override on WatchPage.
	    /// </summary>
	    public bool RemovePageByRef(WatchPage wp)
	    {
	        var index = _pages.FindIndex(p => ReferenceEquals(p, wp));
	        if (index >= 0)
	        {
	            _pages.RemoveAt(index);
	            return true;
	        }

	        return false;
	    }

	    /// <summary>
	    /// Replaces the page in place, keeping its position. If wpOld is absent, wpNew is still
	    /// appended and false is returned, so the result tells whether a replacement happened, not
	    /// whether the list changed.
	    /// </summary>
	    public bool UpdatePage (WatchPage wpOld, WatchPage wpNew)
	    {
	        var pos = _pages.IndexOf(wpOld);
		    if (pos >= 0)
		    {
		        _pages.RemoveAt(pos);
		        _pages.Insert(pos, wpNew);
		        return true;
		    }

	        _pages.Add(wpNew);
	        return false;
	    }

		/// <summary>
		/// Links the new page to this file's item list but does not add it to the pages; AddPage
		/// does that.
		/// </summary>
		public WatchPage CreatePage (string data)
		{
			var wp = new WatchPage (data);
			wp.UpdateList (_items);
			return wp;
		}

		/// <summary>
		/// Lazy query: it is evaluated on enumeration, so later changes to the page list show up in
		/// it.
		/// </summary>
		public IEnumerable<WatchPage> GetVisblePages (int secLevel)
		{
			return _pages.Where (wp => wp.IsVisible (secLevel));
		}

		public IEnumerable<WatchPage> GetVisblePages (int secLevel, IList<string> pages)
		{
			return _pages.Where (wp => wp.IsVisible(secLevel) && pages.Contains (wp.Name));
		}

		/// <summary>
		/// Exposes the live list, so callers can change it without going through AddPage or
		/// RemovePage.
		/// </summary>
		public IList<WatchPage> Pages
		{
			get { return _pages; }
		}

		public IList<WatchPage> GetPages (IList<string> pages)
		{
			return _pages.Where (wp => pages.Contains (wp.Name)).ToList ();
		}

		public bool IsItemAvail(WatchItem wi)
		{
			var wp = _pages.Find (wpi => wpi.IsItemAvail (wi));
			return !object.ReferenceEquals (wp, null);
		}

		#endregion

		#region Items operations

		public void AddItem(WatchItem wi)
		{
			var id = _items.IndexOf (wi);
			if (id < 0) {
				_items.Add (wi);
			}
		}
		
		/// <summary>
		/// Returns the stored instance equal to wi, so callers get the shared item rather than
		/// their own copy; null if none.
		/// </summary>
		public WatchItem LookupItem (WatchItem wi)
		{
			var id = _items.IndexOf (wi);
			
			return id < 0 ? null : _items [id];
		}

		public void ReplaceLanguageKey(string keyold, string keynew)
		{
			foreach (var wp in _pages) {
				wp.ReplaceLanguageKey (keyold, keynew);
			}
		}

        /// <summary>
        /// Key matching here is case-sensitive, and each page is added once even if the key occurs
        /// several times in its text.
        /// </summary>
        public List<WatchPage> GetLanguagePages(string key)
        {
            var lp = new List<WatchPage>();
            foreach (var wp in _pages)
            {
                var xlst = GlobalText.GetKeysFromText(wp.ObjectText);
                foreach (var id in xlst)
                {
                    if (!string.Equals(id, key)) continue;
                    if (!lp.Contains(wp)) lp.Add(wp);
                }
            }
            return lp;
        }

		/// <summary>
		/// Checks only the given page's items, which need not belong to this file. It matches
		/// language keys in item text or the item's EnumerationKey, ignoring case.
		/// </summary>
		public bool HasLanguageItem(WatchPage wp, string key)
		{
			foreach (var wpi in wp.Items) {
				var xlst = GlobalText.GetKeysFromText (wpi.ObjectText);
				if (xlst.Any (ykey => string.Equals (ykey, key, StringComparison.InvariantCultureIgnoreCase))) {
					return true;
				}
				var itm = wpi.Item;
				if (!object.ReferenceEquals (itm, null)) {
					if (string.Equals (itm.EnumerationKey, key, StringComparison.InvariantCultureIgnoreCase)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Page items without an Item are skipped, and ObjectIds are matched with ObjectId's own
		/// equality.
		/// </summary>
		public bool HasObject(ObjectId obj)
		{
			return _pages.Any (pg => pg.Items.Where (wpi => !object.ReferenceEquals (wpi.Item, null)).Select (wpi => wpi.Item.ObjectId).Contains (obj));
		}

		/// <summary>
		/// Merges this file's non-null items into the caller's list in stored order, skipping ones
		/// it already contains; a null list is ignored.
		/// </summary>
		public void UpdateList (List<WatchItem> items)
		{
			if (object.ReferenceEquals (items, null))
				return;

			foreach( var wi in _items.Where(wi => !object.ReferenceEquals(wi, null) && !items.Contains(wi))) {
				items.Add(wi);
			}
		}

		/// <summary>
		/// Runs three passes, and their order matters. Pass one rebuilds the list from
		/// non-inherited pages and clears each item's ReferredPages. Pass two calls
		/// WatchData.UpdatePage for each item on each non-inherited page, after all clearing is
		/// done. Pass three works on inherited pages.
		/// </summary>
		public void UpdateList ()
		{
			_items.Clear ();
			// The Contains test is evaluated lazily while the loop adds, so an item appearing on a
			// later page or twice on one page is added and cleared only once.
			foreach (var wpi in _pages.Where(p => !p.Inherited).SelectMany (wp => wp.Items.Where (i => !object.ReferenceEquals (i.Item, null) && !_items.Contains (i.Item)))) {
				_items.Add (wpi.Item);
			    wpi.Item.ReferredPages.Clear();
			}
			foreach (var wpg in _pages.Where (p => !p.Inherited)) {
				foreach (var wi in wpg.Items.Where (i => !object.ReferenceEquals (i.Item, null)).Select (i => i.Item).Where (wi => _items.Contains (wi))) {
					WatchData.UpdatePage (wi, wpg);
				}
			}
			// Items on inherited pages that are also in this file's list are replaced by new
			// WatchItem instances, so those pages no longer hold the same objects, and each page
			// then refreshes its own list.
			foreach (var wpg in _pages.Where (p => p.Inherited)) {
				foreach (var wpi in wpg.Items.Where(i => !object.ReferenceEquals(i.Item, null) && _items.Contains(i.Item))) {
					wpi.Item = new WatchItem (wpi.Item);
				}
				wpg.UpdateList ();
			}
		}

		public IList<WatchItem> Items
		{
			get { return _items; }
		}

		#endregion

		/// <summary>
		/// Null or whitespace names give false; otherwise an exact, case-sensitive match.
		/// </summary>
		public bool HasPage (string name)
		{
			return !string.IsNullOrWhiteSpace (name) && _pages.Any (wp => string.Equals (wp.Name, name));
		}

		#region Help functions
		/// <summary>
		/// Sorts the caller's list in place by ascending Override, then concatenates pages while
		/// skipping ones already collected. For files with Override 2 and 0, the 0 file's pages
		/// come first and win on equal pages.
		/// </summary>
		public static List<WatchPage> GetAllPages (List<WatchFileData> lstfd)
		{
			lstfd.Sort ((fd1, fd2) => fd1.Override - fd2.Override);
		    var pages = new List<WatchPage>();
		    foreach (var fd in lstfd)
		    {
		        pages.AddRange(fd._pages.Where(p => !pages.Contains(p)));
		    }

		    return pages;
		}

	    /// <summary>
	    /// Change the security level of the file and all pages, that are having
	    /// a value of levelOld.
	    /// </summary>
	    /// <param name="levelOld">original security level</param>
	    /// <param name="levelNew">new security level</param>
	    /// <returns>the changes that where made to the objekt</returns>
	    public int ChangeSecurityLevel(int levelOld, int levelNew)
	    {
	        // Any negative level makes the call do nothing and return 0. The count covers the
	        // file's two fields plus each page's changes. Example: SecurityVisible 2 and
	        // SecurityWrite 2, changed from 2 to 5, gives 2 plus the pages' count.
	        int num = 0;
	        if (levelOld < 0 || levelNew < 0) return num;

	        if (this.SecurityVisible == levelOld)
	        {
	            this.SecurityVisible = levelNew;
	            num++;
	        }

	        if (this.SecurityWrite == levelOld)
	        {
	            this.SecurityWrite = levelNew;
	            num++;
	        }

            num += _pages.Sum(page => page.ChangeSecurityLevel(levelOld, levelNew));
	        return num;
	    }

        /// <summary>
        /// Change the security settingss of all pages, based on the given dictionary
        /// </summary>
        /// <param name="levels">A dictionary of level values to change</param>
        /// <returns>changes performed</returns>
        public int ChangeSecurityLevel(Dictionary<int, int> levels)
        {
            // Entries are applied one after another, so a level changed by one entry can be
            // changed again by a later one. With 1→2 applied before 2→3, a level of 1 ends at 3.
            return levels.Sum(entry => ChangeSecurityLevel(entry.Key, entry.Value));
        }
        #endregion


        /// <summary>
        /// Equality rests on Override alone, matching GetHashCode, so two different files with the
        /// same override value compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(this, obj as WatchFileData);
        }

        public override int GetHashCode()
        {
            return Override.GetHashCode();
        }

        public static bool Equals(WatchFileData a, WatchFileData b)
        {
            // Either side being null gives false, even when both are null.
            if (object.ReferenceEquals(a, null) 
                || object.ReferenceEquals(b, null))
            {
                return false;
            }

            if (object.ReferenceEquals (a, b))
                return true;

            return a.Override == b.Override;
        }

		#region Load / Save
		/// <summary>
		/// Loads into this file's own item list. The root check is skipped in service mode, SetName
		/// runs last, and the result is true if loading or the root check changed anything.
		/// </summary>
		public bool Load (XmlNode item, bool service)
		{
		    var updated = Load(item, _items, service);
		    var root = !service && CheckRoot();
            SetName();
		    return updated || root;
		}

		/// <summary>
		/// Clears the pages but not the items. Attributes missing from the node keep their current
		/// values.
		/// </summary>
		public bool Load (XmlNode item, IList<WatchItem> items, bool service)
		{
			bool changed = false;
		    _pages.Clear ();
			// first load all accessible stuff from file

			XmlAttributeCollection xac = item.Attributes;
			if (!object.ReferenceEquals (xac, null)) {
				XmlAttribute wfilever = xac ["version"];
				if (wfilever != null) {
					Version = ConvertString.ToInt32 (wfilever.InnerText);
				}
				XmlAttribute wfilename = xac ["name"];
				if (wfilename != null) {
					Name = wfilename.InnerText;
				}
				XmlAttribute wfileover = xac ["override"];
				if (wfileover != null) {
					Override = ConvertString.ToInt32 (wfileover.InnerText);
				}
				XmlAttribute wfileseed = xac ["pageseed"];
				if (wfileseed != null) {
					PageSeed = ConvertString.ToInt32 (wfileseed.InnerText);
				}
				XmlAttribute ajmap = xac ["mapjson"];
				if (ajmap != null) {
					MappingJson = ConvertString.ToInt32 (ajmap.InnerText);
				}
				XmlAttribute cmap = xac ["mapcloud"];
				if (cmap != null) {
					MappingCloud = ConvertString.ToInt32 (cmap.InnerText);
				}
				XmlAttribute seclev = xac ["seclevel"];
				if (seclev != null) {
					SecurityVisible = ConvertString.ToInt32 (seclev.InnerText);
				}
				XmlAttribute seclevWrite = xac ["seclevelwrite"];
				if (seclevWrite != null) {
					SecurityWrite = ConvertString.ToInt32 (seclevWrite.InnerText);
				}
				if (!object.ReferenceEquals (Format, null)) {
				    Format.LoadOld(item);
				}
			}

            XmlNodeList list = item.SelectNodes ("page");
          
			if (list != null) {
				_pages.Capacity = list.Count;
			    // version is read from the attributes above before any page is loaded, so this
			    // flag reflects the file's stored version.
			    bool aibFormat = Version < 11;
				foreach (XmlNode xn2 in list.Cast<XmlNode>()) {
					WatchPage wp = new WatchPage ();
					bool chg = wp.Load (xn2, aibFormat);
					if (chg) {
						changed = true;
					}
					wp.UpdateList (items);
					// A page without a name gets a generated "PageN" name that does not collide
					// with pages already added.
					if (string.IsNullOrEmpty (wp.Name)) {
						wp.Name = NewPageName (null);
					}
					_pages.Add (wp);

					// Lets do the aib file stuff
					XmlNodeList xnl = xn2.SelectNodes ("name");
					if (!object.ReferenceEquals (Languages, null)) {
						if (!object.ReferenceEquals (xnl, null) && xnl.Count > 0) {
							if (aibFormat) {
								// the Page name is defined in the first language text
								string key = Languages.NewKey (wp.Name);
								// One slot per non-default name node, each starting with the
								// initial key. Example: nodes with language -1, 0 and 1 give two
								// slots. The -1 text sets the key and page name, and 0 and 1 fill
								// the slots; slots not supplied keep the initial key.
								List<string> buffer = Enumerable.Repeat (key, xnl.Count - 1).ToList ();
								foreach (XmlNode xn3 in xnl.Cast<XmlNode>()) {
									if (!object.ReferenceEquals (xn3.Attributes, null)) {
										string text = xn3.InnerText.Trim ();
										if (!string.IsNullOrEmpty (text)) {
											XmlAttribute lang = xn3.Attributes ["language"];
											if (lang != null) {
												int index = ConvertString.ToInt32 (lang.InnerText);
												if (index < 0) {
													// the default
													key = Languages.NewKey (text);
													// The default text becomes the page name, with a
													// number appended if a page of that name already
													// exists.
													wp.Name = NewPageName (text);
												} else {
													// Now put this value into the buffer
													buffer [index] = text;
												}
											}
										}
									}
								}
								Languages.AddLanguageText (key, buffer.ToArray ());
								// Appends the page's text to ObjectText as a global key and marks
								// it "language". changed tells callers the file was converted and
								// should be saved.
								wp.ObjectText += GlobalText.CreateGlobalKey (key);
								wp.Description = "language";
								changed = true;
							}
						}
					}
				}
				// Outside service mode the data is then treated as the new format from here on.
				if (!service) {
					Version = 11;
				}
			}
			return changed;
		}

		public bool IsMain()
		{
		    return string.Equals (Name, MainData, StringComparison.InvariantCultureIgnoreCase);
		}

		public bool IsSystem ()
		{
		    return string.Equals (Name, SystemData, StringComparison.InvariantCultureIgnoreCase);
		}

        /// <summary>
        /// Check root data, file name and root page must match and name it Root if missing
        /// </summary>
        public bool CheckRoot ()
		{
		    // Only a main file is checked, and Languages must be set when its root page is
		    // missing. A root at index 0 is left alone.
		    var updated = false;
			if (IsMain ()) {
				// Root page must have same name, so store it with root = true
				// add the page to a list if it does not exists...
				var index = _pages.FindIndex (p => p.Root);
				// The new Root page lists every existing page as an item, with Ids from 1 in list
				// order, becomes each page's Home, and goes first.
				if (index < 0) {
					var pg = new WatchPage {
						Name = "Root",
						Root = true,
						FileData = Name
					};
					List<string> lst = new List<string> {
						pg.Name
					};
					var key = Languages.NewKey (pg.Name);
					Languages.EvalLangGlobal ();
					Languages.AddLanguageText (key, lst.ToArray ());
					pg.ObjectText += GlobalText.CreateGlobalKey (key);
					pg.Description = "language";
					var pos = 1;
					foreach (var wp in _pages) {
						pg.Items.Add (new WatchPageItem (wp) {
							Id = pos++
						});
						wp.Home = pg.Name;
					}
					if (_pages.Count > 0) {
						_pages.Insert (0, pg);
					} else {
						_pages.Add (pg);
					}
				    updated = true;
				} else if (index > 0) {
					// update Root page name
					var pg = _pages[index];
					// A root found later in the list is renamed to the file's Name and moved to
					// the front.
					pg.Name = Name;
					_pages.RemoveAt(index);
					if (_pages.Count > 0) {
						_pages.Insert (0, pg);
					} else {
						_pages.Add (pg);
				    }
				}
			}
		    return updated;
		}

        /// <summary>
        /// Set the file name for the complete data
        /// </summary>
		void SetName()
		{
			// Load calls this after CheckRoot, so a Root page created there also gets the file
			// name.
			foreach (var p in _pages) {
				p.FileData = Name;
			}
		}

        /// <summary>
        /// Set the root object for the current file
        /// </summary>
        /// <param name="wpRoot">the root object</param>
        public bool SetAsRoot(WatchPage wpRoot)
	    {
	        // Nothing changes and false is returned unless wpRoot is in the list and some page is
	        // already root. If wpRoot is that page, it is cleared, set again and moved to the
	        // front.
	        bool updated = false;
	        bool found = _pages.Contains(wpRoot);
	        if (found)
	        {
	            var pg = _pages.FirstOrDefault(p => p.Root);

	            if (!object.ReferenceEquals(pg, null))
	            {
	                pg.Root = false;
	                pg.Hmi = 0;
	                wpRoot.Root = true;
	                wpRoot.Hmi = 0;
	                _pages.Remove(wpRoot);
	                _pages.Insert(0, wpRoot);
	                updated = true;
	            }
	        }
	        return updated;
	    }

        /// <summary>
        /// Load from the file
        /// </summary>
		public bool Load ()
		{
			// A missing file skips reading, but CheckRoot and SetName still run, so a main file
			// still gets a Root page. With XmlResolver null, external resources named in the
			// document are not fetched. When loading changed data, each item's MappingCov is set
			// from Cov.
			bool changed = false;
		    _pages.Clear ();
			// first load all accessable stuff from file
			var xd = new XmlDocument () {
		        PreserveWhitespace = true,
				XmlResolver = null
			};
			if (System.IO.File.Exists (File)) {
				xd.Load (File);
				changed = Load (xd.DocumentElement, _items, false);
				if (changed) {
					foreach (var wi in _items) {
						wi.MappingCov = wi.Cov;
					}
				}
			}
			if (CheckRoot ()) {
				changed = true;
			}
			SetName ();
			return changed;
		}

        /// <summary>
        /// Load from Xml string
        /// </summary>
		public bool Load (string content)
		{
		    // Pages are cleared before parsing, so malformed content makes LoadXml throw with the
		    // page list already empty.
		    _pages.Clear ();
			// first load all accessable stuff from file
			var xd = new XmlDocument () {
		        PreserveWhitespace = true,
				XmlResolver = null
			};
			xd.LoadXml (content);
			bool changed = Load (xd.DocumentElement, _items, false);
			if (changed) {
				foreach (var wi in _items) {
					wi.MappingCov = wi.Cov;
				}
			}
			if (CheckRoot ()) {
				changed = true;
			}
			SetName ();
			return changed;
		}

        /// <summary>
        /// Save the data to File
        /// </summary>
        public bool Save ()
		{
			// Page item Data is cleared before writing, so those values are not stored. The result
			// is Languages.Save's return, or false without Languages, and does not report the XML
			// write, which throws on failure.
			bool rv = false;
			var doc = new XmlDocument (){PreserveWhitespace = false};
			doc.AppendChild (doc.CreateXmlDeclaration("1.0","utf-8",string.Empty));
			XmlNode xnf = doc.AppendChild (doc.CreateElement ("watchpages"));
			SaveAttributes (doc, xnf);

			foreach( var page in _pages) {
				foreach (var pi in page.Items) {
					pi.Data = string.Empty;
				}
				var xn = xnf.AppendChild (doc.CreateElement ("page"));
				page.Save (doc, xn, null);
			}
			doc.Save (File);
			if (!object.ReferenceEquals (Languages, null)) {
				rv = Languages.Save ();
			}
			return rv;
		}


		/// <summary>
		/// Sets Version to 11 on this object. Version, name, override and pageseed are always
		/// written. The four optional values are written only when 0 or more, matching the -1
		/// defaults, and numbers use the invariant culture.
		/// </summary>
		internal void SaveAttributes(XmlDocument doc, XmlNode file)
		{
			var attrCol = file.Attributes;
			if (!object.ReferenceEquals (attrCol, null)) {
				Version = 11;
				attrCol.Append (doc.CreateAttribute ("version"))
					.InnerText = Version.ToString ();
				attrCol.Append (doc.CreateAttribute ("name"))
					.InnerText = Name;
				attrCol.Append (doc.CreateAttribute ("override"))
					.InnerText = Override.ToString (CultureInfo.InvariantCulture);
				attrCol.Append (doc.CreateAttribute ("pageseed"))
					.InnerText = PageSeed.ToString (CultureInfo.InvariantCulture);
				if (MappingJson >= 0) {
					attrCol.Append (doc.CreateAttribute ("mapjson"))
						.InnerText = MappingJson.ToString (CultureInfo.InvariantCulture);
				}
				if (MappingCloud >= 0) {
					attrCol.Append (doc.CreateAttribute ("mapcloud"))
						.InnerText = MappingCloud.ToString (CultureInfo.InvariantCulture);
				}
				if (SecurityVisible >= 0) {
					attrCol.Append (doc.CreateAttribute ("seclevel"))
						.InnerText = (SecurityVisible).ToString (CultureInfo.InvariantCulture);
				}
				if (SecurityWrite >= 0) {
					attrCol.Append (doc.CreateAttribute ("seclevelwrite"))
						.InnerText = (SecurityWrite).ToString (CultureInfo.InvariantCulture);
				}
			    if (!object.ReferenceEquals (Format, null)) {
			        Format.SaveOld(doc, file);
			    }
            }
		}

		/// <summary>
		/// Writes into the caller's node. Unlike Save(), it neither clears item Data nor saves
		/// Languages.
		/// </summary>
		public void Save(XmlDocument doc, XmlNode file)
		{
			SaveAttributes (doc, file);
			foreach( var page in _pages) {
				var xn = file.AppendChild (doc.CreateElement ("page"));
				page.Save (doc, xn, null);
			}
		}

        /// <summary>
        /// Get a page with the given name
        /// </summary>
        /// <param name="name">the name of the page</param>
        /// <returns>the watch page or null</returns>
        public WatchPage GetPage(string name)
	    {
	        // Returns the first page whose name matches exactly; the comparison is case-sensitive.
	        return _pages.Find(pg => string.Equals(pg.Name, name));
	    }

		#endregion
	}

	public class WatchHistory
	{
		/// <summary>
		/// Both values are read-only after construction and default to -1 and null.
		/// </summary>
		public WatchHistory(int page = -1, string obj = null)
		{
			this.Page = page;
			this.ObjectId = obj;
		}

		public int Page { get; private set; }
		public string ObjectId { get; private set; }
	}
}
