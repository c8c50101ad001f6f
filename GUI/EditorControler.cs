/*
 * Controller for the main normalization editor. The constructor hooks the frmNormalizationGUI
 * view's buttons, list double-clicks, text-box focus loss and FD tab control to handler methods,
 * and subscribes to the RelationModel's SelectionChanged event. Most handlers change the model's
 * selected relation (its attributes, dependancies, name or description) and then call
 * PropagateChages. ChangeSelectionHandler rebuilds the view from a newly selected relation: it
 * enables editing by relation type, colours the 2NF, 3NF and BCNF indicators, and fills the
 * attribute list, the FD list, the candidate keys and the equivalence classes. Dialog-based edits
 * report a cancel by throwing, and the handlers catch the exception and write it to the console.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Normalization;

namespace GUI
{
	public class EditorControler
	{
        /// <summary>
        /// Model and view are set once in the constructor and shared by every handler.
        /// </summary>
        RelationModel _Model;
        frmNormalizationGUI _View;
        public EditorControler(RelationModel Model, frmNormalizationGUI View)
		{
            _Model = Model;
            _View = View;

            // The New buttons create top-level relations with a null parent, while the Append
            // buttons add the new relation under the current selection.
            _View.cmdNewSimpleRelation.Click += new EventHandler(NewSimpleRelationHandler);
            _View.cmdNewCompositeRelation.Click += new EventHandler(NewCompositeRelationHandler);
            _View.cmdAppendSimpleRelation.Click += new EventHandler(AppendSimpleRelationHandler);
            _View.cmdAppendCompositeRelation.Click += new EventHandler(AppendCompositeRelationHandler);

            // Name and description are committed on LostFocus rather than on every keystroke, so
            // the model gets one change per edit of the box.
            _View.txtName.LostFocus += new EventHandler(RelationNameChangedHandler);
            _View.txtDescription.LostFocus += new EventHandler(RelationDescriptionChangedHandler);


            _View.cmdAddFD.Click += new EventHandler(AddFDHandler);
			_View.cmdAddAttribute.Click += new EventHandler(AddAttributeHandler);

            // Double-click and the edit button share one handler, and that handler checks its own
            // preconditions.
            _View.lstAttributes.DoubleClick += new EventHandler(EditAttributeHandler);
 			_View.cmdEditAttribute.Click += new EventHandler(EditAttributeHandler);

			_View.cmdRemoveAttribute.Click += new EventHandler(RemoveAttributeHandler);

			_View.cmdEditFD.Click += new EventHandler(EditFDHandler);
            _View.lstFDs.DoubleClick += new EventHandler(EditFDHandler);

            _View.cmdRemoveFD.Click += new EventHandler(RemoveFDHandler);

            _View.cmdRemoveRelation.Click += new EventHandler(RemoveRelationHandler);


            _View.tabFDView.SelectedIndexChanged += new EventHandler(FDViewChangedHandler);

            _Model.SelectionChanged +=new RelationModel.RelationModelHandler(ChangeSelectionHandler);
           
            // The indicators start green before anything is selected, and ChangeSelectionHandler
            // recolours them for each selection.
            _View.cmdIsIn2NF.BackColor = System.Drawing.Color.LightGreen;
            _View.cmdIsIn3NF.BackColor = System.Drawing.Color.LightGreen;
            _View.cmdIsInBCNF.BackColor = System.Drawing.Color.LightGreen;
		}

        /// <summary>
        /// Only the exact empty string fails. In that case the user sees a message and the caller
        /// aborts on false.
        /// </summary>
        private bool TestForRelationName(String NewName)
        {
            if (NewName == "")
            {
                MessageBox.Show(
                    "Please enter a name for the relation", 
                    "Data incomplete", 
                    MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

		#region Helpers

        /// <summary>
        /// Sorting is switched off while the items are added and switched back on only when at
        /// least one item exists, so the list is sorted once at the end. An empty set leaves Sorted
        /// false.
        /// </summary>
        private void UpdateListView(ListBox List, Set Content)
        {
            List.BeginUpdate();
            List.Sorted = false;
            List.Items.Clear();
            foreach (IIdentifiable element in Content)
            {
                List.Items.Add(element);
            }
            if (List.Items.Count > 0)
            {
                List.Sorted = true;
            }
            List.EndUpdate();
        }
		#endregion

		#region UI Handler Methodes
        public void NewSimpleRelationHandler(object Sender, EventArgs E)
        {
            if (!TestForRelationName(_View.txtNewName.Text))
            {
                return;
            }
            _Model.AddSimpleRelation(_View.txtNewName.Text, null);
        }

        public void AppendSimpleRelationHandler(object Sender, EventArgs E)
        {
            if (!TestForRelationName(_View.txtNewName.Text))
            {
                return;
            }
            // The cast throws if the selection is not a CompositeRelation, and
            // ChangeSelectionHandler enables the Append buttons only for composite selections.
            _Model.AddSimpleRelation(_View.txtNewName.Text, (CompositeRelation) _Model.Selected);
        }

        public void NewCompositeRelationHandler(object Sender, EventArgs E)
        {
            if (!TestForRelationName(_View.txtNewName.Text))
            {
                return;
            }
            _Model.AddContainerRelation(_View.txtNewName.Text, null);
        }

        public void AppendCompositeRelationHandler(object Sender, EventArgs E)
        {
            if (!TestForRelationName(_View.txtNewName.Text))
            {
                return;
            }
            _Model.AddContainerRelation(_View.txtNewName.Text, (CompositeRelation) _Model.Selected);
        }

		public void RelationNameChangedHandler(object Sender, EventArgs E) 
		{
            // Nothing happens unless the text differs from the current name, so leaving the box
            // without editing sends no change. An empty name is refused, and the model keeps its
            // old name.
            if (_Model.Selected != null && !_Model.Selected.Name.Equals(_View.txtName.Text))
            {
                if (!TestForRelationName(_View.txtName.Text))
                {
                    return;
                }
                _Model.Selected.Name = _View.txtName.Text;
                _Model.PropagateChages(_Model.Selected);
            }
		}

		public void RelationDescriptionChangedHandler(object Sender, EventArgs E) 
		{
			// The string != operator compares values, so only real text changes are propagated.
			if (_Model.Selected!=null && _Model.Selected.Description != _View.txtDescription.Text) {
				_Model.Selected.Description = _View.txtDescription.Text;
				_Model.PropagateChages(_Model.Selected);
			}
		}

		public void AddFDHandler(object Sender, EventArgs E) 
		{
			// FDViewChangedHandler and ChangeSelectionHandler disable this button on derived FD
			// tabs and for composite relations.
			if(!_View.cmdAddFD.Enabled) 
				return;

			try 
			{
                // On a cancel the factory throws, which skips both the Add and the propagate.
                FunctionalDependancy newFD = EditFunctionalDependancyView.NewFunctionalDependancy(_View, _Model.Selected.Attributes);
				_Model.Selected.Dependancies.Add(newFD);
				
				_Model.PropagateChages(_Model.Selected);
			} 
				catch(Exception exception) 
			{
                System.Console.Out.WriteLine(exception);
			}
		}

		public void AddAttributeHandler(object Sender, EventArgs E) 
		{
            try 
			{
                // A null attribute asks the editor for a new one, and an exception from the editor
                // skips the add.
                Normalization.Attribute newAttribute = AttributeEditorView.EditAttribute(null, _View);
                _Model.Selected.Attributes.Add(newAttribute);
				_Model.PropagateChages(_Model.Selected);
			} 
			catch(Exception exception) 
			{
                System.Console.Out.WriteLine(exception);
			}
		}

		public void EditAttributeHandler(object Sender, EventArgs E) 
		{
			// Composite relations are never edited here, and this also covers double-clicks on the
			// list.
			if(_View.lstAttributes.SelectedItem==null || _Model.Selected.GetType() == typeof(CompositeRelation))
				return;

			try 
			{
                Normalization.Attribute oldAttribute = (Normalization.Attribute) _View.lstAttributes.SelectedItem;

                // The returned value is not used, and the model is propagated only if the call
                // returns without throwing.
                AttributeEditorView.EditAttribute(oldAttribute, _View);

				_Model.PropagateChages(_Model.Selected);
			} 
				catch(Exception exception) 
			{
				System.Console.Out.WriteLine(exception);
			}
		}

		public void RemoveAttributeHandler(object Sender, EventArgs E) 
		{
			if(_View.lstAttributes.SelectedItem==null)
				return;

            Normalization.Attribute removedAttribute = (Normalization.Attribute) _View.lstAttributes.SelectedItem;

            _Model.Selected.Attributes.Remove(removedAttribute);

            // Dependancies that use the removed attribute on either side are collected first and
            // removed after the loop, because changing a collection while foreach enumerates it
            // breaks the enumeration. Removing B from A->B, C->D and B->C drops the first and the
            // third.
            ArrayList toRemove = new ArrayList();

            foreach (FunctionalDependancy fd in _Model.Selected.Dependancies)
            {
                if (      fd.Determinant.Contains(removedAttribute)
                       || fd.Determinated.Contains(removedAttribute))
                {
                    toRemove.Add(fd);
                }
            }

			// The first entry of toRemove is removed repeatedly until none are left.
			while (toRemove.Count > 0) {
				_Model.Selected.Dependancies.Remove((FunctionalDependancy)toRemove[0]);
				toRemove.Remove(toRemove[0]);
			}

            _Model.PropagateChages(_Model.Selected);
        }

		public void EditFDHandler(object Sender, EventArgs E) 
		{
			// Double-clicking lstFDs also arrives here, so checking cmdEditFD.Enabled stops edits
			// of derived FDs, which only tab 0 of a SimpleRelation allows.
			if(_View.lstFDs.SelectedItem==null || _Model.Selected.GetType() == typeof(CompositeRelation) || !_View.cmdEditFD.Enabled)
				return;

			FunctionalDependancy oldFD = (FunctionalDependancy) _View.lstFDs.SelectedItem;

			try 
			{
				FunctionalDependancy newFD = 
                    EditFunctionalDependancyView.EditFunctionalDependancy( 
                        oldFD, _View, _Model.Selected.Attributes);

				// The old FD is replaced only after the dialog returns OK, so a cancel leaves the
				// dependancies unchanged.
				_Model.Selected.Dependancies.Remove(oldFD);
				_Model.Selected.Dependancies.Add(newFD);

				_Model.PropagateChages(_Model.Selected);
			}
			catch(Exception exception) 
			{
				System.Console.Out.WriteLine(exception);
			}
		}

		public void RemoveFDHandler(object Sender, EventArgs E) 
		{
			if(_View.lstFDs.SelectedItem==null || !_View.cmdRemoveFD.Enabled) 
				return;

            FunctionalDependancy removedFD = (FunctionalDependancy) _View.lstFDs.SelectedItem;
            _Model.Selected.Dependancies.Remove(removedFD);

            _Model.PropagateChages(_Model.Selected);
        }

        public void RemoveRelationHandler(object Sender, EventArgs E) 
        {
            // The tree view's selected node is checked, but the model's selection is what gets
            // removed.
            if (_View.trvRelations.SelectedNode == null)
                return;

            _Model.RemoveRelation(_Model.Selected);
        }

        /// <summary>
        /// Fills lstFDs according to the tab selected in tabFDView. Tab 0 shows the stored
        /// dependancies, and only this tab can allow editing. Tab 1 compresses clones, so the
        /// stored FDs are never passed to Compress. Tabs 2 to 5 show the minimal cover, the
        /// reflexive transitive closure, the expansion and the closure computed from the stored
        /// set.
        /// </summary>
        public void FDViewChangedHandler(object Sender, EventArgs E)
        {
            Normalization.Set Content;
            bool OKforEdit = false;

            Int32 tabIndex = _View.tabFDView.SelectedIndex;

            switch (tabIndex)
			{
				case 0 :
					OKforEdit = true;
					Content = _Model.Selected.Dependancies;
					break;
				case 1 :
                    Content = new FunctionalDependancies();
                    foreach (FunctionalDependancy fd in _Model.Selected.Dependancies)
                    {
                        Content.Add(fd.Clone());
                    }

					Content = ((FunctionalDependancies) Content).Compress();
					break;
				case 2 :
					Content = _Model.Selected.Dependancies.GetMinimalCover();
					break;
				case 3 :
					Content = _Model.Selected.Dependancies.GetReflectiveTransitiveClosure();
					break;
				case 4 :
					Content = _Model.Selected.Dependancies.Expand();
					break;
				case 5 :
					Content = _Model.Selected.Dependancies.GetClosure();
					break;
                default:
                    // Any new tab needs its own case here, or switching to it throws.
                    throw new System.Exception("This index is not currently handled! Implement it!");
            }

			UpdateListView(_View.lstFDs, Content);

            // The FD buttons stay enabled only for the stored list of a SimpleRelation, and every
            // other tab or relation type disables add, edit and remove.
            if (OKforEdit == true)
            {
                if (_Model.Selected.GetType() == typeof(SimpleRelation))
                {
                    _View.cmdAddFD.Enabled = true;
                    _View.cmdEditFD.Enabled = true;
                    _View.cmdRemoveFD.Enabled = true;
                }
                else
                {
                    _View.cmdAddFD.Enabled = false;
                    _View.cmdEditFD.Enabled = false;
                    _View.cmdRemoveFD.Enabled = false;
                }
			}
			else 
			{
				_View.cmdAddFD.Enabled = false;
				_View.cmdEditFD.Enabled = false;
				_View.cmdRemoveFD.Enabled = false;
			}
		}

        /// <summary>
        /// Runs when the model raises SelectionChanged and gets the newly selected relation, or
        /// null when nothing is selected.
        /// </summary>
        public void ChangeSelectionHandler(Relation NewSelected)
        {
            // With no selection, the edit group is disabled and every field and list is emptied
            // before returning.
            if (NewSelected == null)
            {
                _View.grpEditRelation.Enabled = false;
                _View.txtDescription.Text = "";
                _View.txtName.Text = "";
                _View.txtNewName.Text = "";
                _View.lblCandidateKeys.Text = "";
                _View.lblEquivalenceClasses.Text = "";
                _View.lstAttributes.Items.Clear();
                _View.lstFDs.Items.Clear();
                return;
            }
            else
            {
                _View.grpEditRelation.Enabled = true;
            }

			// The check compares exact types, so only an exact CompositeRelation takes this
			// branch.
			if(NewSelected.GetType().Equals(typeof(CompositeRelation))) {
				_View.cmdAppendCompositeRelation.Enabled = true;
				_View.cmdAppendSimpleRelation.Enabled = true;

				_View.cmdAddAttribute.Enabled   = false;
				_View.cmdAddFD.Enabled          = false;
				_View.cmdEditAttribute.Enabled  = false;
				_View.cmdEditFD.Enabled         = false;
				_View.cmdRemoveAttribute.Enabled= false;
				_View.cmdRemoveFD.Enabled       = false;
			} else {
				_View.cmdAppendCompositeRelation.Enabled = false;
				_View.cmdAppendSimpleRelation.Enabled = false;
	
				_View.cmdAddAttribute.Enabled   = true;
				_View.cmdAddFD.Enabled          = true;
				_View.cmdEditAttribute.Enabled  = true;
				_View.cmdEditFD.Enabled         = true;
				_View.cmdRemoveAttribute.Enabled= true;
				_View.cmdRemoveFD.Enabled       = true;
			}
            if (NewSelected.IsIn2NormalForm)
            {
                _View.cmdIsIn2NF.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                _View.cmdIsIn2NF.BackColor = System.Drawing.Color.Red;
            }

            if (NewSelected.IsIn3NormalForm)
            {
                _View.cmdIsIn3NF.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                _View.cmdIsIn3NF.BackColor = System.Drawing.Color.Red;
            }

            if (NewSelected.IsInBoyceCoddNormalForm)
            {
                _View.cmdIsInBCNF.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                _View.cmdIsInBCNF.BackColor = System.Drawing.Color.Red;
            }

			_View.txtName.Text = NewSelected.Name;
			
			_View.txtDescription.Text = NewSelected.Description;

			UpdateListView(_View.lstAttributes, NewSelected.Attributes);

			// This runs after the buttons above are set, so on a derived tab it disables the FD
			// buttons again.
			FDViewChangedHandler(null, null);

            // Builds text such as "Candidate Keys: {x} , {y}", where x and y are each key's
            // ToString. A separator goes before every key but the first, and the flag named first
            // becomes true once a key has been written.
            string keys = "Candidate Keys: ";

            bool first = false;
            foreach (Tuppel tuppel in _Model.Selected.CandidateKeys)
            {
                if (first)
                {
                    keys += " , ";
                }
                keys += "{" + tuppel.ToString() + "}";
                first = true;
            }

            _View.lblCandidateKeys.Text = keys;

            // Each class is wrapped in brackets and each of its tuppels in braces. For two classes
            // holding one and two tuppels, the text is "Equivalence Classes: [{a}] , [{b},{c}]".
            string classes = "Equivalence Classes: ";
            {
                bool tFirst = false;

                foreach (EquivalenceClass equivalenceClass in _Model.Selected.EquivalenceClasses)
                {
                    if (tFirst)
                    {
                        classes += " , ";
                    }
                    tFirst = true;
                    classes += "[";
                    bool first2 = false;
                    foreach (Tuppel tuppel in equivalenceClass)
                    {
                        if (first2)
                        {
                            classes += ",";
                        }
                        classes += "{" + tuppel.ToString() + "}";
                        first2 = true;
                    }
                    classes += "]";
                }

                _View.lblEquivalenceClasses.Text = classes;
            }
        }
		#endregion
	}
}
