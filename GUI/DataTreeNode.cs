using System.Windows.Forms;

namespace GUI {
	/// <summary>
	/// A tree node that shows an object of the model. Subclasses tell how the object is written as text.
	/// </summary>
	public abstract class DataTreeNode : TreeNode {
		/// <summary>
		/// The object that the node shows.
		/// </summary>
		protected object _Data;

		/// <summary>
		/// Creates a new node that shows the given object.
		/// </summary>
		/// <param name="Data">The object that the node shows.</param>
		public DataTreeNode(object Data) {
			_Data = Data;
			// This calls the abstract CreateText from the base constructor, before any subclass
			// constructor body runs; CreateText may rely only on _Data.
			UpdateText();
		}

		/// <summary>
		/// The object that the node shows.
		/// </summary>
		public object Data {
			get {
				return _Data;
			}
		}

		/// <summary>
		/// Called to create the text to be displayed on this node.
		/// </summary>
		/// <returns>The text to be displayed on this node.</returns>
		protected abstract string CreateText();

		/// <summary>
		/// Sets the text of this node anew from the object it shows.
		/// </summary>
		public void UpdateText() {
			// The text does not follow the object on its own; call this after the object changes.
			Text = CreateText();
		}
	}
}
