/*
 * Shows a dialog that lets the user pick a ticker symbol from a tree in which group nodes nest as
 * in the TickerGroup hierarchy and symbol nodes sit under their group. The constructor loads all
 * groups first, recording each group node by GUID in sdGUID2Node, then places each TickerWrapper
 * under the node for its Group or at the root. In every node collection, group nodes come before
 * symbol nodes, and each section is kept in String.Compare order. On OK or a double-click on a
 * symbol, the symbol's TickerNameTag goes into Symbol and DialogResult becomes OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using BrareNex.Collections;
using System.Collections.Generic;

namespace BrareNex.UI
{
    public class FrmChooseSymbol : Form
    {
        /// <summary>
        /// Maps a group GUID to its tree node; AddGroupToTree fills it and AddTickToTree reads it,
        /// so groups must be loaded before tickers.
        /// </summary>
        Dictionary<string, Node> sdGUID2Node = new Dictionary<string, Node>();

        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.TreeControl tvSymbols;
        private ImageList im16;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btOK;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btCancel;

        public string Symbol="";

        public FrmChooseSymbol(TickerCollection tCollection, TickerGroup tGroup)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            BuildTree(tCollection, tGroup);
        }
        private void BuildTree(TickerCollection tCollection, TickerGroup tGroup)
        {
            // Groups go in first so that sdGUID2Node already holds every group when tickers are
            // placed.
            LoadGroups(tvSymbols.Nodes, tGroup);
            for (int i = 0; i < tCollection.Tickers.Count; i++)
            {
                // Entries that are not TickerWrapper get no node.
                if (tCollection.Tickers[i] is TickerWrapper)
                {
                    TickerWrapper tw = (TickerWrapper)tCollection.Tickers[i];
                    AddTickToTree(tw);

                }
            }
            
        }
        // Sorted insert of a symbol node after the group nodes
        private void AddTWNode(NodeCollection ndc, Node ndg)
        {
            bool inserted = false;

            // Group nodes are passed over, so a symbol goes before the first symbol node whose
            // text sorts after it, or at the end; for example, "IBM" among "AAPL" and "MSFT" lands
            // before "MSFT".
            for (int i = 0; i < ndc.Count; i++)
            {
                if (!(ndc[i].Tag is TickerGroup))
                {
                    if (String.Compare(ndc[i].Text, ndg.Text) > 0)
                    {
                        ndc.Insert(i, ndg);
                        inserted = true;
                        break;
                    }
                }
            }

            if (!inserted)
            {
                ndc.Add(ndg);
            }
        }
        // add a symbol to tree
        private void AddTickToTree(TickerWrapper tw)
        {
            Node nd = new Node(tw.TickerNameTag);
            // Index 1 is the symbol icon in im16, and group nodes use 0.
            nd.ImageIndex = 1;
            nd.Tag = tw;
            nd.Editable = false;

            // A ticker whose Group matches no loaded GUID is shown at the root level.
            if (sdGUID2Node.ContainsKey(tw.Group))
            {
                AddTWNode(sdGUID2Node[tw.Group].Nodes, nd);
            }
            else
            {
                AddTWNode(tvSymbols.Nodes, nd);
            }
        }
        private void LoadGroups(NodeCollection ndc, TickerGroup tg)
        {
            for (int i = 0; i < tg.Groups.Count; i++)
            {
                Node n = AddGroupToTree(ndc, tg.Groups[i]);
                // Recursion builds one tree level for each level of nested Groups.
                LoadGroups(n.Nodes, tg.Groups[i]);
            }
        }


        private Node AddGroupToTree(NodeCollection ndc, TickerGroup tg)
        {
            Node node = new Node(tg.Name);
            node.ImageIndex = 0;
            node.Tag = tg;
            node.Editable = false;
            node.Tag = tg;
            node.Tooltip = tg.Description;

            AddTGNode(ndc, node);
            // The indexer overwrites, so with duplicate GUIDs tickers go under the group node
            // added last.
            sdGUID2Node[tg.GUID] = node;

            return node;
        }

        private void AddTGNode(NodeCollection ndc, Node ndg)
        {
            bool inserted = false;
           
            // Since groups come first, a new group goes before the first group that sorts after
            // it, or before the first symbol node; it is appended only if every node is a smaller
            // group.
            for (int i = 0; i < ndc.Count; i++)
            {

                if (ndc[i].Tag is TickerGroup)
                {
                    if (String.Compare(ndc[i].Text, ndg.Text) > 0)
                    {
                        ndc.Insert(i, ndg);
                        inserted = true;
                        break;
                    }
                }
                else
                {
                    ndc.Insert(i, ndg);
                    inserted = true;
                    break;
                }
            }

            if (!inserted)
            {
                ndc.Add(ndg);
            }
        }

        private void btCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void tvSymbols_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a group node or empty space leaves the dialog open.
            if (tvSymbols.SelectedNode != null)
            {
                if (tvSymbols.SelectedNode.Tag is TickerWrapper)
                {
                    Symbol = ((TickerWrapper)tvSymbols.SelectedNode.Tag).TickerNameTag;
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // Relies on btOK being enabled only while a symbol node is selected, which
            // tvSymbols_AfterSelect maintains.
            Symbol = ((TickerWrapper)tvSymbols.SelectedNode.Tag).TickerNameTag;
            DialogResult = DialogResult.OK;
            this.Close();

        }

        private void tvSymbols_AfterSelect(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.NodeEventArgs e)
        {
            // btOK starts disabled, and this keeps it disabled unless the selected node holds a
            // TickerWrapper.
            btOK.Enabled = (tvSymbols.SelectedNode != null && tvSymbols.SelectedNode.Tag is TickerWrapper);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns im16, so disposing it releases the image list.
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChooseSymbol));
            this.tvSymbols = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.im16 = new System.Windows.Forms.ImageList(this.components);
            this.btOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.SuspendLayout();
            // 
            // tvSymbols
            // 
            this.tvSymbols.FocusNode = null;
            this.tvSymbols.HotBackColor = System.Drawing.Color.Empty;
            this.tvSymbols.HotForeColor = System.Drawing.Color.Empty;
            this.tvSymbols.ImageList = this.im16;
            this.tvSymbols.Location = new System.Drawing.Point(2, 3);
            this.tvSymbols.Name = "tvSymbols";
            this.tvSymbols.SelectedNode = null;
            this.tvSymbols.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tvSymbols.Size = new System.Drawing.Size(281, 331);
            this.tvSymbols.TabIndex = 3;
            this.tvSymbols.Text = "treeControl1";
            this.tvSymbols.DoubleClick += new System.EventHandler(this.tvSymbols_DoubleClick);
            this.tvSymbols.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.tvSymbols_AfterSelect);
            // 
            // im16
            // 
            this.im16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("im16.ImageStream")));
            this.im16.TransparentColor = System.Drawing.Color.Transparent;
            this.im16.Images.SetKeyName(0, "ticker group.ico");
            this.im16.Images.SetKeyName(1, "Symbols.ico");
            // 
            // btOK
            // 
            this.btOK.AlwaysDrawBorder = true;
            this.btOK.Enabled = false;
            this.btOK.Location = new System.Drawing.Point(127, 340);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.AlwaysDrawBorder = true;
            this.btCancel.Location = new System.Drawing.Point(208, 340);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // FrmChooseSymbol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 366);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tvSymbols);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ChooseSymbol";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Symbol";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
