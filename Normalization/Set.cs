using System;
using System.Collections;
using System.Text;

namespace Normalization
{
	public delegate bool SetCompareTestHandler(Set gotSet);

	/// <summary>
	/// Set. This class represents a set and is the implementation of such a set. It can
	/// contain all other objects that implement IIdentifiable. This means that only
	/// unique objects can exist in a set. As IIdentifiable requires a string representation
	/// and a GetHashCode method, the key string representation is used to determine uniqueness.
	/// Additionally, set can be added, intersected, united. The class provides properties for
	/// determining emptinessd, size etc.
	/// </summary>
	public class Set : IIdentifiable, ICloneable, ICollection, IEnumerable
	{
		#region Members

		/// <summary>
		/// Maps each element's Key to the element. Elements with the same Key count as one, and the
		/// one added first is kept.
		/// </summary>
		protected IDictionary _Dictionary;

		/// <summary>
		/// Raised only when an add or remove actually changes the contents. Key uses it to tell
		/// whether its cache is still current.
		/// </summary>
		protected int _Version = 0;

		string _KeyCache = null;
		int _KeyCacheVersion = 0;
		
		#endregion
		
		#region Constructors

		/// <summary>
		/// Initiates a new Set object. Sets are unordered containers of IIdentifiable
		/// objects. If a new object is added which has the same ToString representation 
		/// as a predecessor, it will not be added to the set.
		/// </summary>
		public Set()
		{
			_Dictionary = new Hashtable();
		}

		/// <summary>
		/// This constructor instatiates a new set object which contains the content of Content
		/// </summary>
		/// <param name="Content">the content for this object</param>
		public Set(ICollection content) : this()
		{
			AddRange(content);
		}
		

		#endregion
		
		#region Instance methods

		protected void UpdateVersionNumber(bool SetModified)
		{
			// An add of an element already present, or a remove of an absent one, leaves the
			// version and the cached Key as they were.
			if(SetModified)
			{
				_Version++;
			}
		}

		/// <summary>
		/// Performs the actual insertion (allows to overwrite)
		/// </summary>
		/// <param name="AddToSet">The object to set</param>
		/// <returns>True, if the inser succeeded</returns>
		protected virtual bool PerformAdd(IIdentifiable AddToSet)
		{
			// A duplicate key returns false and leaves the element already stored in place.
			if(_Dictionary.Contains(AddToSet.Key)) return false;
			_Dictionary.Add(AddToSet.Key, AddToSet);
			return true;
		}

