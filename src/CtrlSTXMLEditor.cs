using System.Windows.Forms;
using System.Xml;

namespace STXMLEditor
{
	/// <summary>
	/// Carries the address of the document that was loaded or saved.
	/// </summary>
	public class DataUpdatedEventArgs : System.EventArgs
	{
		public string Address;

		public DataUpdatedEventArgs(string address)
		{
			Address = address;
		}
	}

	public delegate void DataUpdatedEventHandler(object sender, DataUpdatedEventArgs e);

	/// <summary>
	/// Shows one view (ARM, Mapping or AIM) of an ST-XML document as a tree whose values can be edited.
	/// </summary>
	public class CtrlSTXMLEditor : System.Windows.Forms.UserControl
	{
		public enum STXMLViewMode { ARM, Mapping, AIM }

		public event DataUpdatedEventHandler DataUpdated;
		private System.Windows.Forms.TreeView tvData;
		private STXMLViewMode viewMode;
		private XmlDocument docData;
		private string address;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CtrlSTXMLEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tvData = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// tvData
			// 
			this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvData.LabelEdit = true;
			this.tvData.Name = "tvData";
			this.tvData.TabIndex = 0;
			this.tvData.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvData_BeforeLabelEdit);
			this.tvData.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvData_AfterLabelEdit);
			// 
			// CtrlSTXMLEditor
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tvData});
			this.Name = "CtrlSTXMLEditor";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The view of the document that the tree shows.
		/// </summary>
		public STXMLViewMode ViewMode
		{
			get { return viewMode; }
			// Setting the view rebuilds the tree straight away; before any document is loaded this
			// only clears it.
			set { viewMode = value; ShowView(); }
		}

		public void LoadData(string fileName)
		{
			XmlDocument document = new XmlDocument();
			// The document is parsed before any field changes, so a file that fails to parse
			// throws and leaves the previous document, address and tree in place.
			document.Load(fileName);
			docData = document;
			address = fileName;
			ShowView();
			OnDataUpdated();
		}

		public void SaveData()
		{
			// Needs a document loaded by LoadData, since docData starts out null.
			docData.Save(address);
			OnDataUpdated();
		}

		public void SaveDataAs(string fileName)
		{
			// The address changes before the save, so this and every later SaveData write the new
			// file, and the event reports the new address.
			address = fileName;
			SaveData();
		}

		private void OnDataUpdated()
		{
			if (DataUpdated != null)
				{
				DataUpdated(this, new DataUpdatedEventArgs(address));
				}
		}

		/// <summary>
		/// Fills the tree with the section of the document named by the view.
		/// </summary>
		private void ShowView()
		{
			tvData.Nodes.Clear();
			if (docData == null)
				{
				return;
				}
			foreach (XmlNode section in docData.DocumentElement.ChildNodes)
				{
				// The match ignores case, so a section named "mapping" is shown for Mapping. With
				// no matching section the tree is left empty.
				if (string.Compare(section.Name, viewMode.ToString(), true) == 0)
					{
					foreach (XmlNode element in section.SelectNodes("*"))
						{
						AddElement(tvData.Nodes, element);
						}
					}
				}
			tvData.ExpandAll();
		}

		/// <summary>
		/// Adds a node for the element, its attributes and its content; a value's node holds its XmlNode in Tag.
		/// </summary>
		private void AddElement(System.Windows.Forms.TreeNodeCollection nodes, XmlNode element)
		{
			TreeNode node = nodes.Add(element.Name);
			foreach (XmlAttribute attribute in element.Attributes)
				{
				// An attribute shows as its name with its value below it. Only the value node gets
				// a Tag, so only the value can be edited.
				node.Nodes.Add(attribute.Name).Nodes.Add(attribute.Value).Tag = attribute;
				}
			foreach (XmlNode child in element.ChildNodes)
				{
				if (child is XmlElement)
					{
					AddElement(node.Nodes, child);
					}
				else if (child is XmlText || child is XmlCDataSection)
					{
					node.Nodes.Add(child.Value).Tag = child;
					}
				}
		}

		private void tvData_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Only value nodes carry a Tag, so element and attribute names can never be edited.
			e.CancelEdit = e.Node.Tag == null;
		}

		private void tvData_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Label is null when the edit is cancelled, and the document is then left as it was.
			// Edits change only the in-memory document until SaveData.
			if (e.Label != null)
				{
				((XmlNode)e.Node.Tag).Value = e.Label;
				}
		}
	}
}
