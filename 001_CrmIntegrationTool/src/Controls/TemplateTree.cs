/*
 * Mirrors a tree of BaseView objects in a TreeView and keeps it in step as the views change.
 * SetRoot builds nodes recursively, subscribing to each view's PropertyChanged and recording the
 * view's node in _nodesByView. A change event relabels that view's node and reconciles its child
 * nodes with view.Children by removing, adding and reordering them. RemoveNode undoes the
 * subscription and the map entry for a whole subtree. Selection raises ViewSelected, and a
 * right-click builds a menu from the view's Actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Controls
{
    public class TemplateTree : UserControl
    {
        private BaseView _rootView;
        /// <summary>
        /// One node per view; Dictionary.Add throws if the same view instance appears twice in the
        /// tree.
        /// </summary>
        private readonly Dictionary<BaseView, TreeNode> _nodesByView;

        private IContainer components;
        private TreeView treeView;

        public event EventHandler<BaseView> ViewSelected;

        public TemplateTree()
        {
            _nodesByView = new Dictionary<BaseView, TreeNode>();

            InitializeComponent();
        }

        internal void SetRoot(BaseView rootView)
        {
            _rootView = rootView;
            FillNodesFromRoot();
        }

        private void FillNodesFromRoot()
        {
            // RemoveNode unsubscribes and unmaps the old tree, but the root has no Parent, so it
            // is not detached there; Clear removes it.
            if (treeView.Nodes.Count > 0)
                RemoveNode(treeView.Nodes[0]);

            treeView.Nodes.Clear();
            treeView.Nodes.Add(GetNewNode(_rootView));
        }

        private TreeNode GetNewNode(BaseView view)
        {
            // Children are built first, depth first, and a view with null Children becomes a leaf.
            var nodes = view.Children?.Select(GetNewNode).ToArray() ?? new TreeNode[0];
            var node = new TreeNode(string.Empty, nodes) {Tag = view};
            view.PropertyChanged += Node_PropertyChanged;
            _nodesByView.Add(view, node);

            SetText(node, view);

            return node;
        }

        /// <summary>
        /// Any property change updates only the sender's node, and BeginUpdate/EndUpdate hold
        /// repainting until it is done. A sender that is not in the map throws
        /// KeyNotFoundException.
        /// </summary>
        private void Node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            treeView.BeginUpdate();
            try
            {
                var view = (BaseView) sender;
                UpdateNode(_nodesByView[view]);
            }
            finally
            {
                treeView.EndUpdate();
            }
        }

        private void RemoveNode(TreeNode node)
        {
            var view = (BaseView) node.Tag;
            _nodesByView.Remove(view);
            view.PropertyChanged -= Node_PropertyChanged;

            // The child list is copied first because each recursive call removes a node from this
            // collection.
            foreach (TreeNode n in node.Nodes.Cast<TreeNode>().ToArray())
            {
                if (n != null)
                    RemoveNode(n);
            }

            node.Parent?.Nodes.Remove(node);
        }

        private void UpdateNode(TreeNode node)
        {
            var view = (BaseView) node.Tag;

            SetText(node, view);

            // Unlike GetNewNode, this step uses Children without a null check.
            var children = view.Children;

            var removed = node.Nodes
                .Cast<TreeNode>()
                .Where(n => !children.Contains((BaseView) n?.Tag))
                .ToArray();

            // Tag and view are compared by reference, so a new view instance always gets a new
            // node.
            var added = children
                .Where(c => node.Nodes.Cast<TreeNode>().All(n => n.Tag != c))
                .ToArray();

            foreach (var n in removed)
            {
                RemoveNode(n);
            }

            foreach (var child in added)
            {
                node.Nodes.Add(GetNewNode(child));
            }

            // Added nodes were appended at the end, so this loop moves each node to its view's
            // position. For example, nodes [A,B,C] with children [C,A,D] become [A,C] after the
            // removal and [A,C,D] after the addition. At i=0, C moves from 1 to 0, giving [C,A,D].
            for (int i = 0; i < children.Count; i++)
            {
                var childNode = node.Nodes.Cast<TreeNode>().First(n => n.Tag == children[i]);
                int index = node.Nodes.IndexOf(childNode);
                if (index != i)
                {
                    node.Nodes.RemoveAt(index);
                    node.Nodes.Insert(i, childNode);
                }
            }
        }

        private void OnViewSelected(BaseView view)
        {
            ViewSelected?.Invoke(this, view);
        }

        private void SetText(TreeNode node, BaseView view)
        {
            var text = view.ToString();
            // A view with an empty label is shown as "<Empty>".
            if (string.IsNullOrEmpty(text))
                text = "<Empty>";

            node.Text = text;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnViewSelected((BaseView) e.Node.Tag);
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView.SelectedNode = treeView.GetNodeAt(e.X, e.Y) ?? treeView.SelectedNode;

                var node = treeView.SelectedNode;
                if (node != null)
                {
                    var view = (BaseView) node.Tag;

                    var actions = view.Actions;
                    // A view without actions gets no new menu, so the node keeps any menu it had
                    // before.
                    if (actions.Any())
                    {
                        var strip = new ContextMenuStrip();
                        foreach (var action in actions)
                        {
                            // Each handler captures its own action and the view that was
                            // right-clicked.
                            strip.Items.Add(action.Name, null, (o, args) => action.Execute(view));
                        }

                        node.ContextMenuStrip?.Dispose();
                        node.ContextMenuStrip = strip;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            treeView = new TreeView();
            SuspendLayout();

            treeView.Dock = DockStyle.Fill;
            treeView.Location = new Point(0, 0);
            treeView.Name = "treeView";
            treeView.Size = new Size(407, 346);
            treeView.TabIndex = 0;
            treeView.AfterSelect += treeView_AfterSelect;
            treeView.MouseDown += treeView_MouseDown;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeView);
            DoubleBuffered = true;
            Name = "TemplateTree";
            Size = new Size(407, 346);
            ResumeLayout(false);
        }
    }
}
