/*
 * Holds a fixed description of a file. Identity is the File string alone, so two entries with the
 * same File but a different Name, Lang or seed count as equal and hash alike.
 */
using System;

namespace EvveDex {
	public class WatchFile {
		public string						Name {							get; private set; }
		public int							Override {						get; private set; }
		public int							PageSeed {						get; private set; }
		public bool							EditMode {						get; private set; }
		public string						File {							get; private set; }
		public string						Lang {							get; private set; }

		public WatchFile(string name, int ovr, int seed, bool edit, string file, string lang) {
			Name		= name;
			Override	= ovr;
			PageSeed	= seed;
			EditMode	= edit;
			File		= file;
			Lang		= lang;
			}
		public override string ToString() {
			return File;
			}
		public override bool Equals(object obj) {
			return Equals(this, obj as WatchFile);
			}
		public override int GetHashCode() {
			return File.GetHashCode();
			}
		public static bool Equals(WatchFile a, WatchFile b) {
			// A null on either side gives false, even when both are null.
			if (a == null || b == null) { return false; }
			return object.ReferenceEquals(a, b) || string.Equals(a.File, b.File);
			}
		}
	}
