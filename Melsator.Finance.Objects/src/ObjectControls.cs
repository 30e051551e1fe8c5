// Plain stand-in for the chart library's object panels, written from what BrareNex calls: the
// tool panel (pointer or line tool, the active profile, the profiles manager), the tree of a
// chart's objects, the statistic controls and the profile name dialog.
using System;
using System.Drawing;
using System.Windows.Forms;
using Melsator.Finance.Win;

namespace Melsator.Finance.Objects
{
	public class ObjectToolPanel : UserControl
	{
		private RadioButton rbPointer;
		private RadioButton rbLine;
		private ComboBox cbProfile;
		private Button btProfiles;

		/// <summary>Raised when another tool is chosen.</summary>
		public event EventHandler ToolsChanged;
		/// <summary>Raised with "BeforeCycleChange" under the profile that was active, then "AfterCycleChange" under the new one.</summary>
		internal event Action<string> ProfileChanging;
		/// <summary>The pointer is chosen again after each object drawn.</summary>
		public bool ResetAfterEachDraw { get; set; }

		private void InitializeComponent()
		{
			this.rbPointer = new System.Windows.Forms.RadioButton();
			this.rbLine = new System.Windows.Forms.RadioButton();
			this.cbProfile = new System.Windows.Forms.ComboBox();
			this.btProfiles = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rbPointer
			// 
			this.rbPointer.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPointer.Checked = true;
			this.rbPointer.Location = new System.Drawing.Point(4, 4);
			this.rbPointer.Size = new System.Drawing.Size(60, 23);
			this.rbPointer.Text = "Pointer";
			this.rbPointer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbLine
			// 
			this.rbLine.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbLine.Location = new System.Drawing.Point(68, 4);
			this.rbLine.Size = new System.Drawing.Size(60, 23);
			this.rbLine.Text = "Line";
			this.rbLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rbLine.CheckedChanged += new System.EventHandler(this.rbLine_CheckedChanged);
			// 
			// cbProfile
			// 
			this.cbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProfile.Location = new System.Drawing.Point(4, 33);
			this.cbProfile.Size = new System.Drawing.Size(124, 21);
			this.cbProfile.SelectionChangeCommitted += new System.EventHandler(this.cbProfile_SelectionChangeCommitted);
			// 
			// btProfiles
			// 
			this.btProfiles.Location = new System.Drawing.Point(4, 60);
			this.btProfiles.Size = new System.Drawing.Size(124, 23);
			this.btProfiles.Text = "Profiles...";
			this.btProfiles.Click += new System.EventHandler(this.btProfiles_Click);
			// 
			// ObjectToolPanel
			// 
			this.Controls.Add(this.rbPointer);
			this.Controls.Add(this.rbLine);
			this.Controls.Add(this.cbProfile);
			this.Controls.Add(this.btProfiles);
			this.Size = new System.Drawing.Size(134, 90);
			this.ResumeLayout(false);
		}

		public ObjectToolPanel()
		{
			InitializeComponent();
			UpdateProfiles();
		}

		/// <summary>True while the line tool is chosen.</summary>
		public bool LineTool
		{
			get { return rbLine.Checked; }
			set { (value ? rbLine : rbPointer).Checked = true; }
		}

		private void rbLine_CheckedChanged(object sender, EventArgs e)
		{
			if (ToolsChanged != null)
				ToolsChanged(this, EventArgs.Empty);
		}

		/// <summary>Lists "Default" and the profiles, with the active one chosen.</summary>
		public void UpdateProfiles()
		{
			cbProfile.Items.Clear();
			cbProfile.Items.Add("Default");
			foreach (ProfileItem pi in ObjectManager.Profile.Profiles)
				cbProfile.Items.Add(pi.sProfileName);
			cbProfile.SelectedIndex = Math.Max(0, cbProfile.Items.IndexOf(ObjectManager.Profile.ActiveProfile));
		}

		private void cbProfile_SelectionChangeCommitted(object sender, EventArgs e)
		{
			SwitchProfile(ObjectManager.Profile.ActiveProfile, cbProfile.SelectedIndex <= 0 ? "" : (string)cbProfile.SelectedItem);
		}

		private void btProfiles_Click(object sender, EventArgs e)
		{
			string sActive = ObjectManager.Profile.ActiveProfile;
			using (ProfilesManager pm = new ProfilesManager())
				pm.ShowDialog(this);
			SwitchProfile(sActive, ObjectManager.Profile.ActiveProfile);
			UpdateProfiles();
		}

		/// <summary>The open charts save their objects under the old profile and load the new profile's, as on a change of cycle.</summary>
		private void SwitchProfile(string sOld, string sNew)
		{
			ObjectManager.Profile.ActiveProfile = sOld;
			if (sOld != sNew && ProfileChanging != null)
				ProfileChanging("BeforeCycleChange");
			ObjectManager.Profile.ActiveProfile = sNew;
			if (sOld != sNew && ProfileChanging != null)
				ProfileChanging("AfterCycleChange");
		}
	}

	/// <summary>The objects of one chart; choosing one selects it on the chart, Delete removes it.</summary>
	public class ObjectTree : TreeView
	{
		public ObjectManager ObjectManager { get; private set; }

		public ObjectTree()
		{
			HideSelection = false;
		}

		public void RebuildTree(ObjectManager om)
		{
			ObjectManager = om;
			BeginUpdate();
			Nodes.Clear();
			if (om != null)
			{
				TreeNode root = Nodes.Add("Objects");
				foreach (LineObject o in om.Objects)
				{
					TreeNode n = root.Nodes.Add(o.ToString());
					n.Tag = o;
					if (ReferenceEquals(o, om.SelectedObject))
						SelectedNode = n;
				}
				root.Expand();
			}
			EndUpdate();
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (ObjectManager != null && e.Action != TreeViewAction.Unknown)
				ObjectManager.SelectedObject = e.Node.Tag as BaseObject;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Delete && ObjectManager != null)
				ObjectManager.DeleteSelected();
		}
	}

	/// <summary>Lines of text in a box sized to them.</summary>
	public class StatisticControl : StatisticControlEx
	{
	}

	/// <summary>The statistics of a TCPTrade trigger; the title is red for resistance levels and green for support.</summary>
	public class TCPTradeStatisticControl : StatisticControl
	{
		public bool ResistanceMode { get; set; }

		public Color TitleColor
		{
			get { return ResistanceMode ? Color.LightPink : Color.LightGreen; }
		}
	}

	/// <summary>Asks the name of a new profile; PName holds it after OK.</summary>
	public class ProfileName : Form
	{
		public static string PName = "";

		private TextBox tbName;
		private Button btOK;
		private Button btCancel;

		private void InitializeComponent()
		{
			this.tbName = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(12, 12);
			this.tbName.Size = new System.Drawing.Size(228, 20);
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(84, 42);
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(165, 42);
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.Text = "Cancel";
			// 
			// ProfileName
			// 
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(252, 77);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Profile Name";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public ProfileName()
		{
			InitializeComponent();
			tbName.Text = PName;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			PName = tbName.Text;
		}
	}
}
