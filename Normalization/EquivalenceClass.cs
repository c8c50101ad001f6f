using System;
using System.Collections;

namespace Normalization
{
	/// <summary>
	/// An equivalence class holds all equivalent Tuppels. Tuppels are considered
	/// equivalent if they have equivalent transitive closures of their attributes
	/// under a set of functional dependancies
	/// </summary>
	public class EquivalenceClass : IEnumerable
	{
		#region Members

		Set _Tuppels = new Set();
		Tuppel _Key;
		
		#endregion
		
		#region Instance Methods

		/// <summary>
		/// Adds a tuppel to the equivalence class
		/// </summary>
		/// <param name="TuppelToAdd">the tuppel to be added</param>
		public void Add(Tuppel TuppelToAdd)
		{
			_Tuppels.Add(TuppelToAdd);
		}
		
		/// <summary>
		/// removes a tuppel from the equivalence class
		/// </summary>
		/// <param name="TuppelToRemove">the tuppel to be removed</param>
		public void Remove(Tuppel TuppelToRemove)
		{
			_Tuppels.Remove(TuppelToRemove);
		}
			
		/// <summary>
		/// this method is necessary to fulfill IEnumerable
		/// </summary>
		/// <returns>IEnumerator</returns>
		public IEnumerator GetEnumerator()
		{
			return _Tuppels.GetEnumerator();
		}
		
		/// <summary>
		/// tests, if the equivalence class contains a particular tuppel
		/// </summary>
		/// <param name="ContainsTuppel">the tuppel to check for</param>
		/// <returns>true, if the tuppel is a member, false otherwise</returns>
		public bool Contains(Tuppel ContainsTuppel)
		{
			return _Tuppels.Contains(ContainsTuppel);
		}
		
		#endregion
		
		#region Properties

/// <summary>
///  This method returns the key of this Equivalence class
/// </summary>
/// <returns>key</returns>
		public Tuppel Key
		{
			get
			{
				// Reading the key before it has been assigned throws, so callers must set Key
				// after adding the member tuppels and before using the key.
				if(_Key == null) throw new NullReferenceException("The key for this equivalence class has not yet been set!");

				return _Key;
			}
			set
			{
				// The key must already be a member when it is assigned. Membership is checked only
				// here, and Remove leaves _Key unchanged.
				if(!_Tuppels.Contains(value)) throw new ArgumentException("This tuppel is not member of the equivalence class!");

				_Key = value;
			}
		}

/// <summary>
///  This method computes the number of Tuppels in this equivalence class
/// </summary>
/// <returns>number of tuppels</returns>
		public int Count
		{
			get
			{
				return _Tuppels.Count;
			}
		}

/// <summary>
///  This method returns all the attributes of this equivalence class
/// </summary>
/// <returns>all attributes</returns>
		public Tuppel Attributes
		{
			get
			{
				// A new tuppel is built on every call from the union of all members' attributes.
				// An empty class yields an empty tuppel.
				Tuppel returnTuppel = new Tuppel();

				foreach(Tuppel tup in this)
				{
					returnTuppel.AddRange(tup);
				}

				return returnTuppel;
			}
		}

/// <summary>
///  This method returns all the tuppels of this class as an ArrayList
/// </summary>
/// <returns>all tuppels</returns>
		public ArrayList Tuppels
		{
			get
			{
				// Adding to or removing from the returned list does not change this class, but the
				// listed tuppels are the members themselves.
				ArrayList returnTArr = new ArrayList();

				foreach(Tuppel t in _Tuppels)
				{
					returnTArr.Add(t);
				}

				return returnTArr;
			}
		}

		#endregion
	}
}
