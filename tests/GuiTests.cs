/*
 * Runs the program's GUI jobs end to end on a shown main form. Each test gets a fresh temporary
 * folder whose work subfolder is the current directory, and the folder is deleted afterwards.
 * Dialogs are answered by WhenOpened, which has to be set up before the click that opens the
 * dialog, because its action runs from a timer while the dialog is up. Protected control events
 * are raised through reflection, and list contents are compared as strings built by Schema.Sorted.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GUI;
using Normalization;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The GUI jobs, run through the main form as Main creates it, in a folder of their own.
	/// </summary>
	public class GuiTests : IDisposable
	{
		string _Folder;
		frmNormalizationGUI _Form;

		public GuiTests()
		{
			_Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(_Folder, "work"));
			// The work folder is made current, so a file the form writes to the current directory
			// lands inside the test folder.
			Environment.CurrentDirectory = Path.Combine(_Folder, "work");
			_Form = Start();
		}

		public void Dispose()
		{
			_Form.Dispose();
			// The folder is left first, because a process's current directory inside it can block
			// Directory.Delete.
			Environment.CurrentDirectory = Path.GetTempPath();
			Directory.Delete(_Folder, true);
		}

		frmNormalizationGUI Start()
		{
			frmNormalizationGUI form = new frmNormalizationGUI();
			form.Show();
			return form;
		}

		#region Helpers

		/// <summary>
		/// Acts on the next window that opens over the main form, while it is shown modally.
		/// </summary>
		void WhenOpened(Action<Form> Act)
		{
			// A Windows Forms timer ticks on the UI thread, so it still fires in the dialog's
			// modal message loop and can work on the dialog's controls directly.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms)
				{
					// The first visible form other than the main form is taken. The timer stops
					// before acting, so each WhenOpened answers one dialog only.
					if (!(f is frmNormalizationGUI) && f.Visible)
					{
						timer.Stop();
						Act(f);
						return;
					}
				}
			};
			timer.Start();
		}

		static void Raise(Control Control, string Method, EventArgs Args)
		{
			// Finds the non-public On... method that takes exactly the argument's runtime type and
			// calls it, so the control raises its event as user input would. If no such method
			// exists, GetMethod returns null and the call throws.
			Control.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { Args.GetType() }, null)
				.Invoke(Control, new object[] { Args });
		}

		static void Drop(ListBox List, string Attribute)
		{
			// Raises a drop of a new Attribute with the given name, wrapped in a DataObject, with
			// no real drag.
			Raise(List, "OnDragDrop", new DragEventArgs(new DataObject(Normalization.Attribute.Create(Attribute)), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		void Add(Button Button, string Name)
		{
			_Form.txtNewName.Text = Name;
			Button.PerformClick();
		}

		void AddAttribute(string Name)
		{
			WhenOpened(delegate(Form f) {
				AttributeEditorView view = (AttributeEditorView) f;
				view.txtName.Text = Name;
				view.cmdOK.PerformClick();
			});
			_Form.cmdAddAttribute.PerformClick();
		}

		/// <summary>
		/// Adds a simple relation, its attributes and its FDs ("A,B->C") through the dialogs
		/// </summary>
		void AddRelation(string Name, string Attributes, params string[] FDs)
		{
			Add(_Form.cmdNewSimpleRelation, Name);
			foreach (string attribute in Attributes.Split(','))
			{
				AddAttribute(attribute);
			}
			foreach (string fd in FDs)
			{
				// Splits "A,B->C" into "A,B" and "C"; each side is then split on commas and
				// dropped one attribute at a time.
				string[] sides = fd.Split(new string[] { "->" }, StringSplitOptions.None);
				WhenOpened(delegate(Form f) {
					EditFunctionalDependancyView view = (EditFunctionalDependancyView) f;
					foreach (string attribute in sides[0].Split(',')) Drop(view.lstDeterminant, attribute);
					foreach (string attribute in sides[1].Split(',')) Drop(view.lstDeterminated, attribute);
					view.cmdOK.PerformClick();
				});
				_Form.cmdAddFD.PerformClick();
			}
		}

		string Items(ListBox List)
		{
			return Schema.Sorted(List.Items);
		}

		TreeNode Node(string Text)
		{
			return Find(_Form.trvRelations.Nodes, Text);
		}

		static TreeNode Find(TreeNodeCollection Nodes, string Text)
		{
			foreach (TreeNode node in Nodes)
			{
				// Searches depth first for the exact node text, so a relation node has to be named
				// with its shown attributes, as in "R {Ta,Tb}".
				TreeNode found = node.Text == Text ? node : Find(node.Nodes, Text);
				if (found != null) return found;
			}
			return null;
		}

		void Select(string Text)
		{
			_Form.trvRelations.SelectedNode = Node(Text);
		}

		#endregion

		[Fact]
		public void StartRestoresTheRelationsSavedAtClose()
		{
			Assert.Equal("Normalization GUI", _Form.Text);
			Add(_Form.cmdNewCompositeRelation, "Outer");
			Add(_Form.cmdAppendSimpleRelation, "Inner");
			// Disposing the form and starting a new one must bring back the relations that the
			// first form left behind.
			_Form.Dispose();

			_Form = Start();

			Assert.Equal("Inner {}", Node("Outer").Nodes[0].Text);
		}

		[Fact]
		public void AddAndAppendRelationsButNotWithoutAName()
		{
			Add(_Form.cmdNewSimpleRelation, "S");
			Add(_Form.cmdNewCompositeRelation, "K");
			Add(_Form.cmdAppendSimpleRelation, "KS");
			Select("K");
			Add(_Form.cmdAppendCompositeRelation, "KK");
			string caption = null;
			WhenOpened(delegate(Form f) { caption = f.Text; f.Close(); });
			Add(_Form.cmdNewSimpleRelation, "");

			Assert.Equal("Data incomplete", caption);
			// The relation with the empty name was refused, which leaves only S and K at the top
			// level.
			Assert.Equal(2, _Form.trvRelations.Nodes.Count);
			Assert.Equal("KK ; KS {}", Schema.Sorted(new object[] { Node("K").Nodes[0].Text, Node("K").Nodes[1].Text }));
		}

		[Fact]
		public void RenameAndDescribeTheSelectedRelationButNotWithAnEmptyName()
		{
			Add(_Form.cmdNewSimpleRelation, "Old");
			_Form.txtName.Text = "New";
			// Edits take effect when the box loses focus, and that event is raised by hand here.
			Raise(_Form.txtName, "OnLostFocus", EventArgs.Empty);
			_Form.txtDescription.Text = "About it";
			Raise(_Form.txtDescription, "OnLostFocus", EventArgs.Empty);
			string caption = null;
			WhenOpened(delegate(Form f) { caption = f.Text; f.Close(); });
			_Form.txtName.Text = "";
			Raise(_Form.txtName, "OnLostFocus", EventArgs.Empty);

			Assert.Equal("Data incomplete", caption);
			Relation r = (Relation) ((DataTreeNode) Node("New {}")).Data;
			Assert.Equal("New", r.Name);
			Assert.Equal("About it", r.Description);
		}

		[Fact]
		public void AddRenameAndRemoveAttributes()
		{
			AddRelation("R", "Qa,Qb,Qc", "Qa->Qb");
			AddAttribute("");
			foreach (string name in new string[] { "Qd", "Qa" })
			{
				_Form.lstAttributes.SelectedIndex = 2;
				WhenOpened(delegate(Form f) {
					((AttributeEditorView) f).txtName.Text = name;
					((AttributeEditorView) f).cmdOK.PerformClick();
				});
				_Form.cmdEditAttribute.PerformClick();
			}
			Assert.Equal("Qa ; Qb ; Qd", Items(_Form.lstAttributes));

			_Form.lstAttributes.SelectedItem = Normalization.Attribute.Create("Qa");
			_Form.cmdRemoveAttribute.PerformClick();

			Assert.Equal("Qb ; Qd", Items(_Form.lstAttributes));
			// Removing Qa also removes the dependancy Qa -> Qb that used it.
			Assert.Empty(_Form.lstFDs.Items);
			Assert.NotNull(Node("R {Qb,Qd}"));
		}

		[Fact]
		public void AddEditAndRemoveFunctionalDependancies()
		{
			AddRelation("R", "Fa,Fb,Fc", "Fa->Fb", "Fb->Fc");
			Assert.Equal("Fa -> Fb ; Fb -> Fc", Items(_Form.lstFDs));

			// The same edit runs twice: Cancel must leave the dependancies as they were, and OK
			// must replace Fa -> Fb with Fa -> Fc.
			foreach (bool ok in new bool[] { false, true })
			{
				_Form.lstFDs.SelectedIndex = 0;
				WhenOpened(delegate(Form f) {
					EditFunctionalDependancyView view = (EditFunctionalDependancyView) f;
					view.lstDeterminated.SelectedIndex = 0;
					Raise(view.lstDeterminated, "OnDoubleClick", EventArgs.Empty);
					Drop(view.lstDeterminated, "Fc");
					(ok ? view.cmdOK : view.cmdCancel).PerformClick();
				});
				_Form.cmdEditFD.PerformClick();
				Assert.Equal(ok ? "Fa -> Fc ; Fb -> Fc" : "Fa -> Fb ; Fb -> Fc", Items(_Form.lstFDs));
			}

			_Form.lstFDs.SelectedIndex = 1;
			_Form.cmdRemoveFD.PerformClick();
			Assert.Equal("Fa -> Fc", Items(_Form.lstFDs));
		}

		[Fact]
		public void TabsShowTheDependanciesInEachForm()
		{
			AddRelation("R", "Va,Vb,Vc", "Va->Vb,Vc", "Vb->Vc");
			string[] expected = {
				"Va -> Vb,Vc ; Vb -> Vc",
				"Va -> Vb,Vc ; Vb -> Vc",
				"Va -> Vb ; Vb -> Vc",
				"Va -> Va,Vb,Vc ; Vb -> Vb,Vc",
				"Va -> Vb ; Va -> Vc ; Vb -> Vc",
				"Va -> Va,Vb,Vc ; Va,Vb -> Va,Vb,Vc ; Va,Vb,Vc -> Va,Vb,Vc ; Va,Vc -> Va,Vb,Vc ; Vb -> Vb,Vc ; Vb,Vc -> Vb,Vc ; Vc -> Vc" };

			// Each tab index picks one form of the dependancies: 2 is the minimal cover, 3 maps
			// each determinant to its closure, 4 has one attribute per right side, and 5 is the
			// closure over every non-empty subset. Only tab 0 keeps cmdAddFD enabled.
			for (int tab = 5; tab >= 0; tab--)
			{
				_Form.tabFDView.SelectedIndex = tab;
				Assert.Equal(expected[tab], Items(_Form.lstFDs));
				Assert.Equal(tab == 0, _Form.cmdAddFD.Enabled);
			}
		}

		[Fact]
		public void SelectedRelationShowsItsKeysClassesAndNormalForms()
		{
			AddRelation("R", "Na,Nb,Nc,Nd", "Na->Nb", "Nb->Nc");
			AddRelation("E", "Ea,Eb", "Ea->Eb", "Eb->Ea");

			Assert.Equal(System.Drawing.Color.LightGreen, _Form.cmdIsInBCNF.BackColor);
			Assert.Contains("{Ea}", _Form.lblEquivalenceClasses.Text);
			Assert.Contains("{Eb}", _Form.lblEquivalenceClasses.Text);

			Select("R {Na,Nb,Nc,Nd}");

			// With Na->Nb and Nb->Nc, nothing determines Nd, and Na gives Nb and Nc, so {Na,Nd} is
			// the key. Nb then depends on Na, which is only part of the key, so 2NF, 3NF and BCNF
			// all fail.
			Assert.Equal("Candidate Keys: {Na,Nd}", _Form.lblCandidateKeys.Text);
			Assert.Equal("Equivalence Classes: ", _Form.lblEquivalenceClasses.Text);
			Assert.Equal(System.Drawing.Color.Red, _Form.cmdIsIn2NF.BackColor);
			Assert.Equal(System.Drawing.Color.Red, _Form.cmdIsIn3NF.BackColor);
			Assert.Equal(System.Drawing.Color.Red, _Form.cmdIsInBCNF.BackColor);
		}

		[Fact]
		public void SimpleSynthesisAddsTheNormalizedRelation()
		{
			AddRelation("R", "Ya,Yb,Yc,Yd", "Ya->Yb", "Yb->Yc");
			_Form.mnuNormalizeSimpleSynthesis.PerformClick();

			Assert.Equal("Normalized R", _Form.txtName.Text);
			Assert.Equal(3, Node("Normalized R").Nodes.Count);
			// The cover Ya->Yb, Yb->Yc gives two relations, and the key {Ya,Yd} gives a third,
			// named Key.
			Assert.Same(Node("Normalized R"), Node("Key {Ya,Yd}").Parent);
		}

		[Fact]
		public void ConsistentSynthesisAddsTheNormalizedRelation()
		{
			AddRelation("R", "Za,Zb,Zc,Zd", "Za->Zb", "Zb->Za", "Za->Zc", "Zb->Zd");
			_Form.mnuNormalizetionConsistentSynthesis.PerformClick();

			Assert.Single(Node("Normalized R").Nodes);
			// Za and Zb determine each other, and together they determine the rest, so consistent
			// synthesis yields a single relation over all four attributes.
			Assert.EndsWith(" {Za,Zb,Zc,Zd}", Node("Normalized R").Nodes[0].Text);
		}

		[Fact]
		public void SaveNewLoadAndEnd()
		{
			string file = Path.Combine(_Folder, "saved.xml");
			// The menu controller is read from the private _MenuController field so that the test
			// can save and load a file of its own choosing.
			MenuController menu = (MenuController) typeof(frmNormalizationGUI)
				.GetField("_MenuController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Form);
			Add(_Form.cmdNewCompositeRelation, "K");
			AddRelation("R", "La,Lb", "La->Lb");

			menu.SaveApplicationState(file);
			_Form.mnuFileNew.PerformClick();
			Assert.Empty(_Form.trvRelations.Nodes);

			menu.LoadApplicationState(file);
			Assert.Equal("La -> Lb", Items(_Form.lstFDs));
			Assert.NotNull(Node("K"));

			_Form.mnuFileEnd.PerformClick();
			Assert.True(_Form.IsDisposed);
			// Ending the program writes ApplicationState.xml into the current directory, which is
			// the test's work folder.
			Assert.True(File.Exists(Environment.CurrentDirectory + "\\ApplicationState.xml"));
		}

		[Fact]
		public void RemoveTopLevelAndNestedRelations()
		{
			Add(_Form.cmdNewCompositeRelation, "K");
			Add(_Form.cmdAppendSimpleRelation, "KS");
			Add(_Form.cmdNewSimpleRelation, "S");

			Select("KS {}");
			_Form.cmdRemoveRelation.PerformClick();
			Select("S {}");
			_Form.cmdRemoveRelation.PerformClick();

			Assert.Single(_Form.trvRelations.Nodes);
			Assert.Empty(Node("K").Nodes);
			// Checks the model as well as the tree, so the composite itself must have lost its
			// child.
			Assert.Empty((CompositeRelation) ((DataTreeNode) Node("K")).Data);
		}

		[Fact]
		public void AboutShowsAndCloses()
		{
			_Form.mnuHelpAbout.PerformClick();
			AboutView about = null;
			// The click returns while the About window is still open, so the window is looked up
			// among the open forms.
			foreach (Form f in Application.OpenForms)
			{
				if (f is AboutView) about = (AboutView) f;
			}

			Assert.True(about.Visible);
			about.cmdClose.PerformClick();
			Assert.True(about.IsDisposed);
		}

		[Fact]
		public void SelectingAnAttributeNodeSelectsItsRelation()
		{
			AddRelation("R", "Ta,Tb");
			Add(_Form.cmdNewSimpleRelation, "S");

			Select("Tb");

			// Selecting an attribute node shows its relation's name and moves the selection to the
			// relation's node.
			Assert.Equal("R", _Form.txtName.Text);
			Assert.Equal("R {Ta,Tb}", _Form.trvRelations.SelectedNode.Text);
		}
	}
}
