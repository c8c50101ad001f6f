/*
 * Builds a decomposition from a minimal cover in three steps. It creates one relation per
 * compressed dependency, merges any relation whose attributes lie inside another's, and adds a key
 * relation when no member has a candidate key that determines all attributes. Normalization runs
 * inside the constructor through Normalizer, so Normalized is ready when construction returns.
 */
using System;
using System.Collections;

namespace Normalization
{
	public class SimpleSynthesis: Normalizer
	{
		public SimpleSynthesis(Relation NormalizeRelation) : base(NormalizeRelation) {}

		public static Relation NormalizeFromDependencies(FunctionalDependancies dependencies) 
		{ 
			Relation rel = CreateRelation(dependencies);
	
			SimpleSynthesis normalizer = new SimpleSynthesis(rel);

			return normalizer.Normalized;
		}

		private static Relation CreateRelation(FunctionalDependancies dependencies)
		{
			Tuppel attributes = new Tuppel(dependencies.Attributes);
			return new SimpleRelation(attributes, dependencies);
		}

		protected CompositeRelation Synthesize(FunctionalDependancies MinimalCover, Tuppel RelationAttributes, string Name)
		{
			ArrayList returnRelations = new ArrayList();
			int counter = 1;
			CompositeRelation returnCompositeRelation = new CompositeRelation(returnRelations, "Normalized " + Name);
			
			MinimalCover = MinimalCover.Compress();
			
			foreach(FunctionalDependancy fd in MinimalCover)
			{
				Tuppel relationAttributes = new Tuppel();
				relationAttributes.AddRange(fd.Determinant);
				relationAttributes.AddRange(fd.Determinated);
				
				FunctionalDependancies relationDependencies = new FunctionalDependancies();
				relationDependencies.Add(fd);
				
				// Members are named Relation1, Relation2 and so on in cover order; each starts
				// with its own dependency and the union of its two sides.
				SimpleRelation synthesizedRelation =
					 new SimpleRelation(
										relationAttributes, 
										relationDependencies,
										"Relation" + (counter++),
										returnCompositeRelation
										);

				returnCompositeRelation.Add(synthesizedRelation);
			}
			
			// now merge all relations that are subsets of eachother
			bool hasModified = true;

			while(hasModified)
			{
				hasModified = false;

				foreach(Relation r in returnCompositeRelation)
				{
					foreach(Relation s in returnCompositeRelation)
					{
						if(s.Attributes.IsSuperSetOf(r.Attributes) && !s.Equals(r))
						{
							s.Dependancies.AddRange(r.Dependancies);
							// Removing from the list under enumeration is why both loops break at
							// once and the search restarts; r's dependencies are handed to s
							// first. Relations compare by reference, so two with equal attributes
							// collapse into one.
							returnCompositeRelation.Remove(r);
							hasModified = true;
							break;
						}
					}
					if(hasModified) break;
				}
			}
			
			// check if we need an additional relation
			// containing a candidate key
			foreach(Relation r in returnCompositeRelation)
			{
				foreach(Tuppel t in r.CandidateKeys)
				{
					// A candidate key of any member whose closure under the whole cover reaches
					// every attribute makes the extra key relation unnecessary.
					if(t.GetTransitiveClosure(MinimalCover).Equals(RelationAttributes))
					{
						return returnCompositeRelation;
					}
				}
			}

			Tuppel keyTuppel = new Tuppel();

			SimpleRelation relationToCompute =
				new SimpleRelation(RelationAttributes, MinimalCover, "dummy", null);

			IEnumerator iter = relationToCompute.CandidateKeys.GetEnumerator();
			iter.MoveNext();
			// Takes the first key the Set enumerator yields; that order follows the underlying
			// Hashtable, not key size.
			keyTuppel.AddRange((Tuppel)iter.Current);

			SimpleRelation returnRelation = 
				new SimpleRelation(
				keyTuppel, 
				new FunctionalDependancies(),
				"Key", 
				returnCompositeRelation);

			// ConsistentSynthesis finds this relation through GetRelation by the name Key.
			returnCompositeRelation.Add(returnRelation);

			return returnCompositeRelation;
		}

		protected override CompositeRelation Normalize(Relation NormalizeRelation)
		{
			FunctionalDependancies minimalCover = NormalizeRelation.Dependancies.GetMinimalCover();

			return Synthesize(minimalCover, NormalizeRelation.Attributes, NormalizeRelation.Name);	
		}
	}
}
