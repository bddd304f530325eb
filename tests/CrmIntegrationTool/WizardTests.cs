/*
 * Drives the wizard window through its pages as a user would: it types into text boxes, ticks
 * boxes and presses Next, Back and Finish, then checks the template that Finish builds. The
 * helpers search the whole control tree, so each page is found by its type and its position among
 * pages of that type, however deeply it is nested. FillLookup fills the name page, the lookup page
 * and the lookup response page, pressing Next after each one. The tests rely on each Next moving
 * to the page filled next. The first test also writes the finished template to XML, reads it back
 * and writes it again, then compares both byte arrays.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool.Forms;
using CrmIntegrationTool.Wizard;
using Xunit;

namespace Tests.CrmIntegrationTool
{
    /// <summary>
    /// The wizard as MainForm's New opens it: input typed into its pages, Next, Back and Finish
    /// pressed on the host.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Yields every descendant depth-first, each control followed by its own descendants; the
        /// control passed in is not itself included.
        /// </summary>
        internal static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// The index counts controls of type T in that depth-first order, so index 1 of
        /// ContactResponseControl is the second response page, the one that follows contact
        /// creation.
        /// </summary>
        private static T Page<T>(Control wizard, int index = 0) => All(wizard).OfType<T>().ElementAt(index);

        /// <summary>
        /// Single throws when no control, or more than one, inside the page carries that name.
        /// </summary>
        private static T Find<T>(Control page, string name) where T : Control => All(page).OfType<T>().Single(c => c.Name == name);

        /// <summary>
        /// As a user leaves a box: Tag holds the typed text, which the pages' checks read.
        /// </summary>
        private static void Type(Control page, string name, string text)
        {
            var box = Find<TextBox>(page, name);
            box.Text = text;
            box.Tag = text;
        }

        /// <summary>
        /// Takes the first button anywhere in the form whose caption matches, so each caption must
        /// lead to the single host button meant.
        /// </summary>
        internal static void Click(Control form, string text) => All(form).OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary>
        /// After the third Next, the contact creation page is expected to be showing, and both
        /// tests continue from there.
        /// </summary>
        private static void FillLookup(WizardForm wizard)
        {
            Type(Page<Page02AuthenticationControl>(wizard), "txtName", "Test CRM");
            Click(wizard, "Next >");
            Type(Page<Page03ContactLookupControl>(wizard), "txtLookupByNumberApiUrl", "https://crm.example/find?phone=[Number]");
            Type(Page<Page03ContactLookupControl>(wizard), "txtLookupByEmailApiUrl", "https://crm.example/find?email=[Email]");
            Click(wizard, "Next >");
            Type(Page<ContactResponseControl>(wizard), "txtId", "contact.id");
            Type(Page<ContactResponseControl>(wizard), "txtFirstName", "contact.firstname");
            Click(wizard, "Next >");
        }

        [Fact]
        public void FinishBuildsTheTemplateOfTheShownPagesAndItReadsBackFromXml()
        {
            using (var wizard = new WizardForm())
            {
                // Shows the form so that its pages and buttons become visible before any button is
                // clicked.
                wizard.Show();
                FillLookup(wizard);
                var creation = Page<Page04ContactCreationControl>(wizard);
                // Ticking creation adds the creation response page to the path; the second test
                // leaves it off and goes straight to call journaling.
                Find<CheckBox>(creation, "chkEnableContactCreation").Checked = true;
                Type(creation, "txtApiUrl", "https://crm.example/create");
                // Holds a quoted placeholder, a bare placeholder and a null, which become the
                // three PostValues checked near the end.
                Type(creation, "txtRequestData", "{\"name\": \"[CreateContactFirstName]\", \"phone\": [Number], \"note\": null}");
                Click(wizard, "Next >");
                Type(Page<ContactResponseControl>(wizard, 1), "txtId", "created.id");
                for (int i = 0; i < 3; i++)
                    Click(wizard, "Next >");
                Click(wizard, "Finish");

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                var xml = Xml(wizard.Template);
                var template = CrmTemplateFuncs.Read(new MemoryStream(xml));
                // Equal bytes after a second write mean Read restored everything that Write
                // stores.
                Assert.Equal(xml, Xml(template));

                Assert.Equal("Test CRM", template.Name);
                Assert.Equal(new[] { "UserName", "Password", "CreateContactEnabled", "CreateOnCallDirection", "CreateContactFirstName", "CreateContactLastName" }, template.Parameters.Select(p => p.Name));
                Assert.Equal(AuthenticationType.Basic, template.Authentication.Type);
                Assert.Equal("[UserName]:[Password]", Assert.Single(template.Authentication.Values));
                // The number lookup scenario carries the empty Id; the email lookup and the
                // creation scenarios follow it.
                Assert.Equal(new[] { "", "LookupByEmail", "CreateContactRecord" }, template.Scenarios.Select(s => s.Id));

                // Both lookup scenarios share the one lookup response page, so each one has the
                // same rule, variables and outputs.
                foreach (var lookup in template.Scenarios.Take(2))
                {
                    Assert.Equal((RequestType.Get, ResponseType.Json), (lookup.Request.RequestType, lookup.Request.ResponseType));
                    Assert.Equal("contact.id", lookup.RuleGroups.Single().Rules.Single().Path);
                    Assert.Equal(new[] { "EntityId=contact.id", "FirstName=contact.firstname" }, lookup.Variables.Select(v => v.Name + "=" + v.Path));
                    Assert.Equal(new[] { "EntityId=[EntityId]", "FirstName=[FirstName]", "EntityType=Contact" }, lookup.Outputs.Items.Select(o => o.OutputType + "=" + o.Value));
                }
                Assert.Equal("https://crm.example/find?email=[Email]", template.Scenarios[1].Request.Url);

                var create = template.Scenarios[2].Request;
                Assert.Equal(("https://crm.example/create", RequestType.Post, RequestEncodingType.Json), (create.Url, create.RequestType, create.RequestEncoding));
                // The null value comes out as an empty String value with 1 pass, and the quoted
                // placeholder with 2 passes.
                Assert.Equal(new[] { "name=[CreateContactFirstName] String 2", "phone=[Number] Integer 1", "note= String 1" }, create.PostValues.Values.Select(v => $"{v.Key}={v.Value} {v.ValueType} {v.Passes}"));
                Assert.Equal("created.id", template.Scenarios[2].RuleGroups.Single().Rules.Single().Path);
            }
        }

        [Fact]
        public void NextStaysOnAnInvalidPageSkipsTheCreationResponseAndBackReturns()
        {
            using (var wizard = new WizardForm())
            {
                wizard.Show();
                // With nothing typed, Next must leave the authentication page showing.
                Click(wizard, "Next >");
                Assert.True(Page<Page02AuthenticationControl>(wizard).Visible);

                FillLookup(wizard);
                // Creation was left unticked, so this Next skips the creation response page.
                Click(wizard, "Next >");
                Assert.True(Page<Page05CallJournalingControl>(wizard).Visible);
                Click(wizard, "< Back");
                Assert.True(Page<Page04ContactCreationControl>(wizard).Visible);
            }
        }

        private static byte[] Xml(CrmIntegrationTemplate template)
        {
            var stream = new MemoryStream();
            CrmTemplateFuncs.Write(stream, template);
            return stream.ToArray();
        }
    }
}
