using Normalization;
using System;
using System.Windows.Forms;
using Normalization.Persistance;
using System.Collections;
using System.IO;
namespace GUI
{
	/// <summary>
	/// Wires the main form's menu items to the model; all handlers are attached once, in the
	/// constructor.
	/// </summary>
	public class MenuController
	{
		RelationModel _Model;
		frmNormalizationGUI _View;

		public MenuController(RelationModel Model, frmNormalizationGUI View)
		{
			_Model = Model;
			_View = View;

			// Keeps the Normalize menu items in step with the current selection.
			_Model.SelectionChanged += new RelationModel.RelationModelHandler(SelectionChangedHandler);
			
			_View.mnuFileSave.Click += new System.EventHandler(SaveHandler);
			_View.mnuFileLoad.Click += new System.EventHandler(LoadHandler);

			//Synthesize the selected relation schema with the simple synthesis
			_View.mnuNormalizeSimpleSynthesis.Click +=new EventHandler(SimpleSynthesisHandler);
			//Synthesize the selected relation schema with the consistent synthesis
			_View.mnuNormalizetionConsistentSynthesis.Click +=new EventHandler(ConsistentSynthesisHandler);
			_View.mnuFileNew.Click +=new EventHandler(NewFileHandler);
			_View.mnuFileEnd.Click += new EventHandler(EndHandler);
			_View.mnuHelpAbout.Click +=new EventHandler(AboutHandler);		
		}
		
		#region Persistence
		/// <summary>
		/// Save the state of the application to a XML file
		/// </summary>
		/// <param name="FilePath">Path to XML persisted object model</param>
		public void SaveApplicationState(string FilePath)
		{
			RelationXMLBuilder Builder = new RelationXMLBuilder();
			RelationObjectDriver Driver = new RelationObjectDriver(Builder, _Model.Relations);
			Driver.Drive();
			// Builder.Product holds the XML only after Driver.Drive has run.
			string Data = Builder.Product.ToString();
			// File.OpenWrite does not truncate, so the old file is deleted first; otherwise a
			// shorter save would leave old bytes after the new XML.
			if(File.Exists(FilePath))
			{
				File.Delete(FilePath);
			}
			FileStream PathStream = File.OpenWrite(FilePath);
			StreamWriter Stream = new StreamWriter(PathStream);
			Stream.WriteLine(Data);
			Stream.Flush();
			Stream.Close();
			PathStream.Close();
		}

		/// <summary>
		/// Restore the state of the application from an XML file
		/// </summary>
		/// <param name="FilePath">Path to a persisted object model</param>
		public void LoadApplicationState(string FilePath)
		{
			// A missing file leaves the model as it is.
			if(!File.Exists(FilePath))
				return;
			FileStream PathStream = File.OpenRead(FilePath);
			StreamReader Stream = new StreamReader(PathStream);
			string Data = Stream.ReadToEnd();
			Stream.Close();
			PathStream.Close();
			RelationObjectBuilder Builder = new RelationObjectBuilder();
			RelationXmlDriver Driver = new RelationXmlDriver(Data,Builder);
			Driver.Drive();
			// Assigning Relations raises RelationRemoved for every current relation and
			// RelationAdded for each loaded one, then selects the last loaded relation.
			_Model.Relations = (ICollection)Builder.Product;
		}
		#endregion

		private void NormalizeRelation(Normalizer ExecuteNormalizer)
		{
			// AddRelation stores the result as a top-level relation and selects it, so the tree
			// shows and highlights the new relation.
			_Model.AddRelation(ExecuteNormalizer.Normalized);
		}


		#region Event Handlers
		private void SaveHandler(object Sender, System.EventArgs e)
		{
			// Nothing is written when the dialog is cancelled.
			if(_View.dlgSaveFile.ShowDialog(_View)==DialogResult.OK)
			{
				SaveApplicationState(_View.dlgSaveFile.FileName);
			}
		}
/// <summary>
/// Handles requests to load a persisted object model
/// </summary>
/// <param name="Sender">Object sending the LoadHandler request</param>
/// <param name="e">Event args</param>
		private void LoadHandler(object Sender, System.EventArgs e)
		{
			if(_View.dlgOpenFile.ShowDialog(_View)==DialogResult.OK)
			{
				LoadApplicationState(_View.dlgOpenFile.FileName);
			}
		}

		/// <summary>
		/// Synthesize the selected relation schema with the simple synthesis
		/// </summary>
		/// <param name="Sender">Object sending the request</param>
		/// <param name="e">Event args</param>
		private void SimpleSynthesisHandler(object Sender, EventArgs e)
		{
			// With nothing selected there is nothing to normalize.
			if (_Model.Selected == null)
				return;
			SimpleSynthesis ExecuteSimpleSynthesis = new SimpleSynthesis(_Model.Selected);
			//Start the normalizer and add the resulted relation to the model if successfull
			NormalizeRelation(ExecuteSimpleSynthesis);
		}

		/// <summary>
		/// Synthesize the selected relation schema with the consistent synthesis
		/// </summary>
		/// <param name="Sender">Object sending the request</param>
		/// <param name="e">Event args</param>
		private void ConsistentSynthesisHandler(object Sender, EventArgs e)
		{
			if (_Model.Selected == null)
				return;
			ConsistentSynthesis ExecuteConsistentSynthesis;
			try
			{
				// Any exception while constructing the synthesis counts as a cancel: a line is
				// written to the console and the model stays unchanged.
				ExecuteConsistentSynthesis = new ConsistentSynthesis(_Model.Selected);
			}
			catch
			{
				System.Console.Out.WriteLine("Calcel!");
				return;
			}
			//Start the normalizer and add the resulted relation to the model if successfull
			NormalizeRelation(ExecuteConsistentSynthesis);
		}
		/// <summary>
		/// Handles requests to create a new file
		/// </summary>
		/// <param name="Sender">Object sending the request</param>
		/// <param name="e">Event args</param>
		private void NewFileHandler(object Sender, System.EventArgs e)
		{
			//Seek pass previous relations
			_Model.Relations = new ArrayList();
		}

		private void EndHandler(object Sender, System.EventArgs e)
		{
			//End the process
			_View.Close();
		}
		private void AboutHandler( object sender, System.EventArgs e )
		{
			//Show an about windows
			AboutView View= new AboutView();
			View.Show();
		}
		private void SelectionChangedHandler(Relation SelectedRelation)
		{
			if (SelectedRelation != null) 
			{
				// Items that need a selected relation are enabled only while one is selected; the
				// synthesis handlers still check for null themselves.
				_View.mnuNormalize.Enabled = true;
				_View.mnuNormalizeSimpleSynthesis.Enabled = true;
			}
			else
			{
				_View.mnuNormalize.Enabled = false;
				_View.mnuNormalizeSimpleSynthesis.Enabled = false;
			}
		}
		#endregion
	}
}
