/*
 * Shows a ResponseRepresentation as a tree and lets the user turn a value node into a rule, a
 * filter or a variable on the scenario. Assigning a different Representation or Variables rebuilds
 * every node through RefreshView and the recursive ProcessRepresentation, which gives each node a
 * NodeTag holding its dotted path, its value and any matching scenario variable. Selecting a node
 * copies that path into the read-only box below the tree, and a right-click builds a fresh context
 * menu from the tag. The menu actions open a dialog prefilled from the tag and push the result
 * into views found through TemplateView, so Scenario and TemplateView must be set before a value
 * node is right-clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool.Forms;
using CrmIntegrationTool.ViewModel;
using CrmIntegrationTool.ViewModel.Debug;

namespace CrmIntegrationTool.Controls
{
    public class ResponseTree : UserControl
    {
        private TemplateView _templateView;
        private ProtocolScenario _scenario;
        private ResponseRepresentation _representation;
        /// <summary>
        /// Matching results that GetVariable searches to mark leaves that are bound to a variable.
        /// </summary>
        private List<VariablesMatchingResult> _variables;
        /// <summary>
        /// Created on the first bold node, then shared by all bold nodes, and disposed in Dispose.
        /// </summary>
        private Font _boldFont;

        private IContainer components;
        private TextBox pathTextBox;
        private TreeView treeView;

        /// <summary>
        /// Per-node data for the selection and menu handlers: Value is set only on value leaves,
        /// and Variable only on property leaves that matched a scenario variable.
        /// </summary>
        private class NodeTag
        {
            public readonly string Path;
            public readonly object Value;
            public readonly ScenarioVariable Variable;

            public NodeTag(string path, object value, ScenarioVariable variable)
            {
                Path = path;
                Value = value;
                Variable = variable;
            }
        }

        public ResponseTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compared by reference, so assigning the same instance again does not rebuild the tree
        /// even if its contents changed.
        /// </summary>
        public ResponseRepresentation Representation
        {
            get => _representation;
            set
            {
                if (!ReferenceEquals(_representation, value))
                {
                    _representation = value;
                    RefreshView();
                }
            }
        }

        /// <summary>
        /// object.Equals on a List compares references, so only a different list instance, or null,
        /// triggers a rebuild.
        /// </summary>
        public List<VariablesMatchingResult> Variables
        {
            get => _variables;
            set
            {
                if (!Equals(_variables, value))
                {
                    _variables = value;
                    RefreshView();
                }
            }
        }

        /// <summary>
        /// TemplateView and Scenario do not refresh the tree; only the context menu actions read
        /// them.
        /// </summary>
        public TemplateView TemplateView
        {
            get => _templateView;
            set => _templateView = value;
        }

        public ProtocolScenario Scenario
        {
            get => _scenario;
            set => _scenario = value;
        }
        private void RefreshView()
        {
            // With a null representation the tree is left empty.
            treeView.Nodes.Clear();
            if (_representation != null)
                ProcessRepresentation(treeView.Nodes, _representation, string.Empty);
        }
        
        /// <summary>
        /// For example, ("", "data") gives "data", and ("data", "id") gives "data.id".
        /// </summary>
        private string CombinePath(string previousPath, string nodeName)
        {
            if (string.IsNullOrEmpty(previousPath))
                return nodeName;
            
            return previousPath + '.' + nodeName;
        }
        /// <summary>
        /// Each representation is handled as exactly one of value, properties or child list,
        /// checked in that order. A bare value becomes one leaf carrying the parent path. A
        /// property with a value becomes a "key = 'value'" leaf, and any other property becomes a
        /// key node that is filled by recursion. List items become "[i]" nodes that keep the parent
        /// path, so indices never enter a path: the "name" property of both items[0] and items[1]
        /// gets the path "items.name".
        /// </summary>
        private void ProcessRepresentation(TreeNodeCollection toCollection, ResponseRepresentation representation, string previousPath)
        {
            if (representation.Value != null)
            {
                var node = toCollection.Add(representation.Value.ToString());
                node.Tag = new NodeTag(previousPath, representation.Value, null);
            }
            else if (representation.Properties != null)
            {
                foreach (var pair in representation.Properties)
                {
                    var currentPath = CombinePath(previousPath, pair.Key);

                    if (pair.Value.Value != null)
                    {
                        var node = toCollection.Add($"{pair.Key} = '{pair.Value.Value}'");
                        var variable = GetVariable(pair.Value, currentPath);

                        if (variable != null)
                        {
                            // The bold font is built once from the tree's own font and reused for
                            // every later match.
                            node.NodeFont = _boldFont ??= new Font(treeView.Font, FontStyle.Bold);
                            node.Text += $" ({variable.Name})";
                        }

                        node.Tag = new NodeTag(currentPath, pair.Value.Value, variable);
                    }
                    else
                    {
                        var node = toCollection.Add(pair.Key ?? "");
                        node.Tag = new NodeTag(currentPath, null, null);

                        ProcessRepresentation(node.Nodes, pair.Value, currentPath);
                    }
                }
            }
            else if (representation.Childs != null)
            {
                for (int i = 0; i < representation.Childs.Count; i++)
                {
                    var c = representation.Childs[i];
                    
                    var node = toCollection.Add($"[{i}]");
                    // An index node reuses the collection's path, so selecting it shows the path
                    // of the list itself.
                    node.Tag = new NodeTag(previousPath, null, null);
                    
                    ProcessRepresentation(node.Nodes, c, previousPath);
                }
            }
        }

        /// <summary>
        /// Flattens all matching results and takes the first variable whose Path equals the node
        /// path, or whose Path plus "." plus its Value equals it, ignoring case, and whose
        /// MatchingPath resolves the path segments to this same representation. For example, Path
        /// "data" with Value "id" matches node path "data.id". Any exception during the lookup
        /// yields null, and the node is then simply not bolded.
        /// </summary>
        private ScenarioVariable GetVariable(ResponseRepresentation representation, string path)
        {
            if (_variables == null)
                return null;

            try
            {
                return _variables
                    .SelectMany(v => v.Variables)
                    .FirstOrDefault(v =>
                        (v.Path.Equals(path, StringComparison.CurrentCultureIgnoreCase) ||
                        (v.Path + "." + v.Value).Equals(path, StringComparison.CurrentCultureIgnoreCase)) &&
                        v.MatchingPath?.GetRepresentation(path.Split('.')) == representation)
                    ?.Variable;
            }
            catch
            {
                return null;
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            pathTextBox.Text = ((NodeTag) e.Node.Tag).Path;
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Moves the selection to the clicked node; a click on empty space keeps the
                // previous selection.
                treeView.SelectedNode = treeView.GetNodeAt(e.X, e.Y) ?? treeView.SelectedNode;

                var node = treeView.SelectedNode;
                if (node != null)
                {
                    var tag = (NodeTag) node.Tag;

                    var contextMenu = new ContextMenuStrip();

                    // Only value nodes get Add Rule, Add Variable (when the node is not bound yet)
                    // and a Filter submenu listing the scenario variables sorted by name.
                    if (tag.Value != null)
                    {
                        contextMenu.Items.Add("Add Rule...", null, (o, args) => AddRule(tag));
                        if (tag.Variable == null)
                            contextMenu.Items.Add("Add Variable...", null, (o, args) => AddVariable(tag));

                        var filter = (ToolStripMenuItem) contextMenu.Items.Add("Filter");
                        if (_scenario.Variables != null)
                        {
                            foreach (var variable in _scenario.Variables.OrderBy(v => v.Name))
                            {
                                filter.DropDownItems.Add(variable.Name, null, (o, args) => AddFilter(variable, tag));
                            }
                        }
                    }

                    // Every node gets Collapse or Expand, and Expand opens all of its descendants.
                    if (node.IsExpanded)
                        contextMenu.Items.Add("Collapse", null, (o, args) => node.Collapse());
                    else
                        contextMenu.Items.Add("Expand", null, (o, args) => node.ExpandAll());

                    // A new menu is built on each right-click, so the node's previous menu is
                    // disposed before it is replaced.
                    node.ContextMenuStrip?.Dispose();
                    node.ContextMenuStrip = contextMenu;
                }
            }
        }

        /// <summary>
        /// Opens the rule dialog with the node path, an Equals match and the node value as text as
        /// the ethalon, then returns the rule on OK and null otherwise. It is reached only from
        /// value nodes, so tag.Value is not null here.
        /// </summary>
        private MatchingRule GetRule(NodeTag tag)
        {
            using (var form = new NewRuleForm())
            {
                form.Rule.Path = tag.Path;
                form.Rule.MatchingType = MatchingType.Equals;
                form.Rule.Ethalon = tag.Value.ToString();
                if (form.ShowDialog() == DialogResult.OK)
                    return form.Rule;
            }

            return null;
        }

        private void AddFilter(ScenarioVariable variable, NodeTag tag)
        {
            var rule = GetRule(tag);
            if (rule != null)
            {
                // The view found for the chosen variable is cast to VariableView, and the rule is
                // added to that view's rule group.
                var view = _templateView.FindForObject(variable);
                ((VariableView)view).RuleGroupView.Add(rule);
            }
        }

        /// <summary>
        /// Rules always go into the scenario's first rule group.
        /// </summary>
        private void AddRule(NodeTag tag)
        {
            var rule = GetRule(tag);
            if (rule != null)
            {
                // With no groups, an empty group is first added through the scenario's
                // RuleGroupsView. RuleGroups[0] is read right after, so that add must reach the
                // scenario's array.
                if (_scenario.RuleGroups == null || _scenario.RuleGroups.Length == 0)
                {
                    _templateView.FindForObject(_scenario).Children
                        .OfType<RuleGroupsView>()
                        .First()
                        .Add(new MatchingRuleGroup());
                }

                var group = _scenario.RuleGroups[0];
                var view = _templateView.FindForObject(group);

                ((RuleGroupView)view)?.Add(rule);
            }
        }

        /// <summary>
        /// The variable takes the node path and, as its name, the last path segment: for example,
        /// "data.customer.id" gives "id".
        /// </summary>
        private void AddVariable(NodeTag tag)
        {
            using (var form = new NewVariableForm())
            {
                form.Variable.PathInternal = tag.Path;
                form.Variable.Name = tag.Path.Split('.').LastOrDefault();

                if (form.ShowDialog() == DialogResult.OK)
                {
                    var children = _templateView.FindForObject(_scenario).Children;

                    var variablesView = children.OfType<VariablesView>().First();
                    variablesView?.Add(form.Variable);

                    // When an output type is chosen, an output is added whose value is the
                    // variable name in brackets, such as "[id]".
                    if (form.OutputType != null)
                    {
                        var outputsView = children.OfType<OutputsView>().First();
                        outputsView.Add(new ScenarioOutput {OutputType = form.OutputType, Value = $"[{form.Variable.Name}]"});
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);

            if (disposing)
                _boldFont?.Dispose();
        }

        /// <summary>
        /// The tree fills the control, the read-only path box docks under it, and both tree
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            pathTextBox = new TextBox();
            treeView = new TreeView();
            SuspendLayout();

            pathTextBox.Dock = DockStyle.Bottom;
            pathTextBox.Location = new Point(0, 411);
            pathTextBox.Name = "pathTextBox";
            pathTextBox.ReadOnly = true;
            pathTextBox.Size = new Size(317, 20);
            pathTextBox.TabIndex = 1;

            treeView.Dock = DockStyle.Fill;
            treeView.Location = new Point(0, 0);
            treeView.Name = "treeView";
            treeView.Size = new Size(317, 411);
            treeView.TabIndex = 2;
            treeView.AfterSelect += treeView_AfterSelect;
            treeView.MouseDown += treeView_MouseDown;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeView);
            Controls.Add(pathTextBox);
            DoubleBuffered = true;
            Name = "ResponseTree";
            Size = new Size(317, 431);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
