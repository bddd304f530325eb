/*
 * Tests the template editor through a real MainForm. Each test writes Template to a temp file,
 * opens it in the constructor, and Dispose disposes the form and deletes the file; xUnit makes one
 * instance per test. Tree prints the text of every node in the form's treeView, so assertions
 * compare the model with what is shown. View and Act find a view by its text and run one of its
 * named actions. The tests cover loading, editing and saving, adding, cloning and removing,
 * reordering, moving outputs, and a tree update that throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool;
using CrmIntegrationTool.Controls;
using CrmIntegrationTool.ViewModel;
using Xunit;

namespace Tests.CrmIntegrationTool
{
    /// <summary>
    /// The editor as the program joins it: a MainForm opens a template file into a TemplateView,
    /// the TemplateTree mirrors it, and the views' actions and setters change what is saved.
    /// </summary>
    public class TemplateEditorTests : IDisposable
    {
        /// <summary>
        /// CatalogueTests and ConverterTests share this text, and CatalogueTests replaces
        /// Version='3' by exact match, so that attribute must stay as written. It has two scenarios
        /// of different types, and one variable with a filter.
        /// </summary>
        internal const string Template = @"<Crm Name='Sample' Country='US' Version='3'>
  <Number Prefix='AsIs' MaxLength='10' />
  <Connection MaxConcurrentRequests='2' />
  <Parameters>
    <Parameter Name='ApiKey' Type='String' Title='API key' />
    <Parameter Name='Domain' Type='String' Title='Domain' />
  </Parameters>
  <Authentication Type='No' />
  <Scenarios>
    <Scenario Id='Lookup' Type='REST'>
      <Request Url='https://[Domain]/contacts?phone=[Number]' RequestType='Get' ResponseType='Json'>
        <Headers><Value Key='X-Key'>[ApiKey]</Value></Headers>
      </Request>
      <Rules><Rule Type='Any'>contacts.id</Rule></Rules>
      <Variables>
        <Variable Name='First' Path='contacts.first' />
        <Variable Name='Id' Path='contacts.id'><Filter><Rule Type='Equals' Ethalon='7'>contacts.id</Rule></Filter></Variable>
      </Variables>
      <Outputs>
        <Output Type='FirstName' Value='[First]' />
        <Output Type='ContactUrl' Value='https://[Domain]/c/[Id]' />
      </Outputs>
    </Scenario>
    <Scenario Id='LookupByEmail' Type='SQLDatabase'>
      <Query DatabaseType='MySQL' Statement='SELECT id FROM contacts' />
      <Outputs><Output Type='EntityId' Value='[id]' /></Outputs>
    </Scenario>
  </Scenarios>
</Crm>";

        private readonly string _file = Path.GetTempFileName();
        /// <summary>
        /// Opening happens in the constructor, so each test starts from a freshly loaded, unchanged
        /// template.
        /// </summary>
        private readonly MainForm _form = new MainForm();

        public TemplateEditorTests()
        {
            File.WriteAllText(_file, Template);
            _form.OpenTemplate(_file);
        }

        public void Dispose()
        {
            _form.Dispose();
            File.Delete(_file);
        }

        private TemplateView Root => _form.TemplateView;

        /// <summary>
        /// Returns null when no view has that text or the view found is of another type.
        /// </summary>
        private T View<T>(string text) where T : BaseView => Find(Root, text) as T;

        private static BaseView Find(BaseView view, string text) =>
            view.ToString() == text ? view : view.Children.Select(c => Find(c, text)).FirstOrDefault(v => v != null);

        /// <summary>
        /// Runs the first action with that name and throws if there is none.
        /// </summary>
        private static void Act(BaseView view, string action) => view.Actions.First(a => a.Name == action).Execute(view);

        private string Tree()
        {
            var text = new StringBuilder();
            // Each level is indented two more spaces and lines end in a bare '\n', so the expected
            // text below has '\r' removed before the comparison.
            void Write(TreeNodeCollection nodes, string indent)
            {
                foreach (TreeNode node in nodes)
                {
                    text.Append(indent).Append(node.Text).Append('\n');
                    Write(node.Nodes, indent + "  ");
                }
            }
            // Controls.Find searches child controls at every depth, and Single requires exactly
            // one control named treeView.
            Write(((TreeView)_form.Controls.Find("treeView", true).Single()).Nodes, "");
            return text.ToString();
        }

        [Fact]
        public void OpenedTemplateGivesTheTreeThatTheTemplateTreeShows()
        {
            // A rule shows as path, type and Ethalon. A scenario without rules or variables still
            // gets those nodes, and Parameter Values comes last.
            Assert.Equal(
@"Sample
  Parameters
    ApiKey (API key)
    Domain (Domain)
  Authentication
  Scenarios
    Lookup
      Rules
        Group
          contacts.id Any
      Variables
        First
        Id
          Filter
            contacts.id Equals 7
      Outputs
        FirstName
        ContactUrl
    LookupByEmail
      Rules
      Variables
      Outputs
        EntityId
  Parameter Values
".Replace("\r", ""), Tree());
        }

        [Fact]
        public void ChangesThroughTheViewsAndTheScenarioPanelAreSavedAndReadBack()
        {
            Root.Name = "Renamed";
            var scenario = View<ScenarioView>("LookupByEmail");
            scenario.Type = ScenarioType.NoSQLDatabase;
            // The panel of a NoSQL scenario edits its connection string and command.
            var boxes = scenario.GetPanel().Controls.Find("textBox", true);
            // The second box is the command, as the read-back of Command.Command below confirms.
            boxes[1].Text = "{\"email\":\"[Email]\"}";
            // Any change marks the view dirty and appends " *" to the title; saving clears both.
            Assert.True(Root.IsDirty);
            Assert.EndsWith(" *", _form.Text);

            var saved = Path.GetTempFileName();
            try
            {
                _form.SaveTemplate(saved);
                Assert.False(Root.IsDirty);
                Assert.DoesNotContain("*", _form.Text);

                // The scenario type is written out by its enum name.
                Assert.Contains("Type=\"NoSQLDatabase\"", File.ReadAllText(saved));
                using (var stream = File.OpenRead(saved))
                {
                    var template = CrmTemplateFuncs.Read(stream);
                    Assert.Equal("Renamed", template.Name);
                    Assert.Equal("{\"email\":\"[Email]\"}", template.Scenarios[1].Command.Command);
                    // Parts that were never edited, such as Lookup's header, survive the round
                    // trip.
                    Assert.Equal("[ApiKey]", template.Scenarios[0].Request.Headers.Single().Value);
                }
            }
            finally
            {
                File.Delete(saved);
            }
        }

        [Fact]
        public void AddCloneAndRemoveChangeTheTemplateAndTheTree()
        {
            // Root's children are Parameters, Authentication and Scenarios, in that order.
            var scenarios = (ScenariosView)Root.Children[2];
            // The new scenario is appended with no Id and appears in the tree as <Empty>.
            Act(scenarios, "Add");
            Assert.Equal(3, Root.Template.Scenarios.Length);
            Assert.Contains("    <Empty>\n      Rules\n", Tree());

            // The clone goes to the end, after the new scenario, at index 3. It is a deep copy:
            // the same Id and values, but its own Request object.
            Act(View<ScenarioView>("Lookup"), "Clone");
            var clone = Root.Template.Scenarios[3];
            var original = Root.Template.Scenarios[0];
            Assert.Equal("Lookup", clone.Id);
            Assert.NotSame(original.Request, clone.Request);
            Assert.Equal(original.Request.Url, clone.Request.Url);
            Assert.Equal("X-Key", clone.Request.Headers.Single().Key);
            Assert.Equal("contacts.id", clone.RuleGroups.Single().Rules.Single().Path);
            Assert.Equal(new[] { "First", "Id" }, clone.Variables.Select(v => v.Name));
            Assert.Equal(new[] { "FirstName", "ContactUrl" }, clone.Outputs.Items.Select(o => o.OutputType));

            // Removing Lookup leaves LookupByEmail, the unnamed scenario and the clone, and the
            // tree follows that order.
            scenarios.Remove(scenarios.Items[0]);
            Assert.Equal(new[] { "LookupByEmail", null, "Lookup" }, Root.Template.Scenarios.Select(s => s.Id));
            Assert.StartsWith("    LookupByEmail\n", Tree().Split(new[] { "  Scenarios\n" }, StringSplitOptions.None)[1]);
        }

        [Fact]
        public void UpAndDownMoveAnItemInTheTemplateAndTheTreeButNotPastTheEnds()
        {
            var parameters = (ParametersView)Root.Children[0];
            // Up on the first item and Down on the last change nothing.
            Act(parameters.Items[0], "Up");
            Act(parameters.Items[1], "Down");
            Assert.Equal(new[] { "ApiKey", "Domain" }, Root.Template.Parameters.Select(p => p.Name));

            Act(parameters.Items[0], "Down");
            Assert.Equal(new[] { "Domain", "ApiKey" }, Root.Template.Parameters.Select(p => p.Name));
            Assert.Contains("  Parameters\n    Domain (Domain)\n    ApiKey (API key)\n", Tree());

            Act(parameters.Items[1], "Up");
            Assert.Equal(new[] { "ApiKey", "Domain" }, Root.Template.Parameters.Select(p => p.Name));
        }

        /// <summary>
        /// A bare view whose Children is the list given. Change raises the notice that makes the
        /// tree rebuild that node.
        /// </summary>
        private class StubView : BaseView
        {
            public readonly List<BaseView> Items;
            public StubView(List<BaseView> items) : base(null, null) => Items = items;
            public override List<BaseView> Children => Items;
            public void Change() => OnPropertyChanged(nameof(Children));
        }

        [Fact]
        public void AChangeWhoseUpdateThrowsLeavesTheTreeShowingLaterChanges()
        {
            // A null Children list builds a leaf, but a change of it fails in the update.
            var leaf = new StubView(null);
            var root = new StubView(new List<BaseView> { leaf });
            using (var form = new Form())
            {
                var tree = new TemplateTree { Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                form.Show();
                tree.SetRoot(root);
                var rootNode = ((TreeView)tree.Controls[0]).Nodes[0];
                rootNode.Expand();
                // The update of the leaf throws from inside Change.
                Assert.Throws<ArgumentNullException>(() => leaf.Change());

                // A later change to the root still adds a visible node, so the failed update did
                // not stop the tree from following changes.
                root.Items.Add(new StubView(null));
                root.Change();
                Assert.True(rootNode.Nodes[1].IsVisible);
            }
        }

        [Fact]
        public void MovingOutputsToAnotherScenarioEmptiesTheSourceAndChainsItToTheTarget()
        {
            // A scenario's children are Rules, Variables and Outputs; outputs are never offered a
            // move to their own scenario.
            var outputs = (OutputsView)View<ScenarioView>("Lookup").Children[2];
            Assert.DoesNotContain(outputs.Actions, a => a.Name == "Move to: Lookup");

            Act(outputs, "Move to: LookupByEmail");

            // The source's Items become null and its Next names the target. The target keeps its
            // own outputs first, then the moved ones with their values unchanged.
            var scenarios = Root.Template.Scenarios;
            Assert.Null(scenarios[0].Outputs.Items);
            Assert.Equal("LookupByEmail", scenarios[0].Outputs.Next);
            Assert.Equal(new[] { "EntityId", "FirstName", "ContactUrl" }, scenarios[1].Outputs.Items.Select(o => o.OutputType));
            Assert.Equal("https://[Domain]/c/[Id]", scenarios[1].Outputs.Items[2].Value);
            Assert.Contains("    LookupByEmail\n      Rules\n      Variables\n      Outputs\n        EntityId\n        FirstName\n        ContactUrl\n", Tree());
        }
    }
}
