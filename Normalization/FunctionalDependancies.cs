using System;
using System.Collections;

namespace Normalization
{
	/// <summary>
	/// A set of functional dependancies. Every operation returns a new set of new
	/// dependancies and leaves this set and its dependancies as they are.
	/// </summary>
	public class FunctionalDependancies : TypedSet
	{
		/// <summary>
		/// Trivial Constructor
		/// </summary>
		public FunctionalDependancies() : base(typeof(FunctionalDependancy))
		{
		}

		/// <summary>
		/// Constructor with content
		/// </summary>
		public FunctionalDependancies(ICollection Content) : base(Content, typeof(FunctionalDependancy))
		{
		}

		/// <summary>
		/// Splits each X -> YZ into X -> Y and X -> Z
		/// </summary>
		/// <returns>the dependancies with one attribute on the right side</returns>
		public FunctionalDependancies Expand()
		{
			FunctionalDependancies result = new FunctionalDependancies();
			foreach(FunctionalDependancy fd in this)
			{
				foreach(Attribute attr in fd.Determinated)
				{
					Tuppel single = new Tuppel();
					single.Add(attr);
					// The determinant is cloned so the new dependancies share no tuppel with this
					// set. Example: A -> BC gives A -> B and A -> C.
					result.Add(new FunctionalDependancy(fd.Determinant.Clone(), single));
				}
			}
			return result;
		}

		/// <summary>
		/// Merges the dependancies with the same determinant into one
		/// </summary>
		/// <returns>one dependancy for each determinant</returns>
		public FunctionalDependancies Compress()
		{
			Hashtable merged = new Hashtable();
			foreach(FunctionalDependancy fd in this)
			{
				// Merged by determinant key. Example: A -> B and A -> C give A -> BC.
				FunctionalDependancy target = (FunctionalDependancy)merged[fd.Determinant.Key];
				if(target == null)
				{
					target = new FunctionalDependancy(fd.Determinant.Clone(), new Tuppel());
					merged.Add(fd.Determinant.Key, target);
				}
				target.Determinated.Union(fd.Determinated);
			}
			return new FunctionalDependancies(merged.Values);
		}

		/// <summary>
		/// Computes a minimal cover: one attribute on each right side, no extraneous
		/// attribute in a determinant, no redundant and no trivial dependancy
		/// </summary>
		/// <returns>the minimal cover</returns>
		public FunctionalDependancies GetMinimalCover()
		{
			ArrayList cover = new ArrayList();
			// Expand builds new dependancies, so reducing determinants below never changes this
			// set. Trivial ones like AB -> A are dropped.
			foreach(FunctionalDependancy fd in Expand())
			{
				if(!fd.Determinant.IsSuperSetOf(fd.Determinated)) cover.Add(fd);
			}

			// drop the attributes of a determinant that are not needed
			foreach(FunctionalDependancy fd in cover)
			{
				// The loop runs over a copy because fd.Determinant shrinks inside it.
				foreach(Attribute attr in fd.Determinant.Clone())
				{
					Tuppel reduced = fd.Determinant.Clone();
					reduced.Remove(attr);
					// Example: with A -> B present, AB -> C reduces to A -> C because the closure
					// of A already holds B and C.
					if(reduced.GetTransitiveClosure(cover).IsSuperSetOf(fd.Determinated))
					{
						fd.Determinant.Remove(attr);
					}
				}
			}

			// drop the dependancies that follow from the others
			for(int i = cover.Count - 1; i >= 0; i--)
			{
				FunctionalDependancy fd = (FunctionalDependancy)cover[i];
				cover.RemoveAt(i);
				if(!fd.Determinant.GetTransitiveClosure(cover).IsSuperSetOf(fd.Determinated))
				{
					cover.Insert(i, fd);
				}
			}

			return new FunctionalDependancies(cover);
		}

		/// <summary>
		/// Computes X -> X+ for each determinant X of this set
		/// </summary>
		/// <returns>the reflexive transitive closure of the determinants</returns>
		public FunctionalDependancies GetReflectiveTransitiveClosure()
		{
			FunctionalDependancies result = new FunctionalDependancies();
			foreach(FunctionalDependancy fd in this)
			{
				result.Add(ClosureOf(fd.Determinant.Clone()));
			}
			return result;
		}

		/// <summary>
		/// Computes the complete closure: X -> X+ for each non-empty subset X of the attributes
		/// </summary>
		/// <returns>the complete closure</returns>
		public FunctionalDependancies GetClosure()
		{
			FunctionalDependancies result = new FunctionalDependancies();
			// The work grows with the number of subsets: 10 attributes give up to 1024.
			foreach(Set subset in Attributes.GetSubSets())
			{
				result.Add(ClosureOf(new Tuppel(subset)));
			}
			return result;
		}

		/// <summary>
		/// The dependancy from Determinant to its transitive closure under this set
		/// </summary>
		private FunctionalDependancy ClosureOf(Tuppel Determinant)
		{
			// The determinant is used as given; callers pass a fresh tuppel so the result shares
			// nothing with this set.
			return new FunctionalDependancy(Determinant, Determinant.GetTransitiveClosure(this));
		}

		/// <summary>
		/// All attributes on either side of the dependancies
		/// </summary>
		public Tuppel Attributes
		{
			get
			{
				Tuppel result = new Tuppel();
				foreach(FunctionalDependancy fd in this)
				{
					result.Union(fd.Determinant);
					result.Union(fd.Determinated);
				}
				return result;
			}
		}
	}
}
