using System;

namespace Normalization
{
	/// <summary>
	/// Picks the key of an equivalence class: one of its Tuppels with the fewest
	/// attributes, ties broken by the Tuppels' keys, so the same Tuppel is picked every time.
	/// </summary>
	public class PickEquivalenceClassKey
	{
		/// <summary>
		/// Sets the key of the equivalence class to its smallest Tuppel
		/// </summary>
		/// <param name="Class">the equivalence class to pick the key for</param>
		public static void SelectKey(EquivalenceClass Class)
		{
			Tuppel key = null;
			foreach(Tuppel t in Class)
			{
				// Ties are broken by ordinal comparison so the result does not depend on culture.
				// For example, of the keys "A,B" and "A,C" (both size 2), "A,B" is picked.
				if(key == null || t.Count < key.Count ||
					(t.Count == key.Count && String.CompareOrdinal(t.Key, key.Key) < 0))
				{
					key = t;
				}
			}
			// For an empty class this sets Key to null.
			Class.Key = key;
		}
	}
}
