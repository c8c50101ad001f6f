/*
 * Exercises the normalization library's analysis, synthesis, dependency-set operations and XML
 * persistence, checking each result as a string built by Schema.Sorted. Persistence is tested by
 * pairing a driver with a builder: RelationObjectDriver walks relation objects into
 * RelationXMLBuilder to save, and RelationXmlDriver feeds XML into RelationObjectBuilder to load,
 * so a round trip uses both pairs.
 */
using System;
using System.Collections;
using Normalization;
using Normalization.Persistance;
using Xunit;

namespace Tests
{
	public class AnalysisTests
	{
		[Fact]
		public void SimpleRelationShowsKeysNormalFormsAndEquivalenceClasses()
		{
			// A and B determine each other and everything; C -> D is transitive
			SimpleRelation r = Schema.Relation("R", "A,B,C,D", "A->B", "B->A", "A->C", "C->D");

			// A reaches B, C and then D, and B reaches A, so each alone is a key. 2NF holds
			// because single-attribute keys have no proper part, but C -> D fails 3NF: C is no
			// superkey and D is not prime.
			Assert.Equal("A ; B", Schema.Sorted(r.CandidateKeys));
			Assert.True(r.IsIn2NormalForm);
			Assert.False(r.IsIn3NormalForm);
			Assert.False(r.IsInBoyceCoddNormalForm);
			// A and B are the only attributes that determine each other, giving one class.
			Assert.Single(r.EquivalenceClasses);
			foreach (EquivalenceClass ec in r.EquivalenceClasses)
			{
				Assert.Equal("A ; B", Schema.Sorted(ec));
			}
		}

		[Fact]
		public void CompositeRelationIsInANormalFormWhenAllItsRelationsAre()
		{
			SimpleRelation inBCNF = Schema.Relation("EF", "E,F", "E->F", "F->E");
			SimpleRelation notIn3NF = Schema.Relation("FGH", "F,G,H", "F->G", "G->H");
			CompositeRelation c = new CompositeRelation(new Relation[] { inBCNF, notIn3NF }, "C");

			Assert.True(inBCNF.IsInBoyceCoddNormalForm);
			Assert.Equal("E ; F", Schema.Sorted(c.CandidateKeys));
			Assert.True(c.IsIn2NormalForm);
			// FGH has G -> H with G no key and H not prime, so the composite fails 3NF and
			// therefore BCNF, while F being a single-attribute key keeps 2NF.
			Assert.False(c.IsIn3NormalForm);
			Assert.False(c.IsInBoyceCoddNormalForm);
			Assert.Single(c.EquivalenceClasses);
		}

		[Theory]
		// D depends on a part of the key A,B
		[InlineData("A,B,C,D", "A,B->C|A->D", "A,B", false, false, false)]
		// every attribute is prime, but C -> B has no key on its left
		[InlineData("A,B,C", "A,B->C|C->B", "A,B ; A,C", true, true, false)]
		public void NormalFormsFollowTheKeys(string Attributes, string FDs, string Keys, bool In2NF, bool In3NF, bool InBCNF)
		{
			// Each "|"-separated piece, such as "A,B->C", becomes one dependency.
			SimpleRelation r = Schema.Relation("R", Attributes, FDs.Split('|'));

			Assert.Equal(Keys, Schema.Sorted(r.CandidateKeys));
			Assert.Equal(In2NF, r.IsIn2NormalForm);
			Assert.Equal(In3NF, r.IsIn3NormalForm);
			Assert.Equal(InBCNF, r.IsInBoyceCoddNormalForm);
		}
	}

	public class SynthesisTests
	{
		[Fact]
		public void SimpleSynthesisMakesARelationForEachDeterminantAndOneForTheKey()
		{
			// A -> B and B -> C give relations A,B and B,C. D is on no right side and A reaches B
			// and C, so A,D is the key and gets its own relation named "Key".
			CompositeRelation result = new SimpleSynthesis(Schema.Relation("R", "A,B,C,D", "A->B", "B->C")).Normalized;

			Assert.Equal("Normalized R", result.Name);
			Assert.Equal("A,B ; A,D ; B,C", Schema.Sorted(result));
			Assert.Equal("A,D", result.GetRelation("Key").Attributes.ToString());
			foreach (Relation r in result)
			{
				Assert.Same(result, r.ParentRelation);
				Assert.True(r.IsIn3NormalForm);
			}
		}

		[Fact]
		public void ConsistentSynthesisKeepsEquivalentDeterminantsInOneRelation()
		{
			SimpleRelation r = Schema.Relation("R", "A,B,C,D", "A->B", "B->A", "A->C", "B->D");

			// Simple synthesis groups per determinant: A gives A,B,C and B gives A,B,D. Consistent
			// synthesis merges the equivalent determinants A and B into one relation.
			Assert.Equal("A,B,C ; A,B,D", Schema.Sorted(new SimpleSynthesis(r).Normalized));
			Assert.Equal("A,B,C,D", Schema.Sorted(new ConsistentSynthesis(r).Normalized));
			// Neither synthesis changes the relation's own dependencies.
			Assert.Equal("A -> B ; A -> C ; B -> A ; B -> D", Schema.Sorted(r.Dependancies));
		}

		[Fact]
		public void NormalizeFromDependenciesBuildsTheRelationFromTheirAttributes()
		{
			// The result is typed Relation and is cast to reach its members.
			Relation result = SimpleSynthesis.NormalizeFromDependencies(Schema.Dependancies("A->B", "B->C"));

			Assert.Equal("A,B ; B,C", Schema.Sorted((CompositeRelation)result));
		}
	}

