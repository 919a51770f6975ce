/*
 * Runs the main window of a browser for STEP data stored as XML files. A file picked in the Open
 * dialog is handed to the editor control on the STEP tab. That control raises DataUpdated with an
 * address, and the form answers by showing the address, enabling both save buttons and loading the
 * address into the web browser on the XML tab. The View radio buttons and the save buttons only
 * forward calls to the editor control, which holds the loaded data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace STXMLBrowser
{
	public class frmMain : System.Windows.Forms.Form
	{
		private AxSHDocVw.AxWebBrowser ieXML;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.TabControl tabViews;
		private System.Windows.Forms.TabPage pgSTEP;
		private System.Windows.Forms.TabPage pgXML;
		private STXMLEditor.CtrlSTXMLEditor ctrlSTXML;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlAddress;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox grpView;
		private System.Windows.Forms.RadioButton optMapping;
		private System.Windows.Forms.RadioButton optAIM;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Button btnSaveAs;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.RadioButton optArm;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The designer code starts with optArm checked and the editor in ARM mode, so the radio
		/// buttons and the view mode agree before any click.
		/// </summary>
		public frmMain()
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlAddress = new System.Windows.Forms.Panel();
			this.lblAddress = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.grpView = new System.Windows.Forms.GroupBox();
			this.optAIM = new System.Windows.Forms.RadioButton();
			this.optMapping = new System.Windows.Forms.RadioButton();
			this.optArm = new System.Windows.Forms.RadioButton();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnOpen = new System.Windows.Forms.Button();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.tabViews = new System.Windows.Forms.TabControl();
			this.pgSTEP = new System.Windows.Forms.TabPage();
			this.ctrlSTXML = new STXMLEditor.CtrlSTXMLEditor();
			this.pgXML = new System.Windows.Forms.TabPage();
			this.ieXML = new AxSHDocVw.AxWebBrowser();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.pnlTop.SuspendLayout();
			this.pnlAddress.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.grpView.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.tabViews.SuspendLayout();
			this.pgSTEP.SuspendLayout();
			this.pgXML.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ieXML)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.SystemColors.Desktop;
			this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pnlAddress,
																				 this.pnlButtons});
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(648, 80);
			this.pnlTop.TabIndex = 0;
			// 
			// pnlAddress
			// 
			this.pnlAddress.BackColor = System.Drawing.SystemColors.Control;
			this.pnlAddress.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblAddress});
			this.pnlAddress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAddress.DockPadding.All = 5;
			this.pnlAddress.Location = new System.Drawing.Point(0, 48);
			this.pnlAddress.Name = "pnlAddress";
			this.pnlAddress.Size = new System.Drawing.Size(648, 32);
			this.pnlAddress.TabIndex = 1;
			// 
			// lblAddress
			// 
			this.lblAddress.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAddress.Location = new System.Drawing.Point(5, 5);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(638, 22);
			this.lblAddress.TabIndex = 0;
			this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
			this.pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.btnExit,
																					  this.btnSaveAs,
																					  this.grpView,
																					  this.btnSave,
																					  this.btnOpen});
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.DockPadding.All = 5;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(648, 48);
			this.pnlButtons.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnExit.Location = new System.Drawing.Point(230, 5);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 38);
			this.btnExit.TabIndex = 5;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSaveAs.Enabled = false;
			this.btnSaveAs.Location = new System.Drawing.Point(155, 5);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(75, 38);
			this.btnSaveAs.TabIndex = 4;
			this.btnSaveAs.Text = "Save As...";
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// grpView
			// 
			this.grpView.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.optAIM,
																				   this.optMapping,
																				   this.optArm});
			this.grpView.Dock = System.Windows.Forms.DockStyle.Right;
			this.grpView.Location = new System.Drawing.Point(403, 5);
			this.grpView.Name = "grpView";
			this.grpView.Size = new System.Drawing.Size(240, 38);
			this.grpView.TabIndex = 3;
			this.grpView.TabStop = false;
			this.grpView.Text = "View";
			// 
			// optAIM
			// 
			this.optAIM.Location = new System.Drawing.Point(184, 16);
			this.optAIM.Name = "optAIM";
			this.optAIM.Size = new System.Drawing.Size(48, 16);
			this.optAIM.TabIndex = 2;
			this.optAIM.Text = "AIM";
			this.optAIM.CheckedChanged += new System.EventHandler(this.optAIM_CheckedChanged);
			// 
			// optMapping
			// 
			this.optMapping.Location = new System.Drawing.Point(104, 16);
			this.optMapping.Name = "optMapping";
			this.optMapping.Size = new System.Drawing.Size(72, 16);
			this.optMapping.TabIndex = 1;
			this.optMapping.Text = "Mapping";
			this.optMapping.CheckedChanged += new System.EventHandler(this.optMapping_CheckedChanged);
			// 
			// optArm
			// 
			this.optArm.Checked = true;
			this.optArm.Location = new System.Drawing.Point(16, 16);
			this.optArm.Name = "optArm";
			this.optArm.Size = new System.Drawing.Size(80, 16);
			this.optArm.TabIndex = 0;
			this.optArm.TabStop = true;
			this.optArm.Text = "ARM/RDF";
			this.optArm.CheckedChanged += new System.EventHandler(this.optArm_CheckedChanged);
			// 
			// btnSave
			// 
			this.btnSave.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(80, 5);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 38);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnOpen.Location = new System.Drawing.Point(5, 5);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(75, 38);
			this.btnOpen.TabIndex = 0;
			this.btnOpen.Text = "Open...";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.SystemColors.HotTrack;
			this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.tabViews});
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottom.Location = new System.Drawing.Point(0, 80);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(648, 373);
			this.pnlBottom.TabIndex = 1;
			// 
			// tabViews
			// 
			this.tabViews.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pgSTEP,
																				   this.pgXML});
			this.tabViews.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabViews.Name = "tabViews";
			this.tabViews.SelectedIndex = 0;
			this.tabViews.Size = new System.Drawing.Size(648, 373);
			this.tabViews.TabIndex = 0;
			// 
			// pgSTEP
			// 
			this.pgSTEP.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.ctrlSTXML});
			this.pgSTEP.DockPadding.All = 5;
			this.pgSTEP.Location = new System.Drawing.Point(4, 22);
			this.pgSTEP.Name = "pgSTEP";
			this.pgSTEP.Size = new System.Drawing.Size(640, 347);
			this.pgSTEP.TabIndex = 0;
			this.pgSTEP.Text = "STEP";
			// 
			// ctrlSTXML
			// 
			this.ctrlSTXML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlSTXML.Location = new System.Drawing.Point(5, 5);
			this.ctrlSTXML.Name = "ctrlSTXML";
			this.ctrlSTXML.Size = new System.Drawing.Size(630, 337);
			this.ctrlSTXML.TabIndex = 0;
			this.ctrlSTXML.ViewMode = STXMLEditor.CtrlSTXMLEditor.STXMLViewMode.ARM;
			this.ctrlSTXML.DataUpdated += new STXMLEditor.DataUpdatedEventHandler(this.ctrlSTXML_DataUpdated);
			// 
			// pgXML
			// 
			this.pgXML.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.ieXML});
			this.pgXML.DockPadding.All = 5;
			this.pgXML.Location = new System.Drawing.Point(4, 22);
			this.pgXML.Name = "pgXML";
			this.pgXML.Size = new System.Drawing.Size(640, 347);
			this.pgXML.TabIndex = 1;
			this.pgXML.Text = "XML";
			// 
			// ieXML
			// 
			this.ieXML.ContainingControl = this;
			this.ieXML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ieXML.Enabled = true;
			this.ieXML.Location = new System.Drawing.Point(5, 5);
			this.ieXML.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ieXML.OcxState")));
			this.ieXML.Size = new System.Drawing.Size(630, 337);
			this.ieXML.TabIndex = 0;
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "xml";
			this.dlgOpen.Filter = "XML files|*.xml|All files|*.*";
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "xml";
			this.dlgSave.Filter = "XML files|*.xml|All files|*.*";
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 453);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlBottom,
																		  this.pnlTop});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.Text = "ST-XML Browser";
			this.pnlTop.ResumeLayout(false);
			this.pnlAddress.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.grpView.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.tabViews.ResumeLayout(false);
			this.pgSTEP.ResumeLayout(false);
			this.pgXML.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ieXML)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread is required because the form hosts a COM ActiveX browser and shows common
			// file dialogs.
			Application.Run(new frmMain());
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog loads nothing; the load result reaches the form only through the
			// DataUpdated event.
			if (dlgOpen.ShowDialog(this) == DialogResult.OK)
				{
				ctrlSTXML.LoadData(dlgOpen.FileName);
				}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Save starts disabled and is enabled only after the first DataUpdated, so the editor
			// has data when this runs.
			ctrlSTXML.SaveData();
		}

		private void ctrlSTXML_DataUpdated(object sender, STXMLEditor.DataUpdatedEventArgs e)
		{
			// Update the XML view display...
			object flags = null;
			// Navigate takes its optional arguments by reference, so null objects are passed for
			// the frame, post data, headers and flags.
			object targetFrameName = null;
			object postData = null;
			object headers = null;
			try
				{
				// Update labels and viewer...
				lblAddress.Text = e.Address;
				btnSave.Enabled = true;
				btnSaveAs.Enabled = true;
				// The label and buttons are set before Navigate, so if navigation throws they stay
				// updated and only a message box reports the error.
				ieXML.Navigate( e.Address, ref flags, ref targetFrameName, ref postData, ref headers );
				}
			catch ( Exception e2 )
				{
				MessageBox.Show( e2.Message );
				}
		}

		private void btnSaveAs_Click(object sender, System.EventArgs e)
		{
			if (dlgSave.ShowDialog(this) == DialogResult.OK)
				{
				ctrlSTXML.SaveDataAs(dlgSave.FileName);
				}
		}

		/// <summary>
		/// Each View option sets the matching editor mode; the editor redraws its own contents.
		/// </summary>
		private void optArm_CheckedChanged(object sender, System.EventArgs e)
		{
			ctrlSTXML.ViewMode = STXMLEditor.CtrlSTXMLEditor.STXMLViewMode.ARM;
		}

		private void optMapping_CheckedChanged(object sender, System.EventArgs e)
		{
			ctrlSTXML.ViewMode = STXMLEditor.CtrlSTXMLEditor.STXMLViewMode.Mapping;
		}

		private void optAIM_CheckedChanged(object sender, System.EventArgs e)
		{
			ctrlSTXML.ViewMode = STXMLEditor.CtrlSTXMLEditor.STXMLViewMode.AIM;
		}
	}
}
