/*
 * Shows the profiles held by ObjectManager.Profile in a tool window and lets the user add or
 * delete them. The list is rebuilt after construction and after each add or delete. It holds a
 * fixed "Default" row at index 0, then one row per stored profile, with the active profile
 * selected. New names pass through the static ProfileName.PName, which is read after the
 * ProfileName dialog returns OK.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Melsator.Finance;
using Melsator.Finance.Win;

namespace Melsator.Finance.Objects
{
	/// <summary>
	/// 配置文件管理窗口类
	/// </summary>
	public class ProfilesManager : Form
	{
		private System.ComponentModel.IContainer components;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btNew;
		private System.Windows.Forms.ListView lvProfiles;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btDelete;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btRename;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btClose;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		 
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btNew = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.lvProfiles = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btDelete = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.btRename = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.btClose = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.SuspendLayout();
			// 
			// btNew
			// 
			this.btNew.AlwaysDrawBorder = true;
			this.btNew.Location = new System.Drawing.Point(242, 12);
			this.btNew.Name = "btNew";
			this.btNew.Size = new System.Drawing.Size(55, 25);
			this.btNew.TabIndex = 0;
			this.btNew.Text = "New";
			this.btNew.Click += new System.EventHandler(this.btNew_Click);
			// 
			// lvProfiles
			// 
			this.lvProfiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1});
			this.lvProfiles.FullRowSelect = true;
			this.lvProfiles.GridLines = true;
			this.lvProfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvProfiles.Location = new System.Drawing.Point(12, 12);
			this.lvProfiles.MultiSelect = false;
			this.lvProfiles.Name = "lvProfiles";
			this.lvProfiles.Size = new System.Drawing.Size(224, 146);
			this.lvProfiles.TabIndex = 1;
			this.lvProfiles.UseCompatibleStateImageBehavior = false;
			this.lvProfiles.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Profile Name";
			this.columnHeader1.Width = 221;
			// 
			// btDelete
			// 
			this.btDelete.AlwaysDrawBorder = true;
			this.btDelete.Location = new System.Drawing.Point(242, 43);
			this.btDelete.Name = "btDelete";
			this.btDelete.Size = new System.Drawing.Size(55, 25);
			this.btDelete.TabIndex = 2;
			this.btDelete.Text = "Delete";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// btRename
			// 
			this.btRename.AlwaysDrawBorder = true;
			this.btRename.Location = new System.Drawing.Point(242, 74);
			this.btRename.Name = "btRename";
			this.btRename.Size = new System.Drawing.Size(55, 25);
			this.btRename.TabIndex = 3;
			this.btRename.Text = "Rename";
			this.btRename.Visible = false;
			// 
			// btClose
			// 
			this.btClose.AlwaysDrawBorder = true;
			this.btClose.Location = new System.Drawing.Point(242, 132);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(55, 25);
			this.btClose.TabIndex = 4;
			this.btClose.Text = "Close";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// ProfilesManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(303, 170);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btRename);
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.lvProfiles);
			this.Controls.Add(this.btNew);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ProfilesManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Profiles Manager";
			this.ResumeLayout(false);
		}
		#endregion

		public ProfilesManager()
		{
			InitializeComponent();
			
			// Must follow InitializeComponent, which creates lvProfiles.
			UpdateProfilesList();
		}

		private void btClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btNew_Click(object sender, System.EventArgs e)
		{
			// PName is static, so it is reset before each dialog.
			ProfileName.PName = "";
			if (new ProfileName().ShowDialog(this) == DialogResult.OK)
			{
				if (!ObjectManager.Profile.AddProfile(ProfileName.PName))
				{
					MessageBox.Show(this, "Failed to create profile '" + ProfileName.PName + "'!", "New Profile", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// Refreshes even after a cancel or a failed add.
			UpdateProfilesList();
		}

		private void UpdateProfilesList()
		{
			lvProfiles.Items.Clear();
			
			// "Default" is not in Profiles; btDelete_Click relies on it sitting at index 0.
			lvProfiles.Items.Add("Default");

			for (int i=0; i<ObjectManager.Profile.Profiles.Count; i++)
			{
				lvProfiles.Items.Add(ObjectManager.Profile.Profiles[i].sProfileName);
				// Only stored profiles are compared with ActiveProfile, so "Default" is never
				// selected here.
				if (ObjectManager.Profile.Profiles[i].sProfileName == ObjectManager.Profile.ActiveProfile)
				{
					lvProfiles.Items[lvProfiles.Items.Count-1].Selected = true;
				}
			}
		}

		private void btDelete_Click(object sender, System.EventArgs e)
		{
			// Nothing is deleted when no row or the "Default" row is selected.
			if (lvProfiles.SelectedItems == null || lvProfiles.SelectedItems.Count == 0 || lvProfiles.SelectedItems[0].Index == 0)
				return;

			// The profile is deleted by its name, taken from the row text.
			ObjectManager.Profile.DeleteProfile(lvProfiles.SelectedItems[0].Text);

			UpdateProfilesList();
		}
	}
}
