/*
 * Drives the main browser form end to end. Each test builds a fresh form, shows it and writes its
 * documents into its own temporary folder, which Dispose deletes along with the form. Controls are
 * looked up by name anywhere in the form, and edits go through the tree's in-place label editor so
 * that the editor control's label-edit handlers run. Assertions check the tree, the address label,
 * the save buttons and the text in pgXML against the files on disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace STXMLBrowser.Tests
{
	/// <summary>
	/// Drives frmMain as a user would, on documents written to a temp folder.
	/// </summary>
	public class frmMainTests : IDisposable
	{
		/// <summary>
		/// The ARM view builds Part &gt; id &gt; p1 and Part &gt; Name &gt; Bolt, because
		/// attributes are added before child elements. The lowercase mapping section still matches
		/// the Mapping view, since names are compared without regard to case.
		/// </summary>
		private const string Document = "<STXML><ARM><Part id=\"p1\"><Name>Bolt</Name></Part></ARM><mapping><Map arm=\"Part\" aim=\"product\"/></mapping></STXML>";
		private frmMain form = new frmMain();
		private string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public frmMainTests()
		{
			Directory.CreateDirectory(folder);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(folder, true);
		}

		private T Find<T>(string name) where T : Control
		{
			// Searches nested controls as well; an unknown name makes the [0] index throw.
			return (T)form.Controls.Find(name, true)[0];
		}

		private TreeView Tree
		{
			get { return Find<TreeView>("tvData"); }
		}

		private string Open()
		{
			string path = Path.Combine(folder, "part.xml");
			File.WriteAllText(path, Document);
			Find<STXMLEditor.CtrlSTXMLEditor>("ctrlSTXML").LoadData(path);
			return path;
		}

		/// <summary>
		/// Edits the node's label in place as the user does; false when the node refuses editing.
		/// </summary>
		private bool Edit(TreeNode node, string label)
		{
			node.BeginEdit();
			// BeginEdit raises BeforeLabelEdit, which cancels editing on nodes with no Tag, so
			// IsEditing stays false.
			if (!node.IsEditing)
				{
				return false;
				}
			Tree.Controls[0].Text = label;
			// Passing true cancels the edit, so AfterLabelEdit gets a null Label and leaves the
			// XmlNode value unchanged.
			node.EndEdit(label == null);
			return true;
		}

		[Fact]
		public void StartsWithResourcesAndSaveDisabled()
		{
			Assert.Equal("ST-XML Browser", form.Text);
			Assert.False(Find<Button>("btnSave").Enabled);
			Assert.False(Find<Button>("btnSaveAs").Enabled);
		}

		[Fact]
		public void OpenShowsArmSectionAndFile()
		{
			string path = Open();
			TreeNode part = Tree.Nodes[0];
			Assert.Equal(path, Find<Label>("lblAddress").Text);
			Assert.True(Find<Button>("btnSave").Enabled);
			Assert.True(Find<Button>("btnSaveAs").Enabled);
			Assert.Equal(new string[] { "Part", "id", "p1", "Name", "Bolt" },
				new string[] { part.Text, part.Nodes[0].Text, part.Nodes[0].Nodes[0].Text, part.Nodes[1].Text, part.Nodes[1].Nodes[0].Text });
			Assert.Equal(File.ReadAllText(path), Find<Control>("pgXML").Controls[0].Text);
			string broken = Path.Combine(folder, "broken.xml");
			File.WriteAllText(broken, "<STXML><ARM>");
			// Load throws before docData or address change, so the earlier document stays loaded
			// for the Mapping click below.
			Assert.Throws<System.Xml.XmlException>(() => Find<STXMLEditor.CtrlSTXMLEditor>("ctrlSTXML").LoadData(broken));
			Find<RadioButton>("optMapping").PerformClick();
			Assert.Equal("Map", Tree.Nodes[0].Text);
		}

		[Fact]
		public void ViewButtonsShowTheirSections()
		{
			// The view chosen before opening still applies, because LoadData redraws the tree with
			// the stored mode.
			Find<RadioButton>("optMapping").PerformClick();
			Open();
			Assert.Equal("Map", Tree.Nodes[0].Text);
			Find<RadioButton>("optAIM").PerformClick();
			// The document has no AIM section, so the tree is left empty.
			Assert.Empty(Tree.Nodes);
			Find<RadioButton>("optArm").PerformClick();
			Assert.Equal("Part", Tree.Nodes[0].Text);
		}

		[Fact]
		public void EditedValueIsSavedAndOtherNodesRefuseEditing()
		{
			string path = Open();
			Assert.False(Edit(Tree.Nodes[0], "Screw"));
			Assert.True(Edit(Tree.Nodes[0].Nodes[1].Nodes[0], "Nut"));
			Edit(Tree.Nodes[0].Nodes[0].Nodes[0], null);
			Find<Button>("btnSave").PerformClick();
			string saved = File.ReadAllText(path);
			Assert.Contains("<Part id=\"p1\">", saved);
			Assert.Contains("<Name>Nut</Name>", saved);
			Assert.Equal(saved, Find<Control>("pgXML").Controls[0].Text);
		}

		[Fact]
		public void SaveAsWritesSecondFileThatLaterSaveWrites()
		{
			string path = Open();
			string copy = Path.Combine(folder, "copy.xml");
			Find<STXMLEditor.CtrlSTXMLEditor>("ctrlSTXML").SaveDataAs(copy);
			Assert.Equal(copy, Find<Label>("lblAddress").Text);
			Assert.Equal(File.ReadAllText(copy), Find<Control>("pgXML").Controls[0].Text);
			// SaveDataAs moved the address to the copy, so Save writes there and the first file
			// keeps p1.
			Edit(Tree.Nodes[0].Nodes[0].Nodes[0], "p2");
			Find<Button>("btnSave").PerformClick();
			Assert.Contains("id=\"p2\"", File.ReadAllText(copy));
			Assert.Contains("id=\"p1\"", File.ReadAllText(path));
		}
	}
}
