using System;
using System.Windows.Forms;
using Normalization;

namespace GUI
{
	/// <summary>
	/// Controls the dialog that edits a functional dependancy: attributes dragged from the
	/// available attributes and dropped on a side are added to it, a double-click on an
	/// attribute of a side removes it, and OK makes the new dependancy of the two sides.
	/// </summary>
	public class EditFunctionalDependancyControler
	{
		/// <summary>
		/// How the dialog was left.
		/// </summary>
		public enum EditorStatus
		{
			OK,
			Cancel
		}

		EditFunctionalDependancyView _View;
		Tuppel _Determinant;
		Tuppel _Determinated;
		/// <summary>
		/// Starts as Cancel, so any way of closing other than OK (Cancel, Escape, the window's
		/// close box) reads as Cancel.
		/// </summary>
		EditorStatus _Status = EditorStatus.Cancel;
		FunctionalDependancy _FD;

		/// <summary>
		/// Creates a controler that edits a copy of the given dependancy.
		/// </summary>
		/// <param name="FD">The dependancy to edit.</param>
		/// <param name="View">The dialog.</param>
		/// <param name="Attributes">The attributes of the relation.</param>
		public EditFunctionalDependancyControler(FunctionalDependancy FD, EditFunctionalDependancyView View, Tuppel Attributes)
			: this(FD.Determinant, FD.Determinated, View, Attributes)
		{
		}

		/// <summary>
		/// Creates a controler that edits a dependancy made of copies of the given sides.
		/// </summary>
		/// <param name="Determinant">The determinant to start with.</param>
		/// <param name="Determinated">The determinated to start with.</param>
		/// <param name="View">The dialog.</param>
		/// <param name="Attributes">The attributes of the relation.</param>
		public EditFunctionalDependancyControler(Tuppel Determinant, Tuppel Determinated, EditFunctionalDependancyView View, Tuppel Attributes)
		{
			_View = View;
			// Only these two fields are changed while editing, so the Tuppels passed in stay as
			// they were, even on OK.
			_Determinant = Determinant.Clone();
			_Determinated = Determinated.Clone();

			FillList(_View.lstAttributes, Attributes);
			FillList(_View.lstDeterminant, _Determinant);
			FillList(_View.lstDeterminated, _Determinated);

			_View.lstAttributes.MouseDown += new MouseEventHandler(AttributeDragHandler);
			// Both sides accept drops and remove on double-click; drags start only from the
			// available attributes list.
			foreach (ListBox side in new ListBox[] { _View.lstDeterminant, _View.lstDeterminated })
			{
				side.AllowDrop = true;
				side.DragEnter += new DragEventHandler(DragEnterHandler);
				side.DragDrop += new DragEventHandler(DragDropHandler);
				side.DoubleClick += new EventHandler(RemoveAttributeHandler);
			}
			_View.cmdOK.Click += new EventHandler(OKHandler);
		}

		/// <summary>
		/// The Tuppel that the given list shows.
		/// </summary>
		private Tuppel SideOf(ListBox List)
		{
			// Any list other than lstDeterminant maps to the determinated side; only the two side
			// lists are wired to handlers that call this.
			return List == _View.lstDeterminant ? _Determinant : _Determinated;
		}

		private void FillList(ListBox List, Tuppel Content)
		{
			List.Items.Clear();
			foreach (Normalization.Attribute attribute in Content)
			{
				List.Items.Add(attribute);
			}
		}

		#region UI Handler Methodes
		private void AttributeDragHandler(object Sender, MouseEventArgs E)
		{
			int index = _View.lstAttributes.IndexFromPoint(E.X, E.Y);
			// IndexFromPoint gives a negative value when the press is not over an item, and then
			// no drag starts.
			if (index >= 0)
			{
				_View.lstAttributes.DoDragDrop(_View.lstAttributes.Items[index], DragDropEffects.Copy);
			}
		}

		private void DragEnterHandler(object Sender, DragEventArgs E)
		{
			// Without Effect set, the drop is refused, so only Attribute payloads can land on a
			// side.
			if (E.Data.GetDataPresent(typeof(Normalization.Attribute)))
			{
				E.Effect = DragDropEffects.Copy;
			}
		}

		private void DragDropHandler(object Sender, DragEventArgs E)
		{
			ListBox list = (ListBox) Sender;
			SideOf(list).Add((Normalization.Attribute) E.Data.GetData(typeof(Normalization.Attribute)));
			// The list is refilled from the Tuppel rather than added to, so it shows exactly what
			// the Tuppel holds after Add.
			FillList(list, SideOf(list));
		}

		private void RemoveAttributeHandler(object Sender, EventArgs E)
		{
			ListBox list = (ListBox) Sender;
			if (list.SelectedItem == null)
				return;
			SideOf(list).Remove((Normalization.Attribute) list.SelectedItem);
			FillList(list, SideOf(list));
		}

		private void OKHandler(object Sender, EventArgs E)
		{
			// The dependancy is built only here, so FD stays null unless OK was clicked.
			_FD = new FunctionalDependancy(_Determinant, _Determinated);
			_Status = EditorStatus.OK;
			// cmdOK has no DialogResult, so this Close is what ends ShowDialog on OK.
			_View.Close();
		}
		#endregion

		/// <summary>
		/// How the dialog was left; Cancel until OK is clicked.
		/// </summary>
		public EditorStatus Status
		{
			get
			{
				return _Status;
			}
		}

		/// <summary>
		/// The dependancy made when OK was clicked.
		/// </summary>
		public FunctionalDependancy FD
		{
			get
			{
				return _FD;
			}
		}
	}
}
