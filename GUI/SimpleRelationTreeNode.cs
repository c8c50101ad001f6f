using Normalization;

namespace GUI {
	/// <summary>
	/// A tree node that appears in the tree view that represents a relation. Displays the relation name and all the attributes.
	/// </summary>
	public class SimpleRelationTreeNode : DataTreeNode {
		/// <summary>
		/// Creates a new node based on the given Relation.
		/// </summary>
		/// <param name="relation">The Relation that the node represents.</param>
		public SimpleRelationTreeNode(SimpleRelation relation) : base(relation) {
			// Both indexes are set so the node keeps the same icon when selected.
			ImageIndex = 1;
			SelectedImageIndex = 1;
		}

		/// <summary>
		/// Called to create the text to be displayed on this node.
		/// </summary>
		/// <returns>The text to be displayed on this node.</returns>
		protected override string CreateText() {
			SimpleRelation rel = _Data as SimpleRelation;
			// The text is the name followed by the attribute list in braces.
			return rel.Name + " {" + rel.Attributes.ToString() + "}";
		}
	}
}
