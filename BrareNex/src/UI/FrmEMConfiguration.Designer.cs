namespace BrareNex.UI
{
    partial class FrmEMConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dtpControlPoint = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.tpcLists = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tpTicks = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lvTicks = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tpMinutes = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lvMinutes = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tpDays = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lvDays = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.btCreate = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox1.SuspendLayout();
            this.tpcLists.SuspendLayout();
            this.tpTicks.SuspendLayout();
            this.tpMinutes.SuspendLayout();
            this.tpDays.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpControlPoint
            // 
            this.dtpControlPoint.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpControlPoint.Enabled = false;
            this.dtpControlPoint.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpControlPoint.Location = new System.Drawing.Point(79, 13);
            this.dtpControlPoint.Name = "dtpControlPoint";
            this.dtpControlPoint.Size = new System.Drawing.Size(127, 20);
            this.dtpControlPoint.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Control date:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(34, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(387, 34);
            this.label2.TabIndex = 5;
            this.label2.Text = "This date will be used as the date of first Emulated Real Time data bar. Also this date will indicate the last date for historical bar.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtpControlPoint);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(9, 229);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(425, 75);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // btCancel
            // 
            this.btCancel.AlwaysDrawBorder = true;
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(363, 313);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tpcLists
            // 
            this.tpcLists.Location = new System.Drawing.Point(12, 12);
            this.tpcLists.Name = "tpcLists";
            this.tpcLists.OfficeDockSides = false;
            this.tpcLists.SelectedIndex = 2;
            this.tpcLists.ShowDropSelect = false;
            this.tpcLists.Size = new System.Drawing.Size(423, 214);
            this.tpcLists.TabIndex = 1;
            this.tpcLists.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tpTicks,
            this.tpMinutes,
            this.tpDays});
            this.tpcLists.Tag = "";
            this.tpcLists.TextTips = true;
            this.tpcLists.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tpcLists_SelectionChanged);
            // 
            // tpTicks
            // 
            this.tpTicks.Controls.Add(this.lvTicks);
            this.tpTicks.Enabled = false;
            this.tpTicks.InactiveBackColor = System.Drawing.Color.Empty;
            this.tpTicks.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tpTicks.InactiveTextColor = System.Drawing.Color.Empty;
            this.tpTicks.Location = new System.Drawing.Point(1, 1);
            this.tpTicks.Name = "tpTicks";
            this.tpTicks.SelectBackColor = System.Drawing.Color.Empty;
            this.tpTicks.Selected = false;
            this.tpTicks.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tpTicks.SelectTextColor = System.Drawing.Color.Empty;
            this.tpTicks.Size = new System.Drawing.Size(421, 189);
            this.tpTicks.TabIndex = 4;
            this.tpTicks.Title = "Ticks Based (NOT SUPPORTED)";
            this.tpTicks.ToolTip = "Ticks";
            // 
            // lvTicks
            // 
            this.lvTicks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvTicks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvTicks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTicks.FullRowSelect = true;
            this.lvTicks.GridLines = true;
            this.lvTicks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTicks.HideSelection = false;
            this.lvTicks.Location = new System.Drawing.Point(0, 0);
            this.lvTicks.Name = "lvTicks";
            this.lvTicks.Size = new System.Drawing.Size(421, 189);
            this.lvTicks.TabIndex = 0;
            this.lvTicks.UseCompatibleStateImageBehavior = false;
            this.lvTicks.View = System.Windows.Forms.View.Details;
            this.lvTicks.SelectedIndexChanged += new System.EventHandler(this.lvSelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Ticker";
            this.columnHeader1.Width = 121;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Start Date";
            this.columnHeader2.Width = 145;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "End Date";
            this.columnHeader3.Width = 133;
            // 
            // tpMinutes
            // 
            this.tpMinutes.Controls.Add(this.lvMinutes);
            this.tpMinutes.InactiveBackColor = System.Drawing.Color.Empty;
            this.tpMinutes.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tpMinutes.InactiveTextColor = System.Drawing.Color.Empty;
            this.tpMinutes.Location = new System.Drawing.Point(1, 1);
            this.tpMinutes.Name = "tpMinutes";
            this.tpMinutes.SelectBackColor = System.Drawing.Color.Empty;
            this.tpMinutes.Selected = false;
            this.tpMinutes.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tpMinutes.SelectTextColor = System.Drawing.Color.Empty;
            this.tpMinutes.Size = new System.Drawing.Size(421, 189);
            this.tpMinutes.TabIndex = 5;
            this.tpMinutes.Title = "Minutes Based";
            this.tpMinutes.ToolTip = "Minutes";
            // 
            // lvMinutes
            // 
            this.lvMinutes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvMinutes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvMinutes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMinutes.FullRowSelect = true;
            this.lvMinutes.GridLines = true;
            this.lvMinutes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMinutes.HideSelection = false;
            this.lvMinutes.Location = new System.Drawing.Point(0, 0);
            this.lvMinutes.Name = "lvMinutes";
            this.lvMinutes.Size = new System.Drawing.Size(421, 189);
            this.lvMinutes.TabIndex = 1;
            this.lvMinutes.UseCompatibleStateImageBehavior = false;
            this.lvMinutes.View = System.Windows.Forms.View.Details;
            this.lvMinutes.SelectedIndexChanged += new System.EventHandler(this.lvSelectedIndexChanged);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Ticker";
            this.columnHeader4.Width = 121;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Start Date";
            this.columnHeader5.Width = 145;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "End Date";
            this.columnHeader6.Width = 133;
            // 
            // tpDays
            // 
            this.tpDays.Controls.Add(this.lvDays);
            this.tpDays.InactiveBackColor = System.Drawing.Color.Empty;
            this.tpDays.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tpDays.InactiveTextColor = System.Drawing.Color.Empty;
            this.tpDays.Location = new System.Drawing.Point(1, 1);
            this.tpDays.Name = "tpDays";
            this.tpDays.SelectBackColor = System.Drawing.Color.Empty;
            this.tpDays.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tpDays.SelectTextColor = System.Drawing.Color.Empty;
            this.tpDays.Size = new System.Drawing.Size(421, 189);
            this.tpDays.TabIndex = 6;
            this.tpDays.Title = "Days Based";
            this.tpDays.ToolTip = "Days";
            // 
            // lvDays
            // 
            this.lvDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvDays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.lvDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDays.FullRowSelect = true;
            this.lvDays.GridLines = true;
            this.lvDays.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvDays.HideSelection = false;
            this.lvDays.Location = new System.Drawing.Point(0, 0);
            this.lvDays.Name = "lvDays";
            this.lvDays.Size = new System.Drawing.Size(421, 189);
            this.lvDays.TabIndex = 1;
            this.lvDays.UseCompatibleStateImageBehavior = false;
            this.lvDays.View = System.Windows.Forms.View.Details;
            this.lvDays.SelectedIndexChanged += new System.EventHandler(this.lvSelectedIndexChanged);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Ticker";
            this.columnHeader7.Width = 121;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Start Date";
            this.columnHeader8.Width = 145;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "End Date";
            this.columnHeader9.Width = 133;
            // 
            // btCreate
            // 
            this.btCreate.AlwaysDrawBorder = true;
            this.btCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCreate.Location = new System.Drawing.Point(282, 313);
            this.btCreate.Name = "btCreate";
            this.btCreate.Size = new System.Drawing.Size(75, 23);
            this.btCreate.TabIndex = 0;
            this.btCreate.Text = "Create";
            this.btCreate.Click += new System.EventHandler(this.btCreate_Click);
            // 
            // FrmEMConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 348);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.tpcLists);
            this.Controls.Add(this.btCreate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EMConfiguration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Emulator Configuration";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpcLists.ResumeLayout(false);
            this.tpTicks.ResumeLayout(false);
            this.tpMinutes.ResumeLayout(false);
            this.tpDays.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btCreate;
        private Crownwood.DotNetMagic.Controls.TabControl tpcLists;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btCancel;
        private Crownwood.DotNetMagic.Controls.TabPage tpTicks;
        private Crownwood.DotNetMagic.Controls.TabPage tpMinutes;
        private Crownwood.DotNetMagic.Controls.TabPage tpDays;
        private System.Windows.Forms.ListView lvTicks;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView lvMinutes;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView lvDays;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.DateTimePicker dtpControlPoint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
