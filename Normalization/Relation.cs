/*
 * Relation defines relations over attribute tuples and functional dependencies, and the tests
 * built on them: candidate keys, second, third and Boyce-Codd normal form, and equivalence classes
 * of determinants. It derives all of these from the abstract Attributes and Dependancies,
 * recomputing them on every property access. CompositeRelation keeps member relations in a list
 * and unites their attributes and dependencies on demand. It passes each normal-form test only
 * when every member passes it.
 */
using System;
using System.Collections;
using System.Text;

namespace Normalization
{
	public abstract class Relation
	{
		#region Members

		protected CompositeRelation _ParentRelation = null;
		protected string _Name;
		protected string _Description;
		
		#endregion
		
	#region Property declarations

		public virtual bool IsIn2NormalForm
		{
			get
			{
				return IsIn2NF();
			}
		}

		public virtual bool IsIn3NormalForm
		{
			get
			{
				return IsIn3NF();
			}
		}

		public virtual bool IsInBoyceCoddNormalForm
		{
			get
			{
				return IsInBCNF();
			}
		}

		public abstract Tuppel Attributes
		{
			get;
		}

		public abstract FunctionalDependancies Dependancies
		{
			get;
		}
		
		/// <summary>
		/// Recomputed on each access; the search can enumerate every subset of the attributes that
		/// appear on both sides of the dependencies.
		/// </summary>
		public virtual Set CandidateKeys
		{
			get
			{
				return ComputeCandidateKeys();
			}
		}

		public string Name
		{
			get{ return _Name; }
			set{ _Name = value; }
		}

		public string Description
		{
			get{ return _Description; }
			set{ _Description = value; }
		}

		public CompositeRelation ParentRelation
		{
			get{ return _ParentRelation; }
			set{ _ParentRelation = value; }
		}

		public ICollection EquivalenceClasses
		{
			get
			{
				return ComputeEquivalenceClasses();
			}
		}

		#endregion

		#region Query methods
		/// <summary>
		/// This method computes the candidate keys for this particular relatrion.
		/// </summary>
		/// <returns>a collection of the candidate keys</returns>
		protected virtual Set ComputeCandidateKeys()
		{
			// A, det, Nondet, Dependent, Core, Neither, XX, Complement
			Tuppel A = new Tuppel(),
					det = new Tuppel(),
					nondet = new Tuppel(),
					dependent = new Tuppel(),
					core = new Tuppel(),
					neither = new Tuppel(),
					XX = new Tuppel(),
					complement = new Tuppel();

			Set keys = new Set();

			FunctionalDependancies minimalCover = 
				Dependancies.GetMinimalCover();

			foreach(FunctionalDependancy fd in minimalCover)
			{
				det.Union(fd.Determinant);
				A.Union(fd.Determinated);
			}
			// nondet ends up as the attributes named in no dependency, dependent as those only on
			// right-hand sides, and neither (so core) as those never on a right-hand side; every
			// key must contain core.
			nondet.Union(Attributes);
			nondet.RemoveRange(A);
			nondet.RemoveRange(det);

			dependent.Union(A);
			dependent.RemoveRange(det);
			dependent.RemoveRange(nondet);

			neither.Union(nondet);
			neither.Union(det);
			neither.RemoveRange(A);
			core.Union(neither);
	
			// Example: attributes A,B,C with A->B and B->C give core {A}, whose closure is A,B,C,
			// so {A} is the only key.
			if (core.GetTransitiveClosure(minimalCover).Equals(Attributes) && core.Count > 0) 
			{
				keys.Add(core);
				return keys;
			}		

			// Only attributes on both sides remain to be combined with core. Example: A->B and
			// B->A give an empty core and complement {A,B}; {A} and {B} become keys, and {A,B} is
			// skipped once either is recorded.
			complement.Union(Attributes);
			complement.RemoveRange(dependent);
			complement.RemoveRange(core);

			ArrayList complements = new ArrayList();
			foreach(Set x in complement.GetSubSets())
			{
				complements.Add(x);
			}
			complements.Sort(new SetSizeComparer());

			foreach (Set iterat in complements)
			{
				XX = new Tuppel();
				XX.Union(core);
				XX.Union(iterat);

				bool isSuperset = false;

				// A combination that contains a key already found is not minimal and is dropped
				// before its closure is computed.
				foreach (Tuppel t in keys)
				{
					if (XX.IsSuperSetOf(t))
					{
						isSuperset = true;
						break;
					}
				}

				if (!isSuperset) 
				{
					if (XX.GetTransitiveClosure(minimalCover).Equals(Attributes)) 
					{					
						if (XX.Count > 0)
						{
							keys.Add(XX);
						}
					}
				}
			}
			return keys;
		}