		/// <summary>
		/// Performs the actual removal (allows to overwrite)
		/// </summary>
		/// <param name="RemoveFromSet">The object to remove</param>
		/// <returns>True, if the removal succeeded</returns>
		protected virtual bool PerformRemove(IIdentifiable RemoveFromSet)
		{
			if(_Dictionary.Contains(RemoveFromSet.Key))
			{
				_Dictionary.Remove(RemoveFromSet.Key);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds an object to the set.
		/// </summary>
		/// <param name="AddToSet">The object to add</param>
		public void Add(IIdentifiable AddToSet)
		{
			if(AddToSet == null) throw new NullReferenceException("AddToSet may not be null");
			UpdateVersionNumber(PerformAdd(AddToSet));
		}

		/// <summary>
		/// Adds all IIDentifiables of AddObjects to the set.
		/// </summary>
		/// <param name="AddObjects">An iterable collection containing IIDentifiable objects</param>
		public void AddRange(ICollection AddObjects)
		{
			foreach(object o in AddObjects)
			{
                // Any failure here, a null element or a TypedSet type check included, is rethrown
                // as ArgumentException. Elements added before the failure stay in the set.
                try
                {
                    IIdentifiable obj = (IIdentifiable)o;
                    Add(obj);
                }
                catch
                {
                    throw new ArgumentException("All the objects in the ICollection must be of the type IIDentifiable!", "AddObjects");
                }
            }
		}

		/// <summary>
		/// Removes an object from the set.
		/// </summary>
		/// <param name="RemoveFromSet">The object to remove</param>
		public void Remove(IIdentifiable RemoveFromSet)
		{
			if(RemoveFromSet == null) throw new NullReferenceException("RemoveFromSet may not be null");
			UpdateVersionNumber(PerformRemove(RemoveFromSet));
		}

		/// <summary>
		/// Removes all IIDentifiables of RemoveObjects from the set.
		/// </summary>
		/// <param name="RemoveObjects">An iterable collection containing IIDentifiable objects</param>
		public void RemoveRange(ICollection RemoveObjects)
		{
			foreach(object o in RemoveObjects)
			{
                try
                {
                    IIdentifiable obj = (IIdentifiable)o;
                    Remove(obj);
                }
                catch
                {
                    throw new ArgumentException("All the objects in the ICollection must be of the type IIDentifiable!", "RemoveObjects");
                }
            }
		}

		/// <summary>
		/// Determines, if the set conatains a certain object
		/// </summary>
		/// <param name="ContainsObject">the object to check</param>
		/// <returns>true, if the set contains the object, false otherwise</returns>
		public bool Contains(IIdentifiable ContainsObject)
		{
			return _Dictionary.Contains(ContainsObject.Key);
		}
	
		/// <summary>
		/// Unites this set with another one
		/// </summary>
		/// <param name="UniteWith">the set to unite with</param>
		public virtual void Union(Set UniteWith)
		{
			foreach(IIdentifiable ident in UniteWith)
			{
				this.Add(ident);
			}
		}

		/// <summary>
		/// Intersects this set with another one
		/// </summary>
		/// <param name="IntersecWith">the set to intersetc with</param>
		public virtual void Intersect(Set IntersectWith)
		{
			// Removals are collected first, because changing the dictionary while enumerating it
			// would invalidate the enumerator.
			ArrayList removeList = new ArrayList();
			
			foreach(IIdentifiable ident in this)
			{
				if(!IntersectWith.Contains(ident))
				{
					removeList.Add(ident);
				}
			}

			foreach(IIdentifiable ident in removeList)
			{
				Remove(ident);
			}
		}

		/// <summary>
		/// Test if this set is a super set of another one.
		/// </summary>
		/// <param name="CompareTo">the other set</param>
		/// <returns>true, if this set is a superset, false otherwise</returns>
		public virtual bool IsSuperSetOf(Set CompareTo)
		{
			// An empty CompareTo gives true.
			foreach(IIdentifiable ident in CompareTo)
			{
				if(!this.Contains(ident)) return false;
			}
			return true;
		}
		
		/// <summary>
		/// Test if this set is a sub set of another one.
		/// </summary>
		/// <param name="CompareTo">the other set</param>
		/// <returns>true, if this set is a subset, false otherwise</returns>
		public virtual bool IsSubSetOf(Set CompareTo)
		{
			return CompareTo.IsSuperSetOf(this);
		}

		/// <summary>
		/// Finds all subsets of a set
		/// </summary>
		/// <returns>a set containing all subsets</returns>
		public virtual Set GetSubSets()
		{
			// compute available "branches"
			Set allSubSets = new Set();
			// Count must stay below 31, since 2^Count has to fit in an int. With Count 3 there are
			// 8 branches; i runs from 1 to 7 and skips the empty subset.
			int numBranches = (int)Math.Pow(2, this.Count);

			// prepare an array containinall all identifiables
			IIdentifiable[] idents = new IIdentifiable[this.Count];
			int counter = 0;
			foreach(IIdentifiable s in this)
			{
				idents[counter] = s;
				counter++;
			}

			for(int i = 1; i < numBranches; i++)
			{
				Set subset = new Set();
				// Bit j of i decides whether idents[j] is in the subset. For example, i = 5
				// (binary 101) takes idents[0] and idents[2].
				BitArray bitCounter = new BitArray(new int[]{i});
				for(int j=0; j<this.Count; j++)
				{
					if(bitCounter.Get(j))
					{
						subset.Add(idents[j]);
					}
				}
				allSubSets.Add(subset);
			}

			return allSubSets;
		}

		#endregion
		
		#region Overridden methods from interfaces

	
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		
		/// <summary>
		/// Clone another Set
		/// </summary>
		/// <returns>a clone of this set</returns>
		public virtual Set Clone()
		{
			// The copy is shallow and shares its elements with the original. It is always a plain
			// Set, even for a TypedSet.
			Set cloned = new Set();
			foreach(IIdentifiable ident in this)
			{
				cloned.Add(ident);
			}
			return cloned;
		}

		/// <summary>
		/// Determine if two sets are equal.
		/// </summary>
		/// <param name="CompareTo">the other set</param>
		/// <returns>true, if the two sets are equal, false otherwise</returns>
		public override bool Equals(object CompareTo)
		{
			Set checkagainst;
			try
			{
				// A value of another type fails the cast and returns false. Null passes the cast
				// and is caught by the check below.
				checkagainst = (Set)CompareTo;
			}
			catch
			{
				return false;
			}
			if (checkagainst == null)
				return false;
			// Sets are equal when their element keys match, whatever the element types are.
			return checkagainst.Key.Equals(this.Key);
		}

		/// <summary>
		/// Computes the hashcode of this set
		/// </summary>
		/// <returns>the hashcode of this object</returns>
		public override int GetHashCode()
		{
			// This follows Equals, so the hash changes with the contents. A Set used as a
			// Hashtable key must not change afterwards.
			return this.Key.GetHashCode();
		}

		
		/// <summary>
		/// Copies the elements of the set to an array
		/// </summary>
		/// <param name="array">the target array</param>
		/// <param name="index">the start index in the target array</param>
		public void CopyTo(Array array, int index)
		{
			_Dictionary.Values.CopyTo(array, index);
		}
		
		/// <summary>
		/// Returns the enumerator to enumerate the elements of the set
		/// </summary>
		/// <returns>the enumerator</returns>
		public IEnumerator GetEnumerator()
		{
			return _Dictionary.Values.GetEnumerator();
		}

		/// <summary>
		/// Builds a human readable string of the elements sorted by the objects
		/// ToString representation.
		/// </summary>
		/// <returns>the human readable string representation</returns>
		public override string ToString()
		{
			ArrayList al = new ArrayList(this.Count);

			foreach(IIdentifiable s in this)
			{
				al.Add(s.ToString());
			}

			// Sorting makes the text independent of the Hashtable's order.
			al.Sort();

			StringBuilder sb = new StringBuilder();

			// first turns true after the first element, so a comma goes before each later one.
			bool first = false;
			foreach(string  s in al)
			{
				if(first) sb.Append(",");
				sb.Append(s);
				first = true;
			}

			return sb.ToString();
		}
		#endregion

		#region Properties

		
		public bool IsEmpty
		{
			get
			{
				return _Dictionary.Count == 0;
			}
		}

		public virtual string Key
		{
			get
			{
				// The cache is used only while no change has happened since it was built.
				if(_KeyCache != null && _KeyCacheVersion == _Version)
					return _KeyCache;

				ArrayList al = new ArrayList(this.Count);
				foreach(IIdentifiable s in this)
				{
					al.Add(s.Key);
				}

				// Sorting makes the key independent of the Hashtable's order. For example,
				// elements with keys "B" and "A" give "A,B".
				al.Sort();

				StringBuilder sb = new StringBuilder();

				bool first = false;
				foreach(string  s in al)
				{
					if(first) sb.Append(",");
					sb.Append(s);
					first = true;
				}
				
				_KeyCache = sb.ToString();
				_KeyCacheVersion = _Version;

				return sb.ToString();
			}
		}


		public virtual bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				return _Dictionary.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return _Dictionary;
			}
		}
		
		#endregion
	}


	// <<TypedSet>> reads the allowed type for the
	// contents of the set in the constructor and then
	// performs assertion on every addition
	//
	public class TypedSet : Set
	{
		Type _AllowedContentType;
		public TypedSet(Type allowedContentType)
		{
			_AllowedContentType = allowedContentType;
		}
		public TypedSet(ICollection content, Type allowedContentType) : this(allowedContentType)
		{
			AddRange(content);
		}
		private void AssertType(object checkForType)
		{
			// IsAssignableFrom also accepts subclasses and implementers of the allowed type.
			if(!(_AllowedContentType.IsAssignableFrom(checkForType.GetType())))
			{
				throw new ArgumentException("Wrong Type! Set can only contain Type " + _AllowedContentType.Name + " but received " + checkForType.GetType().Name);
			}
		}
		protected override bool PerformAdd(IIdentifiable AddToSet)
		{
			// The type is checked before the duplicate test, so a wrong type throws even when its
			// key is already present. Removal is not checked.
			AssertType(AddToSet);
			return base.PerformAdd(AddToSet);
		}
	}


}
