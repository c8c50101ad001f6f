using Normalization;

namespace GUI {
	/// <summary>
	/// A tree node that appears in the tree view that represents a composite relation. Displays the relation name.
	/// </summary>
	public class CompositeRelationTreeNode : DataTreeNode {
		/// <summary>
		/// Creates a new node based on the given Relation.
		/// </summary>
		/// <param name="relation">The Relation that the node represents.</param>
		public CompositeRelationTreeNode(CompositeRelation relation) : base(relation) {
			// Image list index 0 marks composite relation nodes; attribute nodes use index 2.
			ImageIndex = 0;
			SelectedImageIndex = 0;
		}

		/// <summary>
		/// Called to create the text to be displayed on this node.
		/// </summary>
		/// <returns>The text to be displayed on this node.</returns>
		protected override string CreateText() {
			// Text is taken only when UpdateText runs; renaming the relation does not refresh the
			// node by itself.
			return (_Data as CompositeRelation).Name;
		}
	}
}
