using System;
using System.Collections;
using System.Windows.Forms;
using Normalization;

namespace GUI {
	/// <summary>
	/// Controls how the TreeView and Relation Model are linked.
	/// </summary>
	public class TreeViewControler {
		/// <summary>
		/// A reference to the Relation Model.
		/// </summary>
		private RelationModel _Model;
		/// <summary>
		/// A reference to the view this TreeView is present.
		/// </summary>
		private frmNormalizationGUI _View;
		/// <summary>
		/// Links Relations to their visual representation in the tree.
		/// </summary>
		private Hashtable _Relation2Node;

		/// <summary>
		/// Creates a new controler that links the TreeView on the given view to the Model.
		/// </summary>
		/// <param name="Model">The RelationModel.</param>
		/// <param name="View">The View.</param>
		public TreeViewControler(RelationModel Model, frmNormalizationGUI View) {
			_Model = Model;
			_View = View;
			_Relation2Node = new Hashtable();

			_Model.RelationAdded += new RelationModel.RelationModelHandler(RelationAddedHandler);
			_Model.RelationChanged += new RelationModel.RelationModelHandler(RelationChangedHandler);
			_Model.RelationRemoved += new RelationModel.RelationModelHandler(RelationRemovedHandler);
			_Model.SelectionChanged += new RelationModel.RelationModelHandler(SelectionChangedHandler);

			_View.trvRelations.AfterSelect += new TreeViewEventHandler(this.SelectNodeHandler);
		}

		/// <summary>
		/// Handles when a Relation is added to the Model.
		/// </summary>
		/// <param name="AddedRelation">The Relation that was added.</param>
		public void RelationAddedHandler(Relation AddedRelation) {
			TreeNode AddedNode;
			if (AddedRelation is CompositeRelation) {
				AddedNode = new CompositeRelationTreeNode(AddedRelation as CompositeRelation);
			} else {
				AddedNode = new SimpleRelationTreeNode(AddedRelation as SimpleRelation);
			}
			// Hashtable.Add throws on a duplicate key: a relation can be added only once until it
			// is removed.
			_Relation2Node.Add(AddedRelation, AddedNode);
			if (AddedRelation.ParentRelation == null) {
				_View.trvRelations.Nodes.Add(AddedNode);
			} else {
				// The parent must already be in the map, so parents are always added before their
				// children, as the recursion below does.
				TreeNode Parent = (TreeNode) _Relation2Node[AddedRelation.ParentRelation];
				Parent.Nodes.Add(AddedNode);
			}
				
			// Only an exact CompositeRelation gets its child relations added; every other type,
			// including a subclass, gets one node per attribute.
			if (AddedRelation.GetType().Equals(typeof(CompositeRelation))) {
				foreach (Relation i in (CompositeRelation) AddedRelation) {
					RelationAddedHandler(i);
				}
			} else {
				foreach (Normalization.Attribute i in AddedRelation.Attributes) {
					TreeNode Attribute = new AttributeTreeNode(i);
					AddedNode.Nodes.Add(Attribute);
				}
			}
		}

		/// <summary>
		/// Handles changes in the Relation that is displayed.
		/// </summary>
		/// <param name="ChangedRelation">The Relation that was changed.</param>
		public void RelationChangedHandler(Relation ChangedRelation) {
			_View.SuspendLayout();
			// A changed relation is rebuilt by removing and re-adding its node, so the node moves
			// to the end of its parent's children.
			this.RelationRemovedHandler(ChangedRelation);
			this.RelationAddedHandler(ChangedRelation);
			// Only top-level nodes are walked here; UpdateText covers their subtrees, but only a
			// top-level node is expanded.
			foreach (DataTreeNode n in _View.trvRelations.Nodes) {
				UpdateText(n);
				if (n.Data == ChangedRelation && !n.IsExpanded) {
					n.Expand();
				}
			}
			_View.ResumeLayout();
		}
		/// <summary>
		/// Recursive calls itself to update the text of all the tree nodes starting at node.
		/// </summary>
		/// <param name="node">The node to start the recursive call at.</param>
		private void UpdateText(DataTreeNode node) {
			foreach (DataTreeNode n in node.Nodes) {
				UpdateText(n);
			}
			node.UpdateText();
		}

		/// <summary>
		/// Handles a Relation being removed from the Model.
		/// </summary>
		/// <param name="RemovedRelation">The Relation that was removed.</param>
		public void RelationRemovedHandler(Relation RemovedRelation) {
			((TreeNode) _Relation2Node[RemovedRelation]).Remove();
			// Removing the node already detaches its subtree; the recursion below only clears the
			// children's map entries.
			_Relation2Node.Remove(RemovedRelation);
			if (RemovedRelation.GetType() == typeof(CompositeRelation)) {
				foreach (Relation i in (CompositeRelation) RemovedRelation) {
					this.RelationRemovedHandler(i);
				}
			}
		}

		/// <summary>
		/// Changes that selected Relation.
		/// </summary>
		/// <param name="SelectedRelation">The Relation to select.</param>
		public void SelectionChangedHandler(Relation SelectedRelation) {
			// A null selection leaves the tree's current selection unchanged.
			if (SelectedRelation == null) {
				return;
			}
			TreeNode OldSelectedNode = _View.trvRelations.SelectedNode;
			TreeNode SelectedNode = (TreeNode) _Relation2Node[SelectedRelation];
			// Setting SelectedNode raises AfterSelect, which calls ChangeSelection and brings us
			// back here; this comparison ends that loop on the second pass.
			if (OldSelectedNode != SelectedNode) {
				_View.trvRelations.SelectedNode = SelectedNode;
			}
		}

		public void SelectNodeHandler(object sender, TreeViewEventArgs e) {
			DataTreeNode node = (DataTreeNode) e.Node;
			// Selecting an attribute node selects the relation that owns it.
			if (e.Node is AttributeTreeNode) {
				node = (DataTreeNode) e.Node.Parent;
			}
			Relation rel = (Relation) node.Data;
			_Model.ChangeSelection(rel);
		}
	}
}
