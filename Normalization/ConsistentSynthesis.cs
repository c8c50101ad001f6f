using System;
using System.Collections;

namespace Normalization
{
	public class ConsistentSynthesis: SimpleSynthesis
	{
		public ConsistentSynthesis(Relation Normalize) : base(Normalize) {}

		protected override CompositeRelation Normalize(Relation Normalize)
		{
			// derive minimal covar and expand
			FunctionalDependancies relationDependencies = 
								Normalize.Dependancies.GetMinimalCover().Expand();

			// clone FDs prior to reduction - this is necessary so the FDs
			// are not reduced in the relation itself
			FunctionalDependancies setDependencies = new FunctionalDependancies();

			foreach(FunctionalDependancy fd in relationDependencies)
			{
				setDependencies.Add(fd.Clone());
			}


			relationDependencies = setDependencies;
			
			ICollection equivalenceClasses = Normalize.EquivalenceClasses;
	
			// make sure all keys are assigned
			foreach(EquivalenceClass ec in equivalenceClasses)
			{
				// Keys are chosen first because the loop below compares every tuppel against
				// ec.Key.
				PickEquivalenceClassKey.SelectKey(ec);
			}

			bool hasModified = true;

			// Fixed-point loop: after one replacement every loop is left and the scan restarts; it
			// ends when a full pass changes nothing.
			while(hasModified)
			{
				hasModified = false;

				// iterate over all fds
				foreach(FunctionalDependancy fd in relationDependencies)
				{
					// test if the fd is in one of the existing relations
					// prior to analyzing it
					bool isInExistingRel = false;

					// test if fd already in normalized relation
					foreach(EquivalenceClass ec in equivalenceClasses)
					{
						Tuppel equivAttrs = ec.Attributes;

						if(fd.Determinant.IsSubSetOf(equivAttrs) &&
							fd.Determinated.IsSubSetOf(equivAttrs))
						{
							isInExistingRel = true;
							break;
						}

					}

					// test if there are some attrs in fd that are 
					// interchangeable with keys of equivalence classes
					if(!isInExistingRel)
					{
						foreach(EquivalenceClass ec in equivalenceClasses)
						{
							foreach(Tuppel tTest in ec)
							{
								// The key itself is never replaced; only other tuppels of the
								// class are swapped for it.
								if(!tTest.Equals(ec.Key))
								{
									// test if the tuppel is a subset of the
									// determinant of this FD
									bool containsAll = true;

									foreach(Attribute attr in tTest)
									{
										if(!fd.Determinant.Contains(attr)) 
										{
											containsAll = false;
											break;
										}
									}


									if(containsAll)
									{
										// replace the tuppel in the determinant
										// with the key of the equiv class
										fd.Determinant.RemoveRange(tTest);
										// Example: a class with tuppels {A} (key) and {B} turns B
										// C -> D into A C -> D.
										fd.Determinant.AddRange(ec.Key);

										hasModified = true;
									}
								}
								if(hasModified) break;
							}
							if(hasModified) break;
						}
						if(hasModified) break;
					}
				}
			}

			// Replacement can leave several dependancies with the same determinant; Compress
			// merges them into one.
			relationDependencies = relationDependencies.Compress();

			CompositeRelation returnRelation = 
					base.Synthesize(
										relationDependencies , 
										Normalize.Attributes, 
										Normalize.Name);

			// test for the equivalence classes
			Hashtable synthesizedEquivClasses = new Hashtable();
			ArrayList removeRelations = new ArrayList();

			// A relation whose attributes lie inside a class, or whose candidate keys all belong
			// to one, is merged into the first relation found for that class.
			foreach(Relation r in returnRelation)
			{
				foreach(EquivalenceClass ec in equivalenceClasses)
				{
					if(r.Attributes.IsSubSetOf(ec.Attributes))
					{
						if(synthesizedEquivClasses.Contains(ec))
						{
							SimpleRelation mergeRelation = 
								(SimpleRelation)synthesizedEquivClasses[ec];
							
							mergeRelation.Attributes.AddRange(r.Attributes);
							mergeRelation.Dependancies.AddRange(r.Dependancies);
						}	
						else	
						{
							synthesizedEquivClasses.Add(ec, r);
						}

						removeRelations.Add(r);
					}
				}

				// test if all candidate keys of the relation
				// are tuppels of an equivalence class
				Set candidateKeys = r.CandidateKeys;

				foreach(EquivalenceClass ec in equivalenceClasses)
				{
					bool allCandidateKeys = true;
					foreach(Tuppel t in candidateKeys)
					{
						if(!ec.Contains(t))
						{
							allCandidateKeys = false;
							break;
						}
					}

					if(allCandidateKeys)
					{
						if(synthesizedEquivClasses.Contains(ec))
						{
							SimpleRelation mergeRelation = 
								(SimpleRelation)synthesizedEquivClasses[ec];
							mergeRelation.Attributes.AddRange(r.Attributes);
							mergeRelation.Dependancies.AddRange(r.Dependancies);
						}	
						else	
						{
							synthesizedEquivClasses.Add(ec, r);
						}

						removeRelations.Add(r);
					}
				} // END OF EQUIVALENCE CLASS TESTING

			} // END OF ITERATION

			foreach(Relation r in removeRelations)
			{
				returnRelation.Remove(r);
			}

			// Merge targets were also listed for removal above, so they are added back, leaving
			// one relation per class.
			foreach(Relation r in synthesizedEquivClasses.Values)
			{
				if(!returnRelation.Contains(r)) returnRelation.Add(r);
			}

			// now also test if the keys in the key relation are contained
			// in all relations
			Relation keyRelation = returnRelation.GetRelation("Key");
			if(keyRelation != null)
			{
				foreach(EquivalenceClass ec in equivalenceClasses)
				{
					foreach(Tuppel t in ec.Tuppels)
					{
						if(!ec.Key.Equals(t))
						{
							if(keyRelation.Attributes.Contains(t))
							{
								keyRelation.Attributes.Remove(t);
								keyRelation.Attributes.Add(ec.Key);
							}
						}
					}
				}
			}

			return returnRelation;
		}
	}
}
