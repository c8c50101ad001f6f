using System;

namespace Normalization.Persistance
{
	/// <summary>
	/// IRelationBuilder describes the interface of an Object wich build a Representation of an relaionsstructure.
	/// </summary>
	public interface IRelationBuilder
	{
		/// <summary>
		/// RelationXmlDriver calls these as nested Begin/End pairs in document order. A relation
		/// may open inside another, so each EndRelation closes the innermost one.
		/// </summary>
		void BeginRelations();
		void EndRelations();

		void BeginRelation(RelationType TypeOfRelation, string Name, string Description);
		void EndRelation();
		
		void BeginAttributes();
		void AddAttribute(Attribute AttributeToAdd);
		void EndAttributes();
		
		void BeginFunctionalDependancies();
		
		void BeginFunctionalDependancy();
		

		/// <summary>
		/// These Lot of methods could done parameterized, but they become to large.
		/// </summary>
		void BeginDeterminant();
		void EndDeterminant();
		void BeginDeterminated();
		void EndDeterminated();
		
		void EndFunctionalDependancy();
		
		void EndFunctionalDependancies();
		
		object Product { get; }
	}
}
