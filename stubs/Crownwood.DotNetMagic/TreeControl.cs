// A small replacement of Crownwood.DotNetMagic's tree control, written from its callers in
// BrareNex: a WinForms TreeView whose nodes, selection and drag events have the types the callers use.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public enum TreeBorderStyle { FixedSingle }

    public enum TreeControlStyles { None }

    // Toggle is what a tree does on a double click unless told None.
    public enum ClickExpandAction { Toggle, None }

    public enum SelectMode { Single, MultiSelect }

    public delegate void NodeEventHandler(TreeControl tc, NodeEventArgs e);

    public delegate void StartDragEventHandler(TreeControl tc, StartDragEventArgs e);

    public delegate void NodeDragDropEventHandler(TreeControl tc, Node n, DragEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }

    public class StartDragEventArgs : EventArgs
    {
        public StartDragEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; private set; }
        public DragDropEffects Effect { get; set; }
        public bool Cancel { get; set; }
    }

    public class Node : TreeNode
    {
        public Node(string text) : base(text)
        {
        }

        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        public new Node Parent
        {
            get { return (Node)base.Parent; }
        }

        // One image whether selected or not.
        public new int ImageIndex
        {
            get { return base.ImageIndex; }
            set { base.ImageIndex = SelectedImageIndex = value; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        // The tree offers no label editing, so no node is ever edited.
        public bool Editable { get; set; }
    }

    public class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection nodes;

        internal NodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public Node this[int index]
        {
            get { return (Node)nodes[index]; }
        }

        public void Add(Node node)
        {
            nodes.Add(node);
        }

        public void Insert(int index, Node node)
        {
            nodes.Insert(index, node);
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class TreeControl : TreeView
    {
        private const int WM_LBUTTONDBLCLK = 0x203;
        private bool keepExpansion;

        public TreeControl()
        {
            ShowNodeToolTips = true;
            HideSelection = false;
        }

        public event StartDragEventHandler NodeDrag;
        public event NodeDragDropEventHandler NodeDragOver;
        public event NodeDragDropEventHandler NodeDragDrop;
        // Drag events over the free space below the nodes.
        public event DragEventHandler ClientDragOver;
        public event DragEventHandler ClientDragDrop;
        public new event NodeEventHandler AfterSelect;

        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        public new Node SelectedNode
        {
            get { return (Node)base.SelectedNode; }
            set { base.SelectedNode = value; }
        }

        // Without multiple selection the focused node is the selected one.
        public Node FocusNode
        {
            get { return SelectedNode; }
            set { SelectedNode = value; }
        }

        public new TreeBorderStyle BorderStyle
        {
            // The value is ignored and the property cannot be read back. The tree always gets a
            // single fixed border. DotNetMagic's TreeControl lets this property be read and
            // applies the style it is given.
            set { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public ClickExpandAction DoubleClickExpand { get; set; }
        public bool ExpandOnDragHover { get; set; }
        // Only one node is selected at a time.
        public SelectMode SelectMode { get; set; }
        /// <summary>
        /// These three colours are only stored and never used in painting, so the tree keeps the
        /// standard TreeView colours. In DotNetMagic's TreeControl they colour the node under the
        /// mouse and the selected node while the tree lacks focus.
        /// </summary>
        public Color HotBackColor { get; set; }
        public Color HotForeColor { get; set; }
        public Color SelectedNoFocusBackColor { get; set; }

        // TreeControlStyles.None is the plain look of a TreeView.
        public void SetTreeControlStyle(TreeControlStyles style)
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK && DoubleClickExpand == ClickExpandAction.None)
            {
                keepExpansion = true;
                try
                {
                    base.WndProc(ref m);
                }
                finally
                {
                    keepExpansion = false;
                }
            }
            else
                base.WndProc(ref m);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // The DoubleClick handlers may expand or collapse the node themselves.
            keepExpansion = false;
            base.OnDoubleClick(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            e.Cancel |= keepExpansion;
            base.OnBeforeExpand(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            e.Cancel |= keepExpansion;
            base.OnBeforeCollapse(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click selects the node under the mouse before the MouseDown handlers run.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode n = GetNodeAt(e.X, e.Y);
                if (n != null)
                    base.SelectedNode = n;
            }
            base.OnMouseDown(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterSelect != null)
                AfterSelect(this, new NodeEventArgs((Node)e.Node));
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            Node node = e.Item as Node;
            if (node == null || NodeDrag == null)
                return;
            StartDragEventArgs args = new StartDragEventArgs(node);
            NodeDrag(this, args);
            if (!args.Cancel && args.Effect != DragDropEffects.None)
                DoDragDrop(new DataObject(typeof(Node).FullName, node), args.Effect);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            Node node = NodeAt(e);
            if (node == null)
            {
                if (ClientDragOver != null)
                    ClientDragOver(this, e);
                return;
            }
            if (ExpandOnDragHover && !node.IsExpanded)
                node.Expand();
            if (NodeDragOver != null)
                NodeDragOver(this, node, e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            Node node = NodeAt(e);
            if (node == null)
            {
                if (ClientDragDrop != null)
                    ClientDragDrop(this, e);
            }
            else if (NodeDragDrop != null)
                NodeDragDrop(this, node, e);
        }

        private Node NodeAt(DragEventArgs e)
        {
            Point p = PointToClient(new Point(e.X, e.Y));
            return (Node)GetNodeAt(p.X, p.Y);
        }
    }
}
