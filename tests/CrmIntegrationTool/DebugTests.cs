/*
 * Drives the editor's debug lookup against a FakeCrm on the local machine. Run sets the number,
 * the compare length and a typed ApiKey on the template's ParameterValuesView, then calls
 * LookupByNumber with a CrmProcessorStandaloneFactory and returns the session view. One test
 * inspects what the session recorded and deletes it. The other shows the session panel in a form
 * and uses the response tree's context menu to add a rule and a variable to the scenario.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool;
using CrmIntegrationTool.Controls;
using CrmIntegrationTool.Forms;
using CrmIntegrationTool.ViewModel;
using CrmIntegrationTool.ViewModel.Debug;
using Tests.CrmIntegration;
using Xunit;

namespace Tests.CrmIntegrationTool
{
    /// <summary>
    /// A debug run started from the template's parameter-values node against a CRM on 127.0.0.1,
    /// and the session it leaves in the tree.
    /// </summary>
    public class DebugTests
    {
        /// <summary>
        /// The Default 'default' differs from the typed "typed", so the request header shows which
        /// of the two was used.
        /// </summary>
        private static string Template(string url) => $@"<Crm Name='Test' Country='US'>
  <Number Prefix='AsIs' MaxLength='' />
  <Parameters><Parameter Name='ApiKey' Type='String' Title='API key' Default='default' /></Parameters>
  <Scenarios>
    <Scenario Type='REST'>
      <Request Url='{url}contacts?phone=[Number]' RequestType='Get' ResponseType='Json'>
        <Headers><Value Key='X-Key'>[ApiKey]</Value></Headers>
      </Request>
      <Rules><Rule Type='Any'>contacts.id</Rule></Rules>
      <Variables>
        <Variable Name='First' Path='contacts.first' />
        <Variable Name='Phone' Path='contacts.phone' />
      </Variables>
      <Outputs>
        <Output Type='FirstName' Value='[First]' />
        <Output Type='PhoneMobile' Value='[Phone]' />
      </Outputs>
    </Scenario>
  </Scenarios>
</Crm>";

        private const string Reply = "{\"contacts\":[{\"id\":7,\"first\":\"Ann\",\"last\":\"Lee\",\"phone\":\"+1 555 0100\"}]}";

        /// <summary>
        /// Runs a lookup of +15550100 with the API key typed as "typed" and returns the session's view.
        /// </summary>
        private static DebugSessionView Run(TemplateView templateView, out ParameterValuesView values)
        {
            values = templateView.Children.OfType<ParameterValuesView>().Single();
            // The request text below keeps the whole number +15550100, so no prefix or length cut
            // is applied to it.
            values.Number = "+15550100";
            values.MaxCompareLength = 9;
            // ApiKey is set through the view's property descriptor, the way the property grid sets
            // it.
            values.GetProperties().Find("ApiKey", false).SetValue(values, "typed");
            using (var factory = new CrmProcessorStandaloneFactory())
            {
                // Off the test thread, whose synchronization context may wait for it.
                var view = values;
                // GetResult blocks until the lookup ends, and only then is the factory disposed.
                return Task.Run(() => view.LookupByNumber(factory)).GetAwaiter().GetResult();
            }
        }

        [Fact]
        public void LookupRecordsTheRequestResponseAndVariablesAndDeleteRemovesTheSession()
        {
            using (var crm = new FakeCrm().Reply(Reply))
            {
                var view = Run(new TemplateView(CrmTestHost.Template(Template(crm.Url))), out var values);

                // The typed value overrides the parameter's Default.
                Assert.Equal("typed", crm.Requests.Single().Headers["X-Key"]);
                var session = (DebugSession)view.Object;
                Assert.Equal("Ann", session.Result.Single().FirstName);
                var scenario = session.ScenarioSessions.Single();
                // RequestText is the URL with [Number] replaced.
                Assert.Equal(crm.Url + "contacts?phone=+15550100", scenario.RequestText);
                Assert.Equal(Reply, scenario.ResponseText);
                // The reply is kept as a tree: an array under Childs, fields under Properties.
                Assert.Equal("Lee", scenario.Response.Properties["contacts"].Childs[0].Properties["last"].Value);
                // Variable values are recorded for each record, in the template's variable order.
                Assert.Equal(new[] { "First=Ann", "Phone=+1 555 0100" }, scenario.Variables.Single().Variables.Select(v => v.VariableName + "=" + v.Value));
                // The session view hangs under the values node until its Delete action removes it.
                Assert.Same(view, Assert.Single(values.Children));

                view.Actions.Single(a => a.Name == "Delete").Execute(view);
                Assert.Empty(values.Children);
            }
        }

        [Fact]
        public void RuleAndVariableAddedFromTheResponseTreeGoIntoTheScenario()
        {
            using (var crm = new FakeCrm().Reply(Reply))
            {
                var templateView = new TemplateView(CrmTestHost.Template(Template(crm.Url)));
                var scenario = templateView.Template.Scenarios[0];
                // The panel is shown in a form so that its controls exist and tree nodes have the
                // bounds the right-click needs.
                var panel = Run(templateView, out _).GetPanel();
                using (var form = new Form())
                {
                    panel.Dock = DockStyle.Fill;
                    form.Controls.Add(panel);
                    form.Show();
                    var tree = WizardTests.All(panel).OfType<ResponseTree>().Single();

                    // A node's text is the field, its value and, in parentheses, the variable that
                    // already reads it.
                    ChooseFromMenu(tree, "first = 'Ann' (First)", "Add Rule...");
                    ChooseFromMenu(tree, "last = 'Lee'", "Add Variable...");
                }

                // The new rule goes to the end of the first group as Equals with the node's value.
                // The variable is named after the field and holds its full path, and the LastName
                // chosen in the dialog becomes an output reading [last].
                var rule = scenario.RuleGroups[0].Rules.Last();
                Assert.Equal(("contacts.first", MatchingType.Equals, "Ann"), (rule.Path, rule.MatchingType, rule.Ethalon));
                Assert.Equal("last=contacts.last", scenario.Variables.Last().Name + "=" + scenario.Variables.Last().Path);
                Assert.Equal("LastName=[last]", scenario.Outputs.Items.Last().OutputType + "=" + scenario.Outputs.Items.Last().Value);
            }
        }

        /// <summary>
        /// Right-clicks the node, picks the menu item and accepts the dialog it opens; a new
        /// variable gets the LastName output.
        /// </summary>
        private static void ChooseFromMenu(ResponseTree tree, string nodeText, string item)
        {
            var treeView = WizardTests.All(tree).OfType<TreeView>().Single();
            treeView.ExpandAll();
            var node = Nodes(treeView.Nodes).Single(n => n.Text == nodeText);
            treeView.SelectedNode = node;
            // OnMouseDown is protected, so a right press two pixels inside the node is raised
            // through reflection before the node's menu is used.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(treeView, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });

            // PerformClick opens the dialog modally and blocks here. A Windows Forms timer ticks
            // on the dialog's own message loop, so it can find the dialog and accept it. Ticks
            // that fire before the dialog opens do nothing.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f is NewRuleForm || f is NewVariableForm);
                if (dialog is NewVariableForm)
                    WizardTests.All(dialog).OfType<ComboBox>().Single().SelectedItem = "LastName";
                if (dialog != null)
                {
                    timer.Stop();
                    // Setting DialogResult on a modal form closes it, which lets PerformClick
                    // return.
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            node.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
        }

        /// <summary>
        /// Flattens the tree pre-order, so nodes of every depth are searched.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
    }
}
