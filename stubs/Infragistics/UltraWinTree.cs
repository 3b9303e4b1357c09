// Stand-in for Infragistics.Win.UltraWinTree (the Infragistics WinForms controls are not served by
// any registry): a tree of keyed nodes on a TreeView, with only the members CollecterIII calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Each UltraTreeNode wraps a WinForms TreeNode whose Tag points back to it, so ActiveNode and
    /// AfterActivate can turn the TreeView's selection into an UltraTreeNode. Each
    /// TreeNodesCollection keeps its own list in step with the TreeNodeCollection it wraps. Node
    /// removal goes through the collection that added the node.
    /// </summary>
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; private set; }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public class TreeNodesCollection
    {
        readonly TreeNodeCollection nodes;
        readonly List<UltraTreeNode> list = new List<UltraTreeNode>();

        internal TreeNodesCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return list[index]; }
        }

        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            nodes.Add(node.node);
            list.Add(node);
            node.owner = this;
            return node;
        }

        internal void Remove(UltraTreeNode node)
        {
            nodes.Remove(node.node);
            list.Remove(node);
        }

        internal void Clear()
        {
            nodes.Clear();
            list.Clear();
        }
    }

    public class LeftImagesCollection
    {
        readonly TreeNode node;

        internal LeftImagesCollection(TreeNode node)
        {
            this.node = node;
        }

        /// <summary>Shows the image of that index in the tree's ImageList before the node's text.</summary>
        public void Add(int imageIndex)
        {
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
        }
    }

    public class UltraTreeNode
    {
        internal readonly TreeNode node;
        internal TreeNodesCollection owner;

        internal UltraTreeNode(string key, string text)
        {
            node = new TreeNode(text);
            node.Name = key;
            node.Tag = this;
            Nodes = new TreeNodesCollection(node.Nodes);
            LeftImages = new LeftImagesCollection(node);
        }

        public string Key
        {
            get { return node.Name; }
        }

        public string Text
        {
            get { return node.Text; }
            set { node.Text = value; }
        }

        public bool Expanded
        {
            get { return node.IsExpanded; }
            set
            {
                if (value)
                    node.Expand();
                else
                    node.Collapse();
            }
        }

        public TreeNodesCollection Nodes { get; private set; }
        public LeftImagesCollection LeftImages { get; private set; }

        /// <summary>Takes the node, with its children, out of the tree.</summary>
        public void Remove()
        {
            if (owner != null)
                owner.Remove(this);
            owner = null;
        }
    }

    public class UltraTree : Control, ISupportInitialize
    {
        readonly TreeView view;

        public UltraTree()
        {
            view = new TreeView();
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.AfterSelect += OnAfterSelect;
            Controls.Add(view);
            Nodes = new TreeNodesCollection(view.Nodes);
        }

        /// <summary>Raised when a node becomes the active one.</summary>
        public event AfterNodeChangedEventHandler AfterActivate;

        public TreeNodesCollection Nodes { get; private set; }

        public ImageList ImageList
        {
            get { return view.ImageList; }
            set { view.ImageList = value; }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; view.ContextMenuStrip = value; }
        }

        public UltraTreeNode ActiveNode
        {
            get { return view.SelectedNode == null ? null : (UltraTreeNode)view.SelectedNode.Tag; }
            set { view.SelectedNode = value == null ? null : value.node; }
        }

        public void ResetNodes()
        {
            Nodes.Clear();
        }

        void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (AfterActivate != null && e.Node != null)
                AfterActivate(this, new NodeEventArgs((UltraTreeNode)e.Node.Tag));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
