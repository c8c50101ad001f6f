/*
 * Modal dialog for building or changing one functional dependancy. It lays out determinant and
 * determinated lists beside a list of available attributes, and its two static factory methods
 * pair it with an EditFunctionalDependancyControler, which gets the FD, the view and the
 * attributes. Each factory shows the dialog modally, disposes it, then reads the controller's
 * Status. It returns the controller's FD on OK and throws otherwise, so callers must catch the
 * exception to detect a cancel.
 */
namespace GUI
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Normalization;

    /// <summary>
    /// Dialog for editing a functional dependancy.
    /// </summary>
    public class 
        EditFunctionalDependancyView : 
        System.Windows.Forms.Form
    {
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.GroupBox grpFD;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label lblDeterminant;
        internal System.Windows.Forms.ListBox lstDeterminated;
        internal System.Windows.Forms.ListBox lstDeterminant;
        internal System.Windows.Forms.GroupBox grpAttributes;
        internal System.Windows.Forms.ListBox lstAttributes;
        internal System.Windows.Forms.GroupBox grpOKCancel;
        internal System.Windows.Forms.Button cmdOK;
        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.Label lblDeterminated;
        /// <summary>
        /// Designer container that InitializeComponent never assigns, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the EditFunctionalDependancyView class.
        /// </summary>
        public EditFunctionalDependancyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditFunctionalDependancyView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpOKCancel = new System.Windows.Forms.GroupBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.grpAttributes = new System.Windows.Forms.GroupBox();
            this.lstAttributes = new System.Windows.Forms.ListBox();
            this.grpFD = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblDeterminated = new System.Windows.Forms.Label();
            this.lblDeterminant = new System.Windows.Forms.Label();
            this.lstDeterminated = new System.Windows.Forms.ListBox();
            this.lstDeterminant = new System.Windows.Forms.ListBox();
            this.panel1.SuspendLayout();
            this.grpOKCancel.SuspendLayout();
            this.grpAttributes.SuspendLayout();
            this.grpFD.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpOKCancel);
            this.panel1.Controls.Add(this.grpAttributes);
            this.panel1.Controls.Add(this.grpFD);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(479, 520);
            this.panel1.TabIndex = 0;
            // 
            // grpOKCancel
            // 
            this.grpOKCancel.Controls.Add(this.cmdCancel);
            this.grpOKCancel.Controls.Add(this.cmdOK);
            this.grpOKCancel.Location = new System.Drawing.Point(11, 458);
            this.grpOKCancel.Name = "grpOKCancel";
            this.grpOKCancel.Size = new System.Drawing.Size(459, 54);
            this.grpOKCancel.TabIndex = 2;
            this.grpOKCancel.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(232, 18);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(221, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(11, 18);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(221, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            // 
            // grpAttributes
            // 
            this.grpAttributes.Controls.Add(this.lstAttributes);
            this.grpAttributes.Location = new System.Drawing.Point(11, 265);
            this.grpAttributes.Name = "grpAttributes";
            this.grpAttributes.Size = new System.Drawing.Size(459, 193);
            this.grpAttributes.TabIndex = 1;
            this.grpAttributes.TabStop = false;
            this.grpAttributes.Text = "Available Attributes";
            // 
            // lstAttributes
            // 
            this.lstAttributes.Location = new System.Drawing.Point(17, 24);
            this.lstAttributes.Name = "lstAttributes";
            this.lstAttributes.Size = new System.Drawing.Size(425, 134);
            this.lstAttributes.Sorted = true;
            this.lstAttributes.TabIndex = 0;
            // 
            // grpFD
            // 
            this.grpFD.Controls.Add(this.pictureBox1);
            this.grpFD.Controls.Add(this.lblDeterminated);
            this.grpFD.Controls.Add(this.lblDeterminant);
            this.grpFD.Controls.Add(this.lstDeterminated);
            this.grpFD.Controls.Add(this.lstDeterminant);
            this.grpFD.Location = new System.Drawing.Point(11, 12);
            this.grpFD.Name = "grpFD";
            this.grpFD.Size = new System.Drawing.Size(459, 247);
            this.grpFD.TabIndex = 0;
            this.grpFD.TabStop = false;
            this.grpFD.Text = "Functional Dependancy";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(172, 55);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(121, 168);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // lblDeterminated
            // 
            this.lblDeterminated.Location = new System.Drawing.Point(293, 30);
            this.lblDeterminated.Name = "lblDeterminated";
            this.lblDeterminated.Size = new System.Drawing.Size(149, 19);
            this.lblDeterminated.TabIndex = 8;
            this.lblDeterminated.Text = "Determinated";
            this.lblDeterminated.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDeterminant
            // 
            this.lblDeterminant.Location = new System.Drawing.Point(17, 30);
            this.lblDeterminant.Name = "lblDeterminant";
            this.lblDeterminant.Size = new System.Drawing.Size(149, 19);
            this.lblDeterminant.TabIndex = 7;
            this.lblDeterminant.Text = "Determinant";
            this.lblDeterminant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstDeterminated
            // 
            this.lstDeterminated.Location = new System.Drawing.Point(293, 55);
            this.lstDeterminated.Name = "lstDeterminated";
            this.lstDeterminated.Size = new System.Drawing.Size(149, 147);
            this.lstDeterminated.Sorted = true;
            this.lstDeterminated.TabIndex = 6;
            // 
            // lstDeterminant
            // 
            this.lstDeterminant.Location = new System.Drawing.Point(17, 55);
            this.lstDeterminant.Name = "lstDeterminant";
            this.lstDeterminant.Size = new System.Drawing.Size(149, 147);
            this.lstDeterminant.Sorted = true;
            this.lstDeterminant.TabIndex = 5;
            // 
            // EditFunctionalDependancyView
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(479, 520);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditFunctionalDependancyView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Functional Dependancy";
            this.panel1.ResumeLayout(false);
            this.grpOKCancel.ResumeLayout(false);
            this.grpAttributes.ResumeLayout(false);
            this.grpFD.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Opens the dialog on an existing FD. Owner becomes the parent the dialog centres on,
        /// because StartPosition is CenterParent.
        /// </summary>
        public static FunctionalDependancy EditFunctionalDependancy( FunctionalDependancy FD, Form Owner, Tuppel Attributes) {
            EditFunctionalDependancyView view = new EditFunctionalDependancyView();
            EditFunctionalDependancyControler controler =
                new EditFunctionalDependancyControler(FD, view, Attributes );

            // ShowDialog blocks until the form closes. Cancel closes it through its DialogResult,
            // but cmdOK sets none, so clicking OK does not close the form by itself.
            view.ShowDialog(Owner);
            // Status and FD are read from the controller, not the form, after the form is
            // disposed.
            view.Dispose();

            if(controler.Status == EditFunctionalDependancyControler.EditorStatus.OK) {
                return controler.FD;
            } else {
                // Every status other than OK, including closing the window from its title bar,
                // ends here, and callers treat the exception as a cancel.
                throw new Exception("Action canceled");
            }
        }

        public static FunctionalDependancy NewFunctionalDependancy( Form Owner, Tuppel Attributes) {
            EditFunctionalDependancyView view = new EditFunctionalDependancyView();
            EditFunctionalDependancyControler controler =
                new EditFunctionalDependancyControler(new Tuppel(), new Tuppel(),view, Attributes );

            view.ShowDialog(Owner);
            view.Dispose();

            if(controler.Status == EditFunctionalDependancyControler.EditorStatus.OK) {
                return controler.FD;
            } else {
                throw new Exception("Action canceled");
            }            
        }
        #endregion
    
    }
}
