using System;

namespace Normalization
{
	/// <summary>
	/// A relation that holds its own attributes and dependancies. Every attribute named on either
	/// side of a dependancy must be one of its attributes, and the constructors refuse any pair
	/// that breaks this.
	/// </summary>
	public class SimpleRelation : Relation
	{
		private Tuppel _Attributes;
		private FunctionalDependancies _Dependancies;
		
		/// <summary>
		/// Constructor with name and parent relation
		/// </summary>
		/// <param name="Attributes">The Attributes of this SimpleRelation</param>
		/// <param name="Dependancies">The Dependancies of this SimpleRelation</param>
		/// <param name="Name">The Name of the SimpleRelation. The name itself has no importance. Its just for supportin if more than one SimpleRelation is needed.</param>
		/// <param name="ParentRelation">The CompositeRelation wich contains this SimpleRelation</param>
		public SimpleRelation(Tuppel Attributes,FunctionalDependancies Dependancies, string Name, CompositeRelation ParentRelation)
		{
			_Attributes = Attributes;
			_Dependancies = Dependancies;
			_Name = Name;
			_ParentRelation = ParentRelation;

			// The fields are set first because TestIntegrity reads them. For example, attributes
			// {A,B} with the dependancy A->C throw, since C is not an attribute.
			if (!TestIntegrity()) throw new ArgumentException("These parameters are not valid!","Attributes, Dependancies");
		}

		/// <summary>
		/// Simple Constructor, but with Name
		/// </summary>
		/// <param name="Attributes">The Attributes of this SimpleRelation</param>
		/// <param name="Dependancies">The Dependancies of this SimpleRelation</param>
		/// <param name="Name">The Name of the SimpleRelation. The name itself has no importance. Its just for supportin if more than one SimpleRelation is needed.</param>
		public SimpleRelation(Tuppel Attributes,FunctionalDependancies Dependancies, string Name) : this(Attributes,Dependancies,Name,null)
		{
			
		}

		/// <summary>
		/// Simple Constructor
		/// </summary>
		/// <param name="Attributes">The Attributes of this SimpleRelation</param>
		/// <param name="Dependancies">The Dependancies of this SimpleRelation</param>
		public SimpleRelation(Tuppel Attributes,FunctionalDependancies Dependancies) : this(Attributes,Dependancies,"Anonymous",null)
		{
			
		}

		private bool TestIntegrity()
		{
			// Gathers every attribute that appears in any determinant or determinated side.
			Tuppel AdditAttrs = new Tuppel();
			
			foreach(FunctionalDependancy dep in _Dependancies)
			{
				AdditAttrs.Union(dep.Determinant);
				AdditAttrs.Union(dep.Determinated);
			}
			
			return AdditAttrs.IsSubSetOf(_Attributes);
		}

		/// <summary>
		/// Getter for Attributes. Returns SimpleRelation._Attributes
		/// </summary>
		public override Tuppel Attributes
		{
			get
			{
				// Hands out the held Tuppel itself, so changes made through it change this
				// relation.
				return _Attributes;
			}
		}

		/// <summary>
		/// Getter for _Dependancies. Returns SimpleRelation._Dependancies
		/// </summary>
		public override FunctionalDependancies Dependancies
		{
			get
			{
				// The held set itself; SimpleSynthesis adds dependancies to a relation through
				// this getter.
				return _Dependancies;
			}
		}

				
	}
}
