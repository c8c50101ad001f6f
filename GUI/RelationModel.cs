using System.Collections;
using System.Runtime.CompilerServices;
using Normalization;

namespace GUI {
	/// <summary>
	/// Holds all the Relations that are manipulated and viewed with this application.
	/// </summary>
	public class RelationModel {		
		/// <summary>
		/// The Relations that are stored in the model.
		/// </summary>
		private ArrayList _Relations = new ArrayList();
		/// <summary>
		/// Stores the Relation that is currently selected, or null if none are selected.
		/// </summary>
		private Relation _SelectedRelation;

		/// <summary>
		/// Create a new Relation Model with no relations added.
		/// </summary>
		public RelationModel() {
			_Relations = new ArrayList();
			_SelectedRelation = null;
		}

		/// <summary>
		/// The event that convers a handler for chages in a Relation.
		/// </summary>
		private event RelationModelHandler RelationChangedEvent;
		/// <summary>
		/// The event that convers a handler for chages in the Selected Relation.
		/// </summary>
		private event RelationModelHandler SelectionChangedEvent;
		/// <summary>
		/// The event that convers a handler for a new Relation added to the Relation Model.
		/// </summary>
		private event RelationModelHandler RelationAddedEvent;
		/// <summary>
		/// The event that convers a handler for a Relation removed to the Relation Model.
		/// </summary>
		private event RelationModelHandler RelationRemovedEvent;

		/// <summary>
		/// The contract of the handlers for this Model.
		/// </summary>
		public delegate void RelationModelHandler(Relation ChangedRelation);

		/// <summary>
		/// The event that convers a handler for chages in a Relation.
		/// </summary>
		public event RelationModelHandler RelationChanged {
			// Synchronized accessors lock on this instance, so handlers added or removed from
			// several threads are not lost.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { 
				RelationChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				RelationChangedEvent -= value; 
			}
		}
		/// <summary>
		/// The event that convers a handler for chages in the Selected Relation.
		/// </summary>
		public event RelationModelHandler SelectionChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { 
				SelectionChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				SelectionChangedEvent -= value; 
			}
		}
		/// <summary>
		/// The event that convers a handler for a new Relation added to the Relation Model.
		/// </summary>
		public event RelationModelHandler RelationAdded {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { 
				RelationAddedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				RelationAddedEvent -= value; 
			}
		}
		/// <summary>
		/// The event that convers a handler for a Relation removed to the Relation Model.
		/// </summary>
		public event RelationModelHandler RelationRemoved {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { 
				RelationRemovedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				RelationRemovedEvent -= value; 
			}
		}

		/// <summary>
		/// Changes the currently selected Relation and invokes the SelectionChanged event.
		/// </summary>
		/// <param name="NowSelected">The Relation to select.</param>
		public void ChangeSelection(Relation NowSelected) {
			_SelectedRelation = NowSelected;
			// The private event is invoked without a null check, so a SelectionChanged handler
			// must be attached before this runs; the same holds for the other three events.
			SelectionChangedEvent(NowSelected);
		}

		/// <summary>
		/// Removes the given Relation from the Model and invokes the RelationRemoved event.
		/// </summary>
		/// <param name="RemoveThis">The Relation to remove.</param>
		public void RemoveRelation(Relation RemoveThis) {
			// Top-level relations live in _Relations; nested ones live only in their parent
			// composite.
			if (RemoveThis.ParentRelation == null) {
				_Relations.Remove(RemoveThis);
			} else {
				RemoveThis.ParentRelation.Remove(RemoveThis);
			}
			// The selection is cleared before RelationRemoved fires.
			this.ChangeSelection(null);
			RelationRemovedEvent(RemoveThis);
		}

		/// <summary>
		/// Adds the given Relation to the Model and invokes the RelationAdded event.
		/// </summary>
		/// <param name="RelationToAdd">The Relation to add.</param>
		public void AddRelation(Relation RelationToAdd) {
			_Relations.Add(RelationToAdd);
			// RelationAdded fires before the selection changes, so the tree node exists when the
			// selection handler looks it up.
			RelationAddedEvent(RelationToAdd);
			ChangeSelection(RelationToAdd);
		}

		/// <summary>
		/// Adds a new Simple Relation to the Model and invokes the RelationAdded event.
		/// </summary>
		/// <param name="RelationName">The name of the new Relation.</param>
		public void AddSimpleRelation(string RelationName, CompositeRelation ParentRelation) {
			SimpleRelation NewRelation;
			NewRelation = new SimpleRelation(new Tuppel(), new FunctionalDependancies(), RelationName, ParentRelation);
			if (ParentRelation == null) {
				_Relations.Add(NewRelation);
			} else {
				NewRelation.ParentRelation.Add(NewRelation);
			}
			RelationAddedEvent(NewRelation);
			ChangeSelection(NewRelation);
		}

		/// <summary>
		/// Adds a new Container Relation to the Model and invokes the RelationAdded event.
		/// </summary>
		/// <param name="RelationName">The name of the new Relation.</param>
		public void AddContainerRelation(string RelationName, CompositeRelation ParentRelation) {
			CompositeRelation NewRelation;
			NewRelation = new CompositeRelation(new ArrayList(), RelationName, ParentRelation);
			if (ParentRelation == null) {
				_Relations.Add(NewRelation);
			} else {
				NewRelation.ParentRelation.Add(NewRelation);
			}
			RelationAddedEvent(NewRelation);
			ChangeSelection(NewRelation);
		}

		/// <summary>
		/// Propegates changes made to a Relation to other Views linked to this Model.
		/// </summary>
		/// <param name="ChangedRelation">The Relation to chage.</param>
		public void PropagateChages(Relation ChangedRelation) {
			// Listeners rebuild the changed relation's node first; reselecting afterwards points
			// the selection at the rebuilt node.
			RelationChangedEvent(ChangedRelation);
			ChangeSelection(ChangedRelation);
		}

		/// <summary>
		/// The getter returns the internal list itself, not a copy.
		/// </summary>
		public ICollection Relations {
			get {
				return _Relations;
			}

			set {
				// Each relation is taken out of the list before RemoveRelation. That call only
				// removes top-level relations from _Relations, so without this the loop would
				// never end for an entry whose ParentRelation is set.
				while(_Relations.Count > 0) {
					Relation toRemove = (Relation)_Relations[0];
					_Relations.RemoveAt(0);
					RemoveRelation(toRemove);
				}
				foreach (Relation RelationToAdd in value) {
					RelationAddedEvent(RelationToAdd);
				}
				// The model keeps its own copy of the passed collection; later changes to that
				// collection do not reach the model.
				_Relations = new ArrayList(value);
				// The last relation becomes selected; an empty collection clears the selection.
				if (_Relations.Count >= 1) {
					this.ChangeSelection((Relation) _Relations[_Relations.Count - 1]);
				} else {
					this.ChangeSelection(null);
				}				
			}
		}

		/// <summary>
		/// The currently selected Relation.
		/// </summary>
		public Relation Selected {
			get { 
				return _SelectedRelation;
			}
		}

	}
}