	public class FunctionalDependanciesTests
	{
		[Fact]
		public void MinimalCoverDropsExtraneousAttributesAndRedundantDependanciesOfACopy()
		{
			FunctionalDependancies fds = Schema.Dependancies("A->B,C", "B->C", "A,B->D");

			// C is redundant in A -> B,C because A -> B -> C, and B is extraneous in A,B -> D
			// because A already gives B.
			Assert.Equal("A -> B ; A -> D ; B -> C", Schema.Sorted(fds.GetMinimalCover()));
			// The set itself is unchanged, since the cover is built on a copy.
			Assert.Equal("A -> B,C ; A,B -> D ; B -> C", Schema.Sorted(fds));
		}

		[Fact]
		public void ExpandSplitsAndCompressMergesTheRightSides()
		{
			FunctionalDependancies fds = Schema.Dependancies("A->B,C", "A->D", "B->C");

			Assert.Equal("A -> B ; A -> C ; A -> D ; B -> C", Schema.Sorted(fds.Expand()));
			Assert.Equal("A -> B,C,D ; B -> C", Schema.Sorted(fds.Compress()));
			// Neither Expand nor Compress altered the set.
			Assert.Equal("A -> B,C ; A -> D ; B -> C", Schema.Sorted(fds));

			// as a collection the set hands on its dependancies, and no set or attribute equals null
			FunctionalDependancy[] copied = new FunctionalDependancy[fds.Count];
			fds.CopyTo(copied, 0);
			Assert.Equal(Schema.Sorted(fds), Schema.Sorted(copied));
			Assert.False(fds.Equals(null));
			Assert.False(Normalization.Attribute.Create("A").Equals(null));
		}

		[Fact]
		public void ClosuresGiveEachDeterminantOrEachSubsetItsAttributeClosure()
		{
			FunctionalDependancies fds = Schema.Dependancies("A->B", "B->C");

			Assert.Equal("A -> A,B,C ; B -> B,C", Schema.Sorted(fds.GetReflectiveTransitiveClosure()));
			// All seven non-empty subsets of A,B,C appear, each mapped to its full closure.
			Assert.Equal("A -> A,B,C ; A,B -> A,B,C ; A,B,C -> A,B,C ; A,C -> A,B,C ; B -> B,C ; B,C -> B,C ; C -> C",
				Schema.Sorted(fds.GetClosure()));
		}
	}

	public class PersistanceTests
	{
		[Fact]
		public void BuilderRefusesACallOutOfOrder()
		{
			RelationXMLBuilder builder = new RelationXMLBuilder();

			// A relation may only begin after BeginRelations.
			Assert.Throws<InvalidOperationException>(() => builder.BeginRelation(RelationType.Simple, "R", ""));
			builder.BeginRelations();
			builder.BeginRelation(RelationType.Simple, "R", "");
			// An attribute right after BeginRelation is refused, as is starting a second relation
			// while one is open.
			Assert.Throws<InvalidOperationException>(() => builder.AddAttribute(Normalization.Attribute.Create("A")));
			Assert.Throws<InvalidOperationException>(() => builder.BeginRelation(RelationType.Simple, "S", ""));
			builder.BeginFunctionalDependancies();
			builder.BeginFunctionalDependancy();
			builder.BeginDeterminant();
			// An open determinant must be closed with EndDeterminant, not EndAttributes.
			Assert.Throws<InvalidOperationException>(() => builder.EndAttributes());
			builder.EndDeterminant();
			// The relation cannot end while its dependency section is still open.
			Assert.Throws<InvalidOperationException>(() => builder.EndRelation());
		}

		[Fact]
		public void RelationsComeBackFromTheirXml()
		{
			SimpleRelation inner = Schema.Relation("Inner", "A,B,C", "A->B", "B->C");
			// Quotes, angle brackets and an ampersand test attribute escaping, checked on the
			// saved text.
			inner.Description = "say \"x\" <y> & z";
			CompositeRelation outer = new CompositeRelation(new ArrayList(), "Outer");
			outer.Add(inner);
			SimpleRelation beside = Schema.Relation("Beside", "D");

			string xml = Save(new Relation[] { outer, beside });
			ArrayList loaded = new ArrayList(Load(xml));

			Assert.Contains("description=\"say &quot;x&quot; &lt;y&gt; &amp; z\"", xml);

			Assert.Equal(2, loaded.Count);
			CompositeRelation outerLoaded = (CompositeRelation)loaded[0];
			Assert.Equal("Outer", outerLoaded.Name);
			// Only the nested relation gets a parent; the top-level composite has none.
			Assert.Null(outerLoaded.ParentRelation);
			Relation innerLoaded = outerLoaded.GetRelation("Inner");
			Assert.Same(outerLoaded, innerLoaded.ParentRelation);
			Assert.Equal(inner.Description, innerLoaded.Description);
			Assert.Equal("A,B,C", innerLoaded.Attributes.ToString());
			Assert.Equal("A -> B ; B -> C", Schema.Sorted(innerLoaded.Dependancies));
			Assert.Equal("Beside", ((Relation)loaded[1]).Name);
			Assert.Equal("D", ((Relation)loaded[1]).Attributes.ToString());
		}

		/// <summary>
		/// The driver walks the relations into the builder, whose product's string is the XML.
		/// </summary>
		static string Save(ICollection Relations)
		{
			RelationXMLBuilder builder = new RelationXMLBuilder();
			new RelationObjectDriver(builder, Relations).Drive();
			return builder.Product.ToString();
		}

		/// <summary>
		/// The reverse path: the XML is driven into an object builder whose product holds the
		/// top-level relations.
		/// </summary>
		static ICollection Load(string Xml)
		{
			RelationObjectBuilder builder = new RelationObjectBuilder();
			new RelationXmlDriver(Xml, builder).Drive();
			return (ICollection)builder.Product;
		}
	}
}
