/*
 * Main window for editing relations: it lays out the controls, then builds three controllers that
 * each get the same RelationModel and this form. After they are built it clears the model's
 * selection and loads application state from an XML file. On dispose it saves that state again.
 * Main starts the application by running one instance of this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GUI
{
	public class frmNormalizationGUI : System.Windows.Forms.Form
	{
        /// <summary>
        /// The three controllers share _Model and this form; the constructor creates them only
        /// after InitializeComponent, so every control below already exists when they get the form.
        /// </summary>
        private TreeViewControler _TreeViewController;
        private EditorControler _EditorController;
        private MenuController _MenuController;
        /// <summary>
        /// The controls are internal rather than private, so other classes in the same assembly,
        /// such as the controllers handed this form, can reach them.
        /// </summary>
        internal System.Windows.Forms.Label lblNewNameLabel;
        internal System.Windows.Forms.TextBox txtNewName;
        internal System.Windows.Forms.Button cmdNewCompositeRelation;
        internal System.Windows.Forms.Button cmdNewSimpleRelation;
        internal System.Windows.Forms.Button cmdRemoveFD;
        internal System.Windows.Forms.Button cmdEditFD;
        internal System.Windows.Forms.Button cmdAddFD;
        internal System.Windows.Forms.ListBox lstFDs;
        internal System.Windows.Forms.Button cmdRemoveAttribute;
        internal System.Windows.Forms.Button cmdEditAttribute;
        internal System.Windows.Forms.Button cmdAddAttribute;
        internal System.Windows.Forms.ListBox lstAttributes;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.Label lblNameLabel;
        internal System.Windows.Forms.Button cmdIsInBCNF;
        internal System.Windows.Forms.Button cmdIsIn3NF;
        internal System.Windows.Forms.Button cmdIsIn2NF;
        internal System.Windows.Forms.Button cmdAppendCompositeRelation;
        internal System.Windows.Forms.Button cmdAppendSimpleRelation;
        internal System.Windows.Forms.TextBox txtDescription;
        internal System.Windows.Forms.Label lblDescriptionLabel;
        /// <summary>
        /// Built at field initialization, so the model exists before the constructor body passes it
        /// to the controllers.
        /// </summary>
        private RelationModel _Model = new RelationModel();
        internal System.Windows.Forms.GroupBox grpNewRelation;
        internal System.Windows.Forms.GroupBox grpEditRelation;
        internal System.Windows.Forms.MainMenu mainMenu1;
        internal System.Windows.Forms.MenuItem mnuFile;
        internal System.Windows.Forms.Label lblCandidateKeys;
        internal System.Windows.Forms.MenuItem mnuNormalizeSimpleSynthesis;
        internal System.Windows.Forms.MenuItem mnuNormalize;
        internal System.Windows.Forms.Label lblEquivalenceClasses;
        internal System.Windows.Forms.MenuItem mnuNormalizetionConsistentSynthesis;
        internal System.Windows.Forms.OpenFileDialog dlgOpenFile;
        internal System.Windows.Forms.SaveFileDialog dlgSaveFile;
        internal System.Windows.Forms.MenuItem mnuFileNew;
        private System.Windows.Forms.MenuItem mnuFileLine1;
        internal System.Windows.Forms.MenuItem mnuFileLoad;
        internal System.Windows.Forms.MenuItem mnuFileSave;
        private System.Windows.Forms.MenuItem mnuFileLine2;
        internal System.Windows.Forms.MenuItem mnuFileEnd;
        internal System.Windows.Forms.TabControl tabFDView;
        private System.Windows.Forms.TabPage Edit;
        private System.Windows.Forms.TabPage Compressed;
        private System.Windows.Forms.TabPage MinCover;
        private System.Windows.Forms.TabPage Closure;
        private System.Windows.Forms.TabPage Expanded;
        private System.Windows.Forms.ImageList imgTreeIcons;
        private System.Windows.Forms.TabPage Complete;
        private System.Windows.Forms.GroupBox grpRelations;
        internal System.Windows.Forms.Button cmdRemoveRelation;
        internal System.Windows.Forms.TreeView trvRelations;
        internal System.Windows.Forms.MenuItem mnuHelp;
        internal System.Windows.Forms.MenuItem mnuHelpAbout;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Built from the current working directory when the form is constructed, so the file
        /// location follows where the process was started rather than where the executable lives.
        /// </summary>
        private string _ApplicationStatePath = 
            Environment.CurrentDirectory  + "\\ApplicationState.xml";

		public frmNormalizationGUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            _EditorController = new EditorControler(_Model,this);
            _TreeViewController = new TreeViewControler(_Model,this);
            _MenuController = new MenuController(_Model,this);

            // Runs after all three controllers are built, so the empty starting selection is set
            // on the model they all share.
            _Model.ChangeSelection(null);
            // Loading comes last, after the controllers and the initial selection are in place.
            _MenuController.LoadApplicationState(_ApplicationStatePath);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Saving runs before the disposing check, so it happens whether Dispose is reached
            // from explicit disposal or from finalization.
            _MenuController.SaveApplicationState(_ApplicationStatePath);
            if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmNormalizationGUI));
            this.imgTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.grpNewRelation = new System.Windows.Forms.GroupBox();
            this.cmdAppendCompositeRelation = new System.Windows.Forms.Button();
            this.cmdAppendSimpleRelation = new System.Windows.Forms.Button();
            this.cmdNewCompositeRelation = new System.Windows.Forms.Button();
            this.cmdNewSimpleRelation = new System.Windows.Forms.Button();
            this.txtNewName = new System.Windows.Forms.TextBox();
            this.lblNewNameLabel = new System.Windows.Forms.Label();
            this.grpEditRelation = new System.Windows.Forms.GroupBox();
            this.tabFDView = new System.Windows.Forms.TabControl();
            this.Edit = new System.Windows.Forms.TabPage();
            this.Compressed = new System.Windows.Forms.TabPage();
            this.MinCover = new System.Windows.Forms.TabPage();
            this.Closure = new System.Windows.Forms.TabPage();
            this.Expanded = new System.Windows.Forms.TabPage();
            this.Complete = new System.Windows.Forms.TabPage();
            this.lblEquivalenceClasses = new System.Windows.Forms.Label();
            this.lblCandidateKeys = new System.Windows.Forms.Label();
            this.cmdRemoveFD = new System.Windows.Forms.Button();
            this.cmdEditFD = new System.Windows.Forms.Button();
            this.cmdAddFD = new System.Windows.Forms.Button();
            this.lstFDs = new System.Windows.Forms.ListBox();
            this.cmdRemoveAttribute = new System.Windows.Forms.Button();
            this.cmdEditAttribute = new System.Windows.Forms.Button();
            this.cmdAddAttribute = new System.Windows.Forms.Button();
            this.lstAttributes = new System.Windows.Forms.ListBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescriptionLabel = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblNameLabel = new System.Windows.Forms.Label();
            this.cmdIsInBCNF = new System.Windows.Forms.Button();
            this.cmdIsIn3NF = new System.Windows.Forms.Button();
            this.cmdIsIn2NF = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileNew = new System.Windows.Forms.MenuItem();
            this.mnuFileLine1 = new System.Windows.Forms.MenuItem();
            this.mnuFileLoad = new System.Windows.Forms.MenuItem();
            this.mnuFileSave = new System.Windows.Forms.MenuItem();
            this.mnuFileLine2 = new System.Windows.Forms.MenuItem();
            this.mnuFileEnd = new System.Windows.Forms.MenuItem();
            this.mnuNormalize = new System.Windows.Forms.MenuItem();
            this.mnuNormalizeSimpleSynthesis = new System.Windows.Forms.MenuItem();
            this.mnuNormalizetionConsistentSynthesis = new System.Windows.Forms.MenuItem();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.grpRelations = new System.Windows.Forms.GroupBox();
            this.cmdRemoveRelation = new System.Windows.Forms.Button();
            this.trvRelations = new System.Windows.Forms.TreeView();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
            this.grpNewRelation.SuspendLayout();
            this.grpEditRelation.SuspendLayout();
            this.tabFDView.SuspendLayout();
            this.grpRelations.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgTreeIcons
            // 
            this.imgTreeIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imgTreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTreeIcons.ImageStream")));
            this.imgTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // grpNewRelation
            // 
            this.grpNewRelation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grpNewRelation.BackColor = System.Drawing.SystemColors.Control;
            this.grpNewRelation.Controls.Add(this.cmdAppendCompositeRelation);
            this.grpNewRelation.Controls.Add(this.cmdAppendSimpleRelation);
            this.grpNewRelation.Controls.Add(this.cmdNewCompositeRelation);
            this.grpNewRelation.Controls.Add(this.cmdNewSimpleRelation);
            this.grpNewRelation.Controls.Add(this.txtNewName);
            this.grpNewRelation.Controls.Add(this.lblNewNameLabel);
            this.grpNewRelation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpNewRelation.Location = new System.Drawing.Point(367, 8);
            this.grpNewRelation.Name = "grpNewRelation";
            this.grpNewRelation.Size = new System.Drawing.Size(688, 166);
            this.grpNewRelation.TabIndex = 1;
            this.grpNewRelation.TabStop = false;
            this.grpNewRelation.Text = "Create New Relation";
            // 
            // cmdAppendCompositeRelation
            // 
            this.cmdAppendCompositeRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAppendCompositeRelation.Enabled = false;
            this.cmdAppendCompositeRelation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAppendCompositeRelation.Location = new System.Drawing.Point(520, 112);
            this.cmdAppendCompositeRelation.Name = "cmdAppendCompositeRelation";
            this.cmdAppendCompositeRelation.Size = new System.Drawing.Size(152, 35);
            this.cmdAppendCompositeRelation.TabIndex = 5;
            this.cmdAppendCompositeRelation.Text = "Append Composite";
            // 
            // cmdAppendSimpleRelation
            // 
            this.cmdAppendSimpleRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAppendSimpleRelation.Enabled = false;
            this.cmdAppendSimpleRelation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAppendSimpleRelation.Location = new System.Drawing.Point(360, 112);
            this.cmdAppendSimpleRelation.Name = "cmdAppendSimpleRelation";
            this.cmdAppendSimpleRelation.Size = new System.Drawing.Size(160, 35);
            this.cmdAppendSimpleRelation.TabIndex = 4;
            this.cmdAppendSimpleRelation.Text = "Append Simple";
            // 
            // cmdNewCompositeRelation
            // 
            this.cmdNewCompositeRelation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdNewCompositeRelation.Location = new System.Drawing.Point(176, 112);
            this.cmdNewCompositeRelation.Name = "cmdNewCompositeRelation";
            this.cmdNewCompositeRelation.Size = new System.Drawing.Size(160, 35);
            this.cmdNewCompositeRelation.TabIndex = 3;
            this.cmdNewCompositeRelation.Text = "Add Composite";
            // 
            // cmdNewSimpleRelation
            // 
            this.cmdNewSimpleRelation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdNewSimpleRelation.Location = new System.Drawing.Point(16, 112);
            this.cmdNewSimpleRelation.Name = "cmdNewSimpleRelation";
            this.cmdNewSimpleRelation.Size = new System.Drawing.Size(160, 35);
            this.cmdNewSimpleRelation.TabIndex = 2;
            this.cmdNewSimpleRelation.Text = "Add Simple";
            // 
            // txtNewName
            // 
            this.txtNewName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewName.Location = new System.Drawing.Point(96, 47);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(576, 20);
            this.txtNewName.TabIndex = 1;
            this.txtNewName.Text = "";
            // 
            // lblNewNameLabel
            // 
            this.lblNewNameLabel.Location = new System.Drawing.Point(16, 47);
            this.lblNewNameLabel.Name = "lblNewNameLabel";
            this.lblNewNameLabel.Size = new System.Drawing.Size(72, 25);
            this.lblNewNameLabel.TabIndex = 0;
            this.lblNewNameLabel.Text = "Name:";
            // 
            // grpEditRelation
            // 
            this.grpEditRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grpEditRelation.BackColor = System.Drawing.SystemColors.Control;
            this.grpEditRelation.Controls.Add(this.tabFDView);
            this.grpEditRelation.Controls.Add(this.lblEquivalenceClasses);
            this.grpEditRelation.Controls.Add(this.lblCandidateKeys);
            this.grpEditRelation.Controls.Add(this.cmdRemoveFD);
            this.grpEditRelation.Controls.Add(this.cmdEditFD);
            this.grpEditRelation.Controls.Add(this.cmdAddFD);
            this.grpEditRelation.Controls.Add(this.lstFDs);
            this.grpEditRelation.Controls.Add(this.cmdRemoveAttribute);
            this.grpEditRelation.Controls.Add(this.cmdEditAttribute);
            this.grpEditRelation.Controls.Add(this.cmdAddAttribute);
            this.grpEditRelation.Controls.Add(this.lstAttributes);
            this.grpEditRelation.Controls.Add(this.txtDescription);
            this.grpEditRelation.Controls.Add(this.lblDescriptionLabel);
            this.grpEditRelation.Controls.Add(this.txtName);
            this.grpEditRelation.Controls.Add(this.lblNameLabel);
            this.grpEditRelation.Controls.Add(this.cmdIsInBCNF);
            this.grpEditRelation.Controls.Add(this.cmdIsIn3NF);
            this.grpEditRelation.Controls.Add(this.cmdIsIn2NF);
            this.grpEditRelation.Location = new System.Drawing.Point(367, 216);
            this.grpEditRelation.Name = "grpEditRelation";
            this.grpEditRelation.Size = new System.Drawing.Size(688, 608);
            this.grpEditRelation.TabIndex = 7;
            this.grpEditRelation.TabStop = false;
            this.grpEditRelation.Text = "Edit current Relation";
            // 
            // tabFDView
            // 
            this.tabFDView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tabFDView.Controls.Add(this.Edit);
            this.tabFDView.Controls.Add(this.Compressed);
            this.tabFDView.Controls.Add(this.MinCover);
            this.tabFDView.Controls.Add(this.Closure);
            this.tabFDView.Controls.Add(this.Expanded);
            this.tabFDView.Controls.Add(this.Complete);
            this.tabFDView.Location = new System.Drawing.Point(336, 243);
            this.tabFDView.Name = "tabFDView";
            this.tabFDView.SelectedIndex = 0;
            this.tabFDView.Size = new System.Drawing.Size(336, 20);
            this.tabFDView.TabIndex = 17;
            // 
            // Edit
            // 
            this.Edit.Location = new System.Drawing.Point(4, 22);
            this.Edit.Name = "Edit";
            this.Edit.Size = new System.Drawing.Size(328, 0);
            this.Edit.TabIndex = 0;
            this.Edit.Text = "Edit";
            // 
            // Compressed
            // 
            this.Compressed.Location = new System.Drawing.Point(4, 22);
            this.Compressed.Name = "Compressed";
            this.Compressed.Size = new System.Drawing.Size(328, -6);
            this.Compressed.TabIndex = 1;
            this.Compressed.Text = "Compressed";
            // 
            // MinCover
            // 
            this.MinCover.Location = new System.Drawing.Point(4, 22);
            this.MinCover.Name = "MinCover";
            this.MinCover.Size = new System.Drawing.Size(328, -6);
            this.MinCover.TabIndex = 2;
            this.MinCover.Text = "MinCover";
            // 
            // Closure
            // 
            this.Closure.Location = new System.Drawing.Point(4, 22);
            this.Closure.Name = "Closure";
            this.Closure.Size = new System.Drawing.Size(328, -6);
            this.Closure.TabIndex = 3;
            this.Closure.Text = "Closure";
            // 
            // Expanded
            // 
            this.Expanded.Location = new System.Drawing.Point(4, 22);
            this.Expanded.Name = "Expanded";
            this.Expanded.Size = new System.Drawing.Size(328, -6);
            this.Expanded.TabIndex = 4;
            this.Expanded.Text = "Expanded";
            // 
            // Complete
            // 
            this.Complete.Location = new System.Drawing.Point(4, 22);
            this.Complete.Name = "Complete";
            this.Complete.Size = new System.Drawing.Size(328, -6);
            this.Complete.TabIndex = 5;
            this.Complete.Text = "Complete";
            // 
            // lblEquivalenceClasses
            // 
            this.lblEquivalenceClasses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEquivalenceClasses.Location = new System.Drawing.Point(26, 492);
            this.lblEquivalenceClasses.Name = "lblEquivalenceClasses";
            this.lblEquivalenceClasses.Size = new System.Drawing.Size(641, 43);
            this.lblEquivalenceClasses.TabIndex = 16;
            this.lblEquivalenceClasses.Text = "Equvalence Classes";
            // 
            // lblCandidateKeys
            // 
            this.lblCandidateKeys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCandidateKeys.Location = new System.Drawing.Point(26, 540);
            this.lblCandidateKeys.Name = "lblCandidateKeys";
            this.lblCandidateKeys.Size = new System.Drawing.Size(641, 21);
            this.lblCandidateKeys.TabIndex = 15;
            this.lblCandidateKeys.Text = "CandidateKeys:";
            // 
            // cmdRemoveFD
            // 
            this.cmdRemoveFD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemoveFD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRemoveFD.Location = new System.Drawing.Point(576, 564);
            this.cmdRemoveFD.Name = "cmdRemoveFD";
            this.cmdRemoveFD.Size = new System.Drawing.Size(96, 32);
            this.cmdRemoveFD.TabIndex = 14;
            this.cmdRemoveFD.Text = "Remove";
            // 
            // cmdEditFD
            // 
            this.cmdEditFD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEditFD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditFD.Location = new System.Drawing.Point(472, 564);
            this.cmdEditFD.Name = "cmdEditFD";
            this.cmdEditFD.Size = new System.Drawing.Size(96, 32);
            this.cmdEditFD.TabIndex = 13;
            this.cmdEditFD.Text = "Edit";
            // 
            // cmdAddFD
            // 
            this.cmdAddFD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddFD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddFD.Location = new System.Drawing.Point(368, 564);
            this.cmdAddFD.Name = "cmdAddFD";
            this.cmdAddFD.Size = new System.Drawing.Size(96, 32);
            this.cmdAddFD.TabIndex = 12;
            this.cmdAddFD.Text = "Add";
            // 
            // lstFDs
            // 
            this.lstFDs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.lstFDs.HorizontalScrollbar = true;
            this.lstFDs.Location = new System.Drawing.Point(336, 264);
            this.lstFDs.Name = "lstFDs";
            this.lstFDs.Size = new System.Drawing.Size(336, 199);
            this.lstFDs.TabIndex = 11;
            // 
            // cmdRemoveAttribute
            // 
            this.cmdRemoveAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRemoveAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRemoveAttribute.Location = new System.Drawing.Point(232, 564);
            this.cmdRemoveAttribute.Name = "cmdRemoveAttribute";
            this.cmdRemoveAttribute.Size = new System.Drawing.Size(96, 32);
            this.cmdRemoveAttribute.TabIndex = 10;
            this.cmdRemoveAttribute.Text = "Remove";
            // 
            // cmdEditAttribute
            // 
            this.cmdEditAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdEditAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEditAttribute.Location = new System.Drawing.Point(128, 564);
            this.cmdEditAttribute.Name = "cmdEditAttribute";
            this.cmdEditAttribute.Size = new System.Drawing.Size(96, 32);
            this.cmdEditAttribute.TabIndex = 9;
            this.cmdEditAttribute.Text = "Edit";
            // 
            // cmdAddAttribute
            // 
            this.cmdAddAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAddAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddAttribute.Location = new System.Drawing.Point(24, 564);
            this.cmdAddAttribute.Name = "cmdAddAttribute";
            this.cmdAddAttribute.Size = new System.Drawing.Size(96, 32);
            this.cmdAddAttribute.TabIndex = 8;
            this.cmdAddAttribute.Text = "Add";
            // 
            // lstAttributes
            // 
            this.lstAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left));
            this.lstAttributes.HorizontalScrollbar = true;
            this.lstAttributes.Location = new System.Drawing.Point(24, 264);
            this.lstAttributes.Name = "lstAttributes";
            this.lstAttributes.Size = new System.Drawing.Size(296, 199);
            this.lstAttributes.TabIndex = 7;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(227, 166);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(437, 57);
            this.txtDescription.TabIndex = 6;
            this.txtDescription.Text = "";
            // 
            // lblDescriptionLabel
            // 
            this.lblDescriptionLabel.Location = new System.Drawing.Point(35, 166);
            this.lblDescriptionLabel.Name = "lblDescriptionLabel";
            this.lblDescriptionLabel.Size = new System.Drawing.Size(87, 25);
            this.lblDescriptionLabel.TabIndex = 5;
            this.lblDescriptionLabel.Text = "Description:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(227, 119);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(437, 20);
            this.txtName.TabIndex = 4;
            this.txtName.Text = "";
            // 
            // lblNameLabel
            // 
            this.lblNameLabel.Location = new System.Drawing.Point(35, 119);
            this.lblNameLabel.Name = "lblNameLabel";
            this.lblNameLabel.Size = new System.Drawing.Size(72, 23);
            this.lblNameLabel.TabIndex = 3;
            this.lblNameLabel.Text = "Name:";
            // 
            // cmdIsInBCNF
            // 
            this.cmdIsInBCNF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdIsInBCNF.BackColor = System.Drawing.Color.Lime;
            this.cmdIsInBCNF.Enabled = false;
            this.cmdIsInBCNF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdIsInBCNF.Location = new System.Drawing.Point(473, 59);
            this.cmdIsInBCNF.Name = "cmdIsInBCNF";
            this.cmdIsInBCNF.Size = new System.Drawing.Size(191, 36);
            this.cmdIsInBCNF.TabIndex = 2;
            this.cmdIsInBCNF.Text = "Is In BCNF";
            // 
            // cmdIsIn3NF
            // 
            this.cmdIsIn3NF.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdIsIn3NF.BackColor = System.Drawing.Color.Lime;
            this.cmdIsIn3NF.Enabled = false;
            this.cmdIsIn3NF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdIsIn3NF.Location = new System.Drawing.Point(255, 59);
            this.cmdIsIn3NF.Name = "cmdIsIn3NF";
            this.cmdIsIn3NF.Size = new System.Drawing.Size(192, 36);
            this.cmdIsIn3NF.TabIndex = 1;
            this.cmdIsIn3NF.Text = "Is In 3. NF";
            // 
            // cmdIsIn2NF
            // 
            this.cmdIsIn2NF.BackColor = System.Drawing.Color.Lime;
            this.cmdIsIn2NF.Enabled = false;
            this.cmdIsIn2NF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdIsIn2NF.Location = new System.Drawing.Point(35, 59);
            this.cmdIsIn2NF.Name = "cmdIsIn2NF";
            this.cmdIsIn2NF.Size = new System.Drawing.Size(192, 36);
            this.cmdIsIn2NF.TabIndex = 0;
            this.cmdIsIn2NF.Text = "Is In 2. NF";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnuFile,
                                                                                      this.mnuNormalize,
                                                                                      this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuFileNew,
                                                                                    this.mnuFileLine1,
                                                                                    this.mnuFileLoad,
                                                                                    this.mnuFileSave,
                                                                                    this.mnuFileLine2,
                                                                                    this.mnuFileEnd});
            this.mnuFile.Text = "File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Index = 0;
            this.mnuFileNew.Text = "New";
            // 
            // mnuFileLine1
            // 
            this.mnuFileLine1.Index = 1;
            this.mnuFileLine1.Text = "-";
            // 
            // mnuFileLoad
            // 
            this.mnuFileLoad.Index = 2;
            this.mnuFileLoad.Text = "Load";
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Index = 3;
            this.mnuFileSave.Text = "Save";
            // 
            // mnuFileLine2
            // 
            this.mnuFileLine2.Index = 4;
            this.mnuFileLine2.Text = "-";
            // 
            // mnuFileEnd
            // 
            this.mnuFileEnd.Index = 5;
            this.mnuFileEnd.Text = "End";
            // 
            // mnuNormalize
            // 
            this.mnuNormalize.Index = 1;
            this.mnuNormalize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.mnuNormalizeSimpleSynthesis,
                                                                                         this.mnuNormalizetionConsistentSynthesis});
            this.mnuNormalize.Text = "Normalize";
            // 
            // mnuNormalizeSimpleSynthesis
            // 
            this.mnuNormalizeSimpleSynthesis.Index = 0;
            this.mnuNormalizeSimpleSynthesis.Text = "Simple Synthesis";
            // 
            // mnuNormalizetionConsistentSynthesis
            // 
            this.mnuNormalizetionConsistentSynthesis.Index = 1;
            this.mnuNormalizetionConsistentSynthesis.Text = "Consistent Synthesis";
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.DefaultExt = "xml";
            this.dlgOpenFile.Filter = "Xml files|*.xml";
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.DefaultExt = "xml";
            this.dlgSaveFile.Filter = "Xml files|*.xml";
            // 
            // grpRelations
            // 
            this.grpRelations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left)));
            this.grpRelations.BackColor = System.Drawing.SystemColors.Control;
            this.grpRelations.Controls.Add(this.cmdRemoveRelation);
            this.grpRelations.Controls.Add(this.trvRelations);
            this.grpRelations.Location = new System.Drawing.Point(8, 8);
            this.grpRelations.Name = "grpRelations";
            this.grpRelations.Size = new System.Drawing.Size(352, 816);
            this.grpRelations.TabIndex = 8;
            this.grpRelations.TabStop = false;
            this.grpRelations.Text = "Relations";
            // 
            // cmdRemoveRelation
            // 
            this.cmdRemoveRelation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRemoveRelation.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRemoveRelation.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRemoveRelation.Location = new System.Drawing.Point(8, 784);
            this.cmdRemoveRelation.Name = "cmdRemoveRelation";
            this.cmdRemoveRelation.Size = new System.Drawing.Size(336, 24);
            this.cmdRemoveRelation.TabIndex = 10;
            this.cmdRemoveRelation.Text = "Remove Relation";
            // 
            // trvRelations
            // 
            this.trvRelations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left));
            this.trvRelations.BackColor = System.Drawing.Color.White;
            this.trvRelations.HideSelection = false;
            this.trvRelations.ImageList = this.imgTreeIcons;
            this.trvRelations.Location = new System.Drawing.Point(8, 24);
            this.trvRelations.Name = "trvRelations";
            this.trvRelations.Size = new System.Drawing.Size(336, 744);
            this.trvRelations.Sorted = true;
            this.trvRelations.TabIndex = 9;
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 2;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuHelpAbout});
            this.mnuHelp.Text = "Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Index = 0;
            this.mnuHelpAbout.Text = "About";
            // 
            // frmNormalizationGUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(1069, 831);
            this.Controls.Add(this.grpRelations);
            this.Controls.Add(this.grpEditRelation);
            this.Controls.Add(this.grpNewRelation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "frmNormalizationGUI";
            this.Text = "Normalization GUI";
            this.grpNewRelation.ResumeLayout(false);
            this.grpEditRelation.ResumeLayout(false);
            this.tabFDView.ResumeLayout(false);
            this.grpRelations.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run blocks until the form closes; the STAThread attribute gives Windows
			// Forms and its common dialogs the single-threaded apartment they require.
			Application.Run(new frmNormalizationGUI());
		}

	}
}
