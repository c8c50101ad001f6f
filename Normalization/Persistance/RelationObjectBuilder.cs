/*
 * Rebuilds relation objects from the calls of a builder driver. Each begun relation is pushed on a
 * stack, so a relation begun while others are open becomes a child of the innermost one.
 * Attributes go into whichever Tuppel the last Begin call pointed _Tuppel at, and each ended
 * dependancy is added to the relation on top of the stack. The base class checks the call order
 * before any of these Impl members runs.
 */
using System;
using System.Collections;

namespace Normalization.Persistance
{
	/// <summary>
	/// Builds the relation objects back; its Product is an ICollection of the top-level relations.
	/// </summary>
	public class RelationObjectBuilder : StateSafeRelationBuilder
	{
		private ArrayList _Relations = new ArrayList();

		/// <summary>
		/// The relations begun and not yet ended, the innermost on top
		/// </summary>
		private Stack _OpenRelations = new Stack();

		/// <summary>
		/// The tuppel that AddAttribute fills
		/// </summary>
		private Tuppel _Tuppel;

		private Tuppel _Determinant;
		private Tuppel _Determinated;

		private Relation CurrentRelation
		{
			get
			{
				return (Relation)_OpenRelations.Peek();
			}
		}

		protected override void BeginRelationsImpl()
		{
		}

		protected override void EndRelationsImpl()
		{
		}

		protected override void BeginRelationImpl(RelationType TypeOfRelation, string Name, string Description)
		{
			// The cast relies on the base class, which allows BeginRelation only in EditRelations
			// or EditCompositeRelation, so an open relation here is always composite.
			CompositeRelation parent = _OpenRelations.Count > 0 ? (CompositeRelation)CurrentRelation : null;
			Relation relation;
			if (TypeOfRelation == RelationType.Simple)
			{
				relation = new SimpleRelation(new Tuppel(), new FunctionalDependancies(), Name, parent);
			}
			else
			{
				relation = new CompositeRelation(new ArrayList(), Name, parent);
			}
			relation.Description = Description;

			if (parent == null)
			{
				_Relations.Add(relation);
			}
			else
			{
				parent.Add(relation);
			}
			_OpenRelations.Push(relation);
		}

		protected override void EndRelationImpl()
		{
			_OpenRelations.Pop();
		}

		protected override void BeginAttributesImpl()
		{
			// Points _Tuppel at the target of the AddAttribute calls that follow; the determinant
			// and determinated steps below switch it the same way.
			_Tuppel = CurrentRelation.Attributes;
		}

		protected override void AddAttributeImpl(Attribute AttributeToAdd)
		{
			_Tuppel.Add(AttributeToAdd);
		}

		protected override void EndAttributesImpl()
		{
		}

		protected override void BeginFunctionalDependanciesImpl()
		{
		}

		protected override void BeginFunctionalDependancyImpl()
		{
			// Fresh Tuppels are needed for each dependancy, because EndFunctionalDependancyImpl
			// hands these very objects to the new dependancy rather than copies.
			_Determinant = new Tuppel();
			_Determinated = new Tuppel();
		}

		protected override void BeginDeterminantImpl()
		{
			_Tuppel = _Determinant;
		}

		protected override void EndDeterminantImpl()
		{
		}

		protected override void BeginDeterminatedImpl()
		{
			_Tuppel = _Determinated;
		}

		protected override void EndDeterminatedImpl()
		{
		}

		protected override void EndFunctionalDependancyImpl()
		{
			CurrentRelation.Dependancies.Add(new FunctionalDependancy(_Determinant, _Determinated));
		}

		protected override void EndFunctionalDependanciesImpl()
		{
		}

		protected override object ProductImpl
		{
			get
			{
				return _Relations;
			}
		}
	}
}
