using CrmIntegration;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CrmIntegrationTool.Wizard
{
    /// <summary>
    /// Maps the contact in a lookup or creation response to the template's outputs: one JSON path
    /// per WizardResponseFields member. The wizard host hands the mapping to the
    /// IContactResponsePage shown just before this page.
    /// </summary>
    public class ContactResponseControl : UserControl, IWizardPage
    {
        /// <summary>
        /// Variable and output name of each WizardResponseFields member, in the enum's order.
        /// </summary>
        private static readonly string[] OutputNames =
        {
            nameof(OutputType.EntityId), nameof(OutputType.FirstName), nameof(OutputType.LastName), nameof(OutputType.CompanyName),
            nameof(OutputType.Email), nameof(OutputType.PhoneBusiness), nameof(OutputType.PhoneBusiness2), nameof(OutputType.PhoneMobile),
            nameof(OutputType.PhoneMobile2), nameof(OutputType.ContactUrl), "CustomValue"
        };

        private readonly TextBox[] boxes = new TextBox[OutputNames.Length];
        private readonly RichTextBox txtResponseHelp = new RichTextBox { Location = new Point(560, 112), Size = new Size(360, 500), ReadOnly = true, TabStop = false };
        private readonly Label lblIdValidation = new Label { Location = new Point(58, 600), AutoSize = true, ForeColor = Color.Red, Text = "The field is required.", Visible = false };

        public ContactResponseControl(string response)
        {
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(952, 751);
            for (int i = 0; i < boxes.Length; i++)
            {
                var field = (WizardResponseFields)i;
                Controls.Add(new Label { Location = new Point(58, 115 + i * 44), AutoSize = true, Text = "Contact " + field.GetFriendlyName() + ":" });
                var box = boxes[i] = new TextBox { Name = "txt" + field, Location = new Point(250, 112 + i * 44), Size = new Size(290, 27), ForeColor = Color.Gray, Text = Sample(field) };
                box.Enter += (sender, e) => TxtWatermark_Enter(box, field);
                box.Leave += (sender, e) => TxtWatermark_Leave(box, field);
                Controls.Add(box);
            }

            Controls.Add(txtResponseHelp);
            Controls.Add(lblIdValidation);
            WizardHelper.SetJsonHelpText(txtResponseHelp, WizardResponseFields.Id);

            var panel = new WizardPagePanel
            {
                Title = "Contact fields in the " + response + " response",
                Subtitle = "Specify the JSON path of each contact field in the " + response + " response; fields left empty are not mapped. Learn more here",
                SubtitleLink = "here",
                SubtitleLinkTarget = "https://www.vendor.example/docs/crm-integration/"
            };
            Controls.Add(panel);
            panel.SendToBack();
        }

        private static string Sample(WizardResponseFields field) => "contact." + field.GetCode();

        /// <summary>
        /// As on the other pages, Tag holds what the user typed while Text may show the gray
        /// sample, so an untouched field maps nothing.
        /// </summary>
        private void TxtWatermark_Enter(TextBox textBox, WizardResponseFields field)
        {
            WizardHelper.SetJsonHelpText(txtResponseHelp, field);
            textBox.ForeColor = Color.Black;
            if (string.IsNullOrEmpty(textBox.Tag as string))
                textBox.Text = string.Empty;
            else
                textBox.SelectAll();
        }

        private void TxtWatermark_Leave(TextBox textBox, WizardResponseFields field)
        {
            textBox.Tag = textBox.Text;
            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.ForeColor = Color.Gray;
                textBox.Text = Sample(field);
            }
        }

        public void FocusFirstControl() => boxes[0].Focus();

        /// <summary>
        /// The id is required: its path is the rule that finds each contact in the response.
        /// </summary>
        public bool ValidateBeforeMovingToNext()
        {
            lblIdValidation.Visible = string.IsNullOrWhiteSpace(boxes[0].Tag as string);
            return !lblIdValidation.Visible;
        }

        public int GetPagesToSkip() => 0;

        /// <summary>
        /// The mapping reaches the template through GetMapping and the page before this one.
        /// </summary>
        public void UpdateTemplate(CrmIntegrationTemplate template)
        {
        }

        /// <summary>
        /// One rule group that matches each contact by its id path, a variable and an output for
        /// every mapped field, and the entity type that journaling reads back with the id.
        /// </summary>
        public void GetMapping(List<MatchingRuleGroup> rules, List<ScenarioVariable> variables, List<ScenarioOutput> outputs)
        {
            rules.Add(new MatchingRuleGroup { Rules = new[] { new MatchingRule { MatchingType = MatchingType.Any, Path = boxes[0].Text } } });
            for (int i = 0; i < boxes.Length; i++)
                WizardHelper.AddVariableAndOutput(variables, outputs, boxes[i], OutputNames[i]);
            outputs.Add(new ScenarioOutput { OutputType = nameof(OutputType.EntityType), Value = "Contact" });
        }
    }
}
