using System;
using System.Windows.Forms;

namespace GUI
{
	/// <summary>
	/// Dialog for naming a new attribute or renaming an existing one.
	/// </summary>
	public class AttributeEditorView : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblName;
		internal System.Windows.Forms.TextBox txtName;
		internal System.Windows.Forms.Button cmdOK;
		internal System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// Initializes a new instance of the AttributeEditorView class.
		/// </summary>
		public AttributeEditorView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(60, 20);
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(80, 45);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(95, 24);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(185, 45);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(95, 24);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			// 
			// AttributeEditorView
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(295, 80);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AttributeEditorView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Attribute";
			this.ResumeLayout(false);
		}

		#region Factory Methods

		/// <summary>
		/// Asks for the name of an attribute.
		/// </summary>
		/// <param name="Attribute">The attribute to rename, or null for a new one.</param>
		/// <param name="Owner">The form that owns the dialog.</param>
		/// <returns>The new or the renamed attribute.</returns>
		public static Normalization.Attribute EditAttribute(Normalization.Attribute Attribute, Form Owner)
		{
			// With null a new attribute is created; otherwise the given one is renamed and the
			// same object is returned.
			using (AttributeEditorView view = new AttributeEditorView())
			{
				if (Attribute != null)
				{
					view.txtName.Text = Attribute.Name;
				}

				if (view.ShowDialog(Owner) != DialogResult.OK)
				{
					// Cancel is reported by throwing; callers catch it, and nothing has been
					// created or renamed by then.
					throw new Exception("Action canceled");
				}

				if (Attribute == null)
				{
					return Normalization.Attribute.Create(view.txtName.Text);
				}
				// The name is set on the given object itself, so whatever holds that attribute
				// shows the new name.
				Attribute.Name = view.txtName.Text;
				return Attribute;
			}
		}
		#endregion
	}
}
