/*
 * Keeps two coverage values for one object id, with NaN meaning "not set yet". The Update
 * overloads fill them in order of priority: item values keep the highest value seen for their
 * coverage type, page values fill only the gaps left, and the parameterless Update puts 0.1 in
 * anything still unset. Equality and hashing go by ObjectId alone.
 */
using System;

namespace EvveDex {
	public class WatchCovMap {
		public readonly ObjectId		ObjectId;
		internal bool					Used;
		internal string					Name;
		internal int					Line;
		public float					Cov1 {							get; private set; }
		public float					Cov2 {							get; private set; }

		internal WatchCovMap(ObjectId objId) {
			ObjectId					= objId;
			Cov1						= float.NaN;
			Cov2						= float.NaN;
			}
		internal WatchCovMap(ObjectId objId, WatchItem wi, float cov) {
			ObjectId					= objId;
			Cov1						= float.NaN;
			Cov2						= float.NaN;
			Update(wi, cov);
			}
		/// <summary>
		/// The item is applied before the page, so the page's values only fill what the item left
		/// as NaN.
		/// </summary>
		public WatchCovMap(ObjectId objId, WatchPage wp, WatchItem wi) {
			ObjectId					= objId;
			Cov1						= float.NaN;
			Cov2						= float.NaN;
			Update(wi, wi.Cov);
			Update(wp);
			}
		internal void Update(WatchItem wi, float cov) {
			// A NaN coverage is ignored, so it never overwrites a value already set.
			if (float.IsNaN(cov)) { return; }
			switch (wi.CovType) {
				// Keeps the maximum. For example, with Cov1 at 0.3, a cov of 0.5 replaces it,
				// while a cov of 0.2 leaves it at 0.3. Coverage types other than Value and Value2
				// change nothing.
				case CovType.Value:		{ float C1 = Cov1;	if (float.IsNaN(C1) || cov > C1) { Cov1 = cov; }	} break;
				case CovType.Value2:	{ float C2 = Cov2;	if (float.IsNaN(C2) || cov > C2) { Cov2 = cov; }	} break;
				}
			}
		internal void Update(WatchPage wp) {
			if (float.IsNaN(Cov1)) { Cov1 = wp.Cov1; }
			if (float.IsNaN(Cov2)) { Cov2 = wp.Cov2; }
			}
		internal void Update() {
			if (float.IsNaN(Cov1)) { Cov1 = 0.1f; }
			if (float.IsNaN(Cov2)) { Cov2 = 0.1f; }
			}
		public override bool Equals(object obj) {
			return Equals(this, obj as WatchCovMap);
			}
		public override int GetHashCode() {
			return ObjectId.GetHashCode();
			}
		public static bool Equals(WatchCovMap a, WatchCovMap b) {
			if (a == null || b == null) { return false; }
			return object.ReferenceEquals(a, b) || ObjectId.Equals(a.ObjectId, b.ObjectId);
			}
		}
	}