		/// <summary>
		/// This method determines if this Relation is in Second Normal Form (NF2)
		/// </summary>
		/// <returns>true, if the relations is in NF2 form, false otherwise</returns>
		protected virtual bool IsIn2NF()
		{
			Set candidateKeys = CandidateKeys;
			Tuppel nonPrimeAttributes = new Tuppel();

			FunctionalDependancies expandedFDs = 
				Dependancies.GetMinimalCover().Expand();

			// Non-prime attributes are those in no candidate key.
			nonPrimeAttributes.AddRange(Attributes);
			foreach(Tuppel key in candidateKeys)
			{
				nonPrimeAttributes.RemoveRange(key);
			}

			foreach(Tuppel key in candidateKeys)
			{
				// GetSubSets yields every non-empty subset, the key itself included; the Count
				// test keeps proper subsets only, so a one-attribute key is never tested.
				foreach(Set mbr in key.GetSubSets())
				{
					Tuppel testTuppel = new Tuppel(mbr);

					if(testTuppel.Count < key.Count)
					{
						Tuppel testTuppelTransitiveClosure =
							testTuppel.GetTransitiveClosure(expandedFDs);

						foreach(Attribute attr in 
							testTuppelTransitiveClosure)
						{
							// A proper part of a key that determines a non-prime attribute is a
							// partial dependency. Example: key {A,B}, non-prime C and A->C; the
							// closure of {A} holds C, so the result is false.
							if (nonPrimeAttributes.Contains(attr)) return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Determines if the relation is in Third Normal Form (NF3)
		/// </summary>
		/// <returns>true, if the relationships is in NF3, false otherwise</returns>
		protected virtual bool IsIn3NF()
		{
			// prepare FDs -> extract FDs with just one attribute in det site
			FunctionalDependancies expandedFDs = 
				Dependancies.GetMinimalCover().Expand();

			Set candidateKeys = CandidateKeys;

			Tuppel primeAttributs = new Tuppel();
			foreach(Set key in candidateKeys)
			{
				primeAttributs.Union(key);
			}

			foreach(FunctionalDependancy fd in expandedFDs)
			{

				// A dependency whose right side is all prime is allowed; otherwise its determinant
				// must be a superkey, its closure equal to all attributes.
				if(!primeAttributs.IsSuperSetOf(fd.Determinated))
				{
					if(!fd.Determinant.GetTransitiveClosure(expandedFDs).Equals(Attributes)) return false;
				}
			}

			return true;
		}
		
		/// <summary>
		/// Determinated if the relationship is in the Boyce Codd Normal Form (NFBC)
		/// </summary>
		/// <returns>true, if the relation is in NFBC, false otherwise</returns>
		protected virtual bool IsInBCNF()
		{
			FunctionalDependancies minimalCover = Dependancies.GetMinimalCover();

			foreach(FunctionalDependancy fd in minimalCover)
			{
				// Every dependency of the minimal cover needs a superkey determinant; with no
				// dependencies the result is true.
				if(!fd.Determinant.GetTransitiveClosure(minimalCover).Equals(Attributes)) return false;
			}

			return true;
		}

		/// <summary>
		/// This method returns a string representation of this relation
		/// </summary>
		/// <returns>this relation as string</returns>
		public override string ToString()
		{
			string ret;
			ret="Relation '"+_Name+"'\n";
			ret+="\tAttributes:\t"+this.Attributes.ToString();
			ret+="\tDependancies:\t"+this.Dependancies.ToString();
			ret+="\n";

			return ret;
		}

		/// <summary>
		/// This method computes the equivalence classes of this relation
		/// </summary>
		/// <returns>a collection of EquivalenceClasses, if any are found</returns>
		protected virtual ICollection ComputeEquivalenceClasses()
		{
			ArrayList toReturn = new ArrayList();
			Hashtable equivClasses = new Hashtable();

			FunctionalDependancies minCover = 
				Dependancies.GetMinimalCover().Compress();

			// Determinants are grouped by their closure under all dependencies; the Hashtable
			// matches equal closures because Set hashing and equality go by the sorted key string,
			// not by reference.
			foreach(FunctionalDependancy fd in minCover)
			{
				Tuppel keyTuppel = 
					fd.Determinant.GetTransitiveClosure(Dependancies);
				
				if(equivClasses.Contains(keyTuppel))
				{
					EquivalenceClass ec = 
						(EquivalenceClass)equivClasses[keyTuppel];

					ec.Add(fd.Determinant.Clone());
				}
				else
				{
					EquivalenceClass ec = new EquivalenceClass();
					ec.Add(fd.Determinant.Clone());

					equivClasses.Add(keyTuppel, ec);
				}
			}

			foreach(EquivalenceClass e in equivClasses.Values)
			{
				// A class with a single determinant has no equivalent partner and is dropped.
				if(e.Count > 1)
				{
					toReturn.Add(e);
				}
			}


			bool hasChanged = true;
			while(hasChanged)
			{
				hasChanged = false;
				
				foreach(EquivalenceClass equivA in toReturn)
				{
					
					foreach(EquivalenceClass equivB in toReturn)
					{
						// EquivalenceClass does not override Equals, so this skips only the same
						// instance.
						if(!equivB.Equals(equivA))
						{
							foreach(Tuppel tupB in equivB)
							{
								foreach(Tuppel tupA in equivA)
								{
									// If tupA contains tupB, its remainder joined with each tuple
									// of B is equivalent to tupA and joins class A. Example: A
									// holds {X,Y}, B holds {X} and {W}; remainder {Y} yields
									// {X,Y}, already present, and the new {W,Y}.
									if(tupA.IsSuperSetOf(tupB))
									{
										int countBefore = equivA.Count;
										Tuppel complement = tupA.Clone();
										complement.RemoveRange(tupB);

										foreach(Tuppel iterTup in equivB)
										{
											Tuppel addTup = 
												new Tuppel(complement.Clone());
											
											addTup.AddRange(iterTup);
											
											equivA.Add(addTup);
										}

										// A duplicate add leaves the set unchanged, so only real
										// growth counts. The breaks leave every enumeration at
										// once because equivA was just modified; the while loop
										// restarts and ends after a pass that adds nothing.
										if(equivA.Count > countBefore) hasChanged = true;

										// break the for tupA loop to avoid next
										// superset-subset test
										if(hasChanged) break;
									}
									// break the for tupA loop
									if(hasChanged) break;
								}
								// break the for tupB loop
								if(hasChanged) break;
							}
						}
						// break the for equivB loop
						if(hasChanged) break;
					}
					// break the for equivA loop
					if(hasChanged) break;
				}

			} // end of while loop

			return toReturn;
		}

		#endregion
	}

	public class CompositeRelation : Relation, IEnumerable
	{

		#region Members

		private ArrayList _Relations;

		#endregion

		#region Constructors
	
		public CompositeRelation(ICollection Relations, string Name, CompositeRelation ParentRelation)
		{
			_Name = Name;
			_ParentRelation = ParentRelation;

			if(Relations == null) throw new ArgumentException("Collection may not be null", "Relations");

			// Members are copied into a private list, so later changes to the passed collection do
			// not reach this relation; unlike Add, this does not set their ParentRelation.
			_Relations = new ArrayList();
			foreach(Relation R in Relations)
			{
				_Relations.Add(R);
			}
		}

		public CompositeRelation(ICollection Relations, string Name) : this(Relations, Name, null) {}

		public CompositeRelation(ICollection Relations) : this(Relations, "Anonymous", null) {}


		#endregion

		#region properties

		public override Tuppel Attributes
		{
			get
			{
				// Built fresh on each call, so changes to the returned tuple do not reach the
				// members.
				Tuppel A = new Tuppel();
				foreach(Relation r in _Relations)
				{
					A.Union(r.Attributes);
				}
				return A;
			}
		}

		public override FunctionalDependancies Dependancies
		{
			get
			{
				FunctionalDependancies FD = new FunctionalDependancies();
				foreach(Relation r in _Relations)
				{
					FD.Union(r.Dependancies);
				}
				return FD;
			}
		}
		#endregion

		#region MemberMethods

		public IEnumerator GetEnumerator()
		{
			return _Relations.GetEnumerator();
		}

		public void Add(Relation AddRelation)
		{
			_Relations.Add(AddRelation);
			// Remove below does not reset this back-reference.
			AddRelation.ParentRelation = this;
		}

		public void Remove(Relation RemoveRelation)
		{
			_Relations.Remove(RemoveRelation);
		}

		public bool Contains(Relation ContainsRelation)
		{
			return _Relations.Contains(ContainsRelation);
		}

		protected override bool IsIn2NF()
		{
			// An empty composite passes all three tests.
			bool returnValue = true;
			foreach(Relation R in _Relations)
			{
				if(!R.IsIn2NormalForm)
				{
					returnValue = false;
					break;
				}
			}
			return returnValue;
		}
		
		protected override bool IsIn3NF()
		{
			bool returnValue = true;
			foreach(Relation R in _Relations)
			{
				if(!R.IsIn3NormalForm)
				{
					returnValue = false;
					break;
				}
			}
			return returnValue;
		}

		protected override bool IsInBCNF()
		{
			bool returnValue = true;
			foreach(Relation R in _Relations)
			{
				if(!R.IsInBoyceCoddNormalForm)
				{
					returnValue = false;
					break;
				}
			}
			return returnValue;
		}

		public Relation GetRelation(string name)
		{
			foreach(Relation relation in _Relations)
			{
				// Matching ignores case and returns the first member found, or null when none
				// matches.
				if(relation.Name.ToLower().Equals(name.ToLower()))
				{
						return relation;
				}	
			}
			return null;
		}

		#endregion

		public override string ToString()
		{
			StringBuilder sb =
				new StringBuilder("Relations:\n");

			foreach(Relation r in this)
			{
				sb.Append(r.ToString() + "\n");
			}

			return sb.ToString();
		}
	}
}
