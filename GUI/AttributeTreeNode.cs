namespace GUI {
	/// <summary>
	/// A tree node that appears below a relation's node and represents one of its attributes. Displays the attribute name.
	/// </summary>
	public class AttributeTreeNode : DataTreeNode {
		/// <summary>
		/// Creates a new node based on the given Attribute.
		/// </summary>
		/// <param name="attribute">The Attribute that the node represents.</param>
		public AttributeTreeNode(Normalization.Attribute attribute) : base(attribute) {
			// Image list index 2 marks attribute nodes; composite relation nodes use index 0.
			ImageIndex = 2;
			SelectedImageIndex = 2;
		}

		/// <summary>
		/// Called to create the text to be displayed on this node.
		/// </summary>
		/// <returns>The text to be displayed on this node.</returns>
		protected override string CreateText() {
			// The cast relies on the constructor, which only takes an Attribute as the node's
			// data.
			return (_Data as Normalization.Attribute).Name;
		}
	}
}
