/*
 * Builds a panel whose designer code docks an object tree and a property grid, and hands out both
 * through read-only getters.
 */
using System.Windows.Forms;
using Melsator.Finance.Objects;

namespace BrareNex.UI
{
	/// <summary>
	/// The "Objects" panel: the tree of the drawing objects of the active chart above the
	/// property grid of the selected object. Both are handed to each chart's object manager.
	/// </summary>
	public class CtrlProperties : UserControl
	{
		private System.ComponentModel.Container components = null;
		private ObjectTree _otObjects;
		private Splitter _spSplitter;
		private PropertyGrid _pgProperties;

		public CtrlProperties()
		{
			InitializeComponent();
		}

		public PropertyGrid PG
		{
			get { return _pgProperties; }
		}

		public ObjectTree ObjectTree
		{
			get { return _otObjects; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The grid is added first and the tree last. Docking lays out the last-added control
		/// first, so the tree takes the top, the splitter sits under it and the grid fills the
		/// rest.
		/// </summary>
		private void InitializeComponent()
		{
			this._otObjects = new Melsator.Finance.Objects.ObjectTree();
			this._spSplitter = new System.Windows.Forms.Splitter();
			this._pgProperties = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// _otObjects
			// 
			this._otObjects.Dock = System.Windows.Forms.DockStyle.Top;
			this._otObjects.Location = new System.Drawing.Point(0, 0);
			this._otObjects.Name = "_otObjects";
			this._otObjects.Size = new System.Drawing.Size(200, 150);
			this._otObjects.TabIndex = 0;
			// 
			// _spSplitter
			// 
			this._spSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this._spSplitter.Location = new System.Drawing.Point(0, 150);
			this._spSplitter.Name = "_spSplitter";
			this._spSplitter.Size = new System.Drawing.Size(200, 3);
			this._spSplitter.TabIndex = 1;
			this._spSplitter.TabStop = false;
			// 
			// _pgProperties
			// 
			this._pgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pgProperties.HelpVisible = false;
			this._pgProperties.Location = new System.Drawing.Point(0, 153);
			this._pgProperties.Name = "_pgProperties";
			this._pgProperties.Size = new System.Drawing.Size(200, 247);
			this._pgProperties.TabIndex = 2;
			this._pgProperties.ToolbarVisible = false;
			// 
			// CtrlProperties
			// 
			this.Controls.Add(this._pgProperties);
			this.Controls.Add(this._spSplitter);
			this.Controls.Add(this._otObjects);
			this.Name = "CtrlProperties";
			this.Size = new System.Drawing.Size(200, 400);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
