/*
 * Holds the mapping record for one watch item: the mapping strings taken from the item when it is
 * built, page lists for the JSON and cloud targets, and mutable security levels and invalid flags.
 * Equality and hashing go through the wrapped item, so a set holds one map per item.
 */
using System;
using System.Collections.Generic;

namespace EvveDex {
	public class WatchItemMap {
		public readonly string			MappingJson;
		public readonly string			MappingCloud;
		public readonly List<Page>		PagesJson						= new List<Page>();
		public readonly List<Page>		PagesCloud						= new List<Page>();
		public readonly WatchItem		Item;
		public int						SecLevel;
		public int						SecLevelPage;
		public int						SecLevelWritePage;
		public bool						InvalidJson;
		public bool						InvalidCloud;

		/// <summary>
		/// The sl argument becomes SecLevel, slr becomes SecLevelPage and slw becomes
		/// SecLevelWritePage.
		/// </summary>
		public WatchItemMap(WatchItem wi, int sl, int slr, int slw) {
			Item						= wi;
			SecLevel					= sl;
			SecLevelPage				= slr;
			SecLevelWritePage			= slw;
			MappingJson					= wi.Mapping;
			// When MappingAutoCloud is set, the cloud mapping uses the item's MappingName;
			// otherwise it uses the same Mapping as JSON.
			MappingCloud				= wi.MappingAutoCloud ? wi.MappingName : wi.Mapping;
			InvalidJson					= false;
			InvalidCloud				= false;
			}
		public override bool Equals(object obj) {
			return Equals(this, obj as WatchItemMap);
			}
		public override int GetHashCode() {
			return Item.GetHashCode();
			}
		public static bool Equals(WatchItemMap a, WatchItemMap b) {
			if (a == null || b == null) { return false; }
			return object.ReferenceEquals(a, b) || WatchItem.Equals(a.Item, b.Item);
			}
		/// <summary>
		/// A page's identity is its Number and Prio. Name is left out of both Equals and the hash,
		/// so two pages that differ only by name count as equal.
		/// </summary>
		public class Page {
			public readonly string		Name;
			public readonly int			Number;
			public readonly int			Prio;
			public Page(string name, int num, int pr) {
				Name					= name;
				Number					= num;
				Prio					= pr;
				}
			public override bool Equals(object obj) {
				return Equals(this, obj as Page);
				}
			public override int GetHashCode() {
				return Functions.GetHashCode(0, Number, Prio);
				}
			public static bool Equals(Page a, Page b) {
				if (a == null || b == null) { return false; }
				if (object.ReferenceEquals(a, b)) { return true; }
				return a.Number == b.Number && a.Prio == b.Prio;
				}
			}
		}
	}
