/*
 * Enforces the order of builder calls with a small state machine before passing each call to an
 * abstract Impl member. _State is the current position. Enter pushes the state being left on
 * _ReturnStates, so that EndRelation and the ends of tuppels can go back to it. This lets
 * composite relations nest and lets one EditTuppel state serve attributes, determinants and
 * determinateds alike. The check runs before the Impl call and the state changes after it, so a
 * refused call never reaches the subclass, and an Impl that throws leaves the state unchanged.
 */
using System;
using System.Collections;

namespace Normalization.Persistance
{
	/// <summary>
	/// The base of the relation builders. Each call is checked against the BuilderStates
	/// reached so far and refused with an InvalidOperationException when it comes out of
	/// order; the building itself is done by the Impl members of the subclasses.
	/// </summary>
	public abstract class StateSafeRelationBuilder : IRelationBuilder
	{
		/// <summary>
		/// The builder starts outside any relation list, so BeginRelations is the only call allowed
		/// first.
		/// </summary>
		private BuilderStates _State = BuilderStates.StartEnd;

		/// <summary>
		/// The states to return to when a relation or a tuppel ends; relations nest.
		/// </summary>
		private Stack _ReturnStates = new Stack();

		/// <summary>
		/// Throws if the builder is in none of the allowed states
		/// </summary>
		private void CheckState(string Method, params BuilderStates[] Allowed)
		{
			// Array.IndexOf returns -1 when _State is not one of the allowed states.
			if(Array.IndexOf(Allowed, _State) < 0)
				throw new InvalidOperationException(Method + " may not be called in the state " + _State);
		}

		/// <summary>
		/// Throws if the builder is not in a tuppel that was begun in the state Owner
		/// </summary>
		private void CheckTuppel(string Method, BuilderStates Owner)
		{
			CheckState(Method, BuilderStates.EditTuppel);
			// Checking the owner stops EndAttributes from closing a determinant's tuppel, and the
			// other way round, since all three kinds of tuppel share EditTuppel.
			if((BuilderStates)_ReturnStates.Peek() != Owner)
				throw new InvalidOperationException(Method + " may not end a tuppel begun in the state " + _ReturnStates.Peek());
		}

		/// <summary>
		/// Remembers the current state and moves to the next one
		/// </summary>
		private void Enter(BuilderStates Next)
		{
			_ReturnStates.Push(_State);
			_State = Next;
		}

		public void BeginRelations()
		{
			CheckState("BeginRelations", BuilderStates.StartEnd);
			BeginRelationsImpl();
			_State = BuilderStates.EditRelations;
		}

		public void EndRelations()
		{
			CheckState("EndRelations", BuilderStates.EditRelations);
			EndRelationsImpl();
			_State = BuilderStates.StartEnd;
		}

		public void BeginRelation(RelationType TypeOfRelation, string Name, string Description)
		{
			CheckState("BeginRelation", BuilderStates.EditRelations, BuilderStates.EditCompositeRelation);
			BeginRelationImpl(TypeOfRelation, Name, Description);
			// Entering pushes EditRelations or EditCompositeRelation. For example, a composite
			// nested in a composite pushes EditCompositeRelation, and its EndRelation pops back to
			// it, so more children can follow.
			Enter(TypeOfRelation == RelationType.Simple ? BuilderStates.EditSimpleRelation : BuilderStates.EditCompositeRelation);
		}

		public void EndRelation()
		{
			CheckState("EndRelation", BuilderStates.EditSimpleRelation, BuilderStates.EditCompositeRelation);
			EndRelationImpl();
			// Pops the state that BeginRelation pushed, so the stack depth follows the nesting of
			// relations.
			_State = (BuilderStates)_ReturnStates.Pop();
		}

		public void BeginAttributes()
		{
			CheckState("BeginAttributes", BuilderStates.EditSimpleRelation);
			BeginAttributesImpl();
			Enter(BuilderStates.EditTuppel);
		}

		public void AddAttribute(Attribute AttributeToAdd)
		{
			CheckState("AddAttribute", BuilderStates.EditTuppel);
			AddAttributeImpl(AttributeToAdd);
		}

		public void EndAttributes()
		{
			// Only BeginAttributes begins a tuppel from EditSimpleRelation, so this check pairs
			// EndAttributes with it.
			CheckTuppel("EndAttributes", BuilderStates.EditSimpleRelation);
			EndAttributesImpl();
			_State = (BuilderStates)_ReturnStates.Pop();
		}

		public void BeginFunctionalDependancies()
		{
			CheckState("BeginFunctionalDependancies", BuilderStates.EditSimpleRelation);
			BeginFunctionalDependanciesImpl();
			// The dependancy states do not nest, so they are set directly instead of pushed;
			// EndFunctionalDependancies goes back to EditSimpleRelation.
			_State = BuilderStates.EditFunctionalDependancies;
		}

		public void BeginFunctionalDependancy()
		{
			CheckState("BeginFunctionalDependancy", BuilderStates.EditFunctionalDependancies);
			BeginFunctionalDependancyImpl();
			_State = BuilderStates.EditFunctionalDependancy;
		}

		public void BeginDeterminant()
		{
			CheckState("BeginDeterminant", BuilderStates.EditFunctionalDependancy);
			BeginDeterminantImpl();
			Enter(BuilderStates.EditTuppel);
		}

		public void EndDeterminant()
		{
			CheckTuppel("EndDeterminant", BuilderStates.EditFunctionalDependancy);
			EndDeterminantImpl();
			_State = (BuilderStates)_ReturnStates.Pop();
		}

		public void BeginDeterminated()
		{
			CheckState("BeginDeterminated", BuilderStates.EditFunctionalDependancy);
			BeginDeterminatedImpl();
			Enter(BuilderStates.EditTuppel);
		}

		public void EndDeterminated()
		{
			CheckTuppel("EndDeterminated", BuilderStates.EditFunctionalDependancy);
			EndDeterminatedImpl();
			_State = (BuilderStates)_ReturnStates.Pop();
		}

		public void EndFunctionalDependancy()
		{
			CheckState("EndFunctionalDependancy", BuilderStates.EditFunctionalDependancy);
			EndFunctionalDependancyImpl();
			_State = BuilderStates.EditFunctionalDependancies;
		}

		public void EndFunctionalDependancies()
		{
			CheckState("EndFunctionalDependancies", BuilderStates.EditFunctionalDependancies);
			EndFunctionalDependanciesImpl();
			_State = BuilderStates.EditSimpleRelation;
		}

		public object Product
		{
			get
			{
				return ProductImpl;
			}
		}

		protected abstract void BeginRelationsImpl();
		protected abstract void EndRelationsImpl();
		protected abstract void BeginRelationImpl(RelationType TypeOfRelation, string Name, string Description);
		protected abstract void EndRelationImpl();
		protected abstract void BeginAttributesImpl();
		protected abstract void AddAttributeImpl(Attribute AttributeToAdd);
		protected abstract void EndAttributesImpl();
		protected abstract void BeginFunctionalDependanciesImpl();
		protected abstract void BeginFunctionalDependancyImpl();
		protected abstract void BeginDeterminantImpl();
		protected abstract void EndDeterminantImpl();
		protected abstract void BeginDeterminatedImpl();
		protected abstract void EndDeterminatedImpl();
		protected abstract void EndFunctionalDependancyImpl();
		protected abstract void EndFunctionalDependanciesImpl();
		/// <summary>
		/// Product returns this value without any state check, so it can be read at any time.
		/// </summary>
		protected abstract object ProductImpl { get; }
	}
}
