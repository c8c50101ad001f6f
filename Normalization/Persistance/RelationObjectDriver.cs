using System;
using System.Collections;

namespace Normalization.Persistance
{
	/// <summary>
	/// Walks a collection of relation objects and drives an IRelationBuilder with them,
	/// in the same order as RelationXmlDriver does with the XML.
	/// </summary>
	public class RelationObjectDriver
	{
		private IRelationBuilder _Builder;
		private ICollection _Relations;

		///<summary>
		///Constructor
		///</summary>
		///<param name="Builder">A IRelationBuilder wich will be used</param>
		///<param name="Relations">The relations from wich the Relationstructure will be driven</param>
		public RelationObjectDriver(IRelationBuilder Builder, ICollection Relations)
		{
			_Builder = Builder;
			_Relations = Relations;
		}

		public void Drive()
		{
			_Builder.BeginRelations();
			// Pass only the top-level relations here. Each composite relation drives its own
			// children, so a child listed here as well would be emitted twice.
			foreach (Relation R in _Relations)
			{
				DriveRelation(R);
			}
			_Builder.EndRelations();
		}

		private void DriveRelation(Relation R)
		{
			// A composite relation emits only its children. Attributes and dependancies are
			// emitted for simple relations only, since the builder refuses them anywhere else.
			if (R is CompositeRelation)
			{
				_Builder.BeginRelation(RelationType.Composite, R.Name, R.Description);
				foreach (Relation Child in (CompositeRelation)R)
				{
					DriveRelation(Child);
				}
			}
			else
			{
				_Builder.BeginRelation(RelationType.Simple, R.Name, R.Description);

				_Builder.BeginAttributes();
				DriveTuppel(R.Attributes);
				_Builder.EndAttributes();

				_Builder.BeginFunctionalDependancies();
				foreach (FunctionalDependancy FD in R.Dependancies)
				{
					// Each side is begun, filled and ended before the next one starts, which is
					// the nesting the builders check.
					_Builder.BeginFunctionalDependancy();
					_Builder.BeginDeterminant();
					DriveTuppel(FD.Determinant);
					_Builder.EndDeterminant();
					_Builder.BeginDeterminated();
					DriveTuppel(FD.Determinated);
					_Builder.EndDeterminated();
					_Builder.EndFunctionalDependancy();
				}
				_Builder.EndFunctionalDependancies();
			}
			// This closes both kinds of relation, so it stays outside the branch.
			_Builder.EndRelation();
		}

		private void DriveTuppel(Tuppel Attributes)
		{
			foreach (Attribute A in Attributes)
			{
				_Builder.AddAttribute(A);
			}
		}
	}
}
