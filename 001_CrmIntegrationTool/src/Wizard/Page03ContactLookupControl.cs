/*
 * Collects the two GET URLs the CRM is queried with to find a contact, one by phone number and one
 * by email. Each text box shows a gray default URL as a placeholder, while its Tag holds what the
 * user actually typed, and validation reads that Tag. UpdateTemplate appends two REST scenarios to
 * the template's scenario array. AddRules, AddVariables and AddOutputs then read the last two
 * entries of that array, so they find these scenarios only if UpdateTemplate ran first and nothing
 * was appended after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CrmIntegrationTool.Wizard
{
    public partial class Page03ContactLookupControl : UserControl, IWizardPage, IContactResponsePage
    {
        public Page03ContactLookupControl()
        {
            InitializeComponent();

            //Add a title panel to the users control
            WizardPagePanel panel = new WizardPagePanel()
            {
                Title = "Queries to identify the customer in CRM",
                Subtitle = "Specify the web calls in your CRM system that will identify a customer. Learn more here",
                SubtitleLink = "here",
                SubtitleLinkTarget = "https://www.vendor.example/docs/crm-integration/#h.3rs9g1tc2f8d"
            };
            // SendToBack moves the title panel behind the designer-created controls so it does not
            // cover them.
            this.Controls.Add(panel);
            panel.SendToBack();
        }

        public void FocusFirstControl()
        {
            this.txtLookupByNumberApiUrl.Focus();
        }
        /// <summary>
        /// Both fields are checked even when the first fails, so both error labels are updated in
        /// one pass.
        /// </summary>
        public bool ValidateBeforeMovingToNext()
        {
            var validated = true;

            ValidateApiUrl(txtLookupByNumberApiUrl, lblLookupByNumberApiUrlValidation, ref validated);
            ValidateApiUrl(txtLookupByEmailApiUrl, lblLookupByEmailApiUrlValidation, ref validated);

            return validated;
        }
        /// <summary>
        /// This page never asks the wizard to skip any following pages.
        /// </summary>
        public int GetPagesToSkip()
        {
            return 0;
        }

        public void UpdateTemplate(CrmIntegration.CrmIntegrationTemplate template)
        {
            // The number scenario gets an empty Id and the email scenario gets "LookupByEmail".
            // AllowEmpty is false on both outputs.
            var lookupByNumberScenario = new CrmIntegration.ProtocolScenario()
            {
                Id = string.Empty,
                ScenarioType = CrmIntegration.ScenarioType.REST,
            };

            // Splits doubled braces, so "a{{b}}" becomes "a{ {b} }". Replacement runs left to
            // right without overlap, so "{{{" becomes "{ {{". Text equals the user's Tag here
            // whenever validation passed.
            lookupByNumberScenario.Request.Url = txtLookupByNumberApiUrl.Text.Replace("{{", "{ {").Replace("}}", "} }");
            lookupByNumberScenario.Request.RequestType = CrmIntegration.RequestType.Get;
            lookupByNumberScenario.Request.ResponseType = CrmIntegration.ResponseType.Json;
            lookupByNumberScenario.Outputs.AllowEmpty = false;

            var lookupByEmailScenario = new CrmIntegration.ProtocolScenario()
            {
                Id = "LookupByEmail",
                ScenarioType = CrmIntegration.ScenarioType.REST,
            };

            lookupByEmailScenario.Request.Url = txtLookupByEmailApiUrl.Text.Replace("{{", "{ {").Replace("}}", "} }");
            lookupByEmailScenario.Request.RequestType = CrmIntegration.RequestType.Get;
            lookupByEmailScenario.Request.ResponseType = CrmIntegration.ResponseType.Json;
            lookupByEmailScenario.Outputs.AllowEmpty = false;

            // The existing scenarios are copied and these two are appended, number first, so the
            // number scenario sits at Length - 2 and the email scenario at Length - 1.
            var scenarios = new List<CrmIntegration.ProtocolScenario>(template.Scenarios);
            scenarios.Add(lookupByNumberScenario);
            scenarios.Add(lookupByEmailScenario);

            template.Scenarios = scenarios.ToArray();
        }

        public void AddRules(CrmIntegration.CrmIntegrationTemplate template, List<CrmIntegration.MatchingRuleGroup> rules)
        {
            // With fewer than two scenarios these indexes throw IndexOutOfRangeException.
            var lookupByNumberScenario = template.Scenarios[template.Scenarios.Length - 2];
            var lookupByEmailScenario = template.Scenarios[template.Scenarios.Length - 1];

            WizardHelper.AddRules(lookupByNumberScenario, rules);
            WizardHelper.AddRules(lookupByEmailScenario, rules);
        }

        public void AddVariables(CrmIntegration.CrmIntegrationTemplate template, List<CrmIntegration.ScenarioVariable> variables)
        {
            var lookupByNumberScenario = template.Scenarios[template.Scenarios.Length - 2];
            var lookupByEmailScenario = template.Scenarios[template.Scenarios.Length - 1];

            WizardHelper.AddVariables(lookupByNumberScenario, variables);
            WizardHelper.AddVariables(lookupByEmailScenario, variables);
        }

        public void AddOutputs(CrmIntegration.CrmIntegrationTemplate template, List<CrmIntegration.ScenarioOutput> outputs)
        {
            var lookupByNumberScenario = template.Scenarios[template.Scenarios.Length - 2];
            var lookupByEmailScenario = template.Scenarios[template.Scenarios.Length - 1];

            WizardHelper.AddOutputs(lookupByNumberScenario, outputs);
            WizardHelper.AddOutputs(lookupByEmailScenario, outputs);
        }

        /// <summary>
        /// The builder starts from Tag rather than Text, so a gray placeholder is never passed in
        /// as an expression. On OK, calling the Leave handler copies the new text into Tag, and a
        /// blank result brings back the gray placeholder. On Cancel the text box is left unchanged.
        /// </summary>
        private void ApiUrlExpressionButtonClick(TextBox textBox, string watermark, List<Converters.ExpressionVariable> variables)
        {
            using (var expressionBuilderForm = new Forms.ExpressionBuilderForm
            {
                Expression = textBox.Tag as string,
                Watermark = watermark,
                Variables = variables
            })
            {
                if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
                {
                    textBox.ForeColor = Color.Black;
                    textBox.Text = expressionBuilderForm.Expression;
                    TxtWatermark_Leave(textBox, EventArgs.Empty);
                }
            }
        }
        private void ApiUrlExpressionButton_Click(object sender, EventArgs e)
        {
            // Any sender other than the number button is treated as the email button.
            var textBox = (sender == lookupByNumberApiUrlExpressionButton) ? txtLookupByNumberApiUrl : txtLookupByEmailApiUrl;
            var watermark = (sender == lookupByNumberApiUrlExpressionButton) ? DefaultApiForNumberUrl : DefaultApiForEmailUrl;
            var variables = (sender == lookupByNumberApiUrlExpressionButton) ? new List<Converters.ExpressionVariable>()
            {
                new Converters.ExpressionVariable("Number", "Phone number to search."),
                new Converters.ExpressionVariable("CallDirection", "The call direction during contact lookup, it can be “Inbound” or “Outbound”."),
            } : new List<Converters.ExpressionVariable>()
            {
                new Converters.ExpressionVariable("Email", "Email to search.")
            };
            ApiUrlExpressionButtonClick(textBox, watermark, variables);
        }

        private const string DefaultApiForNumberUrl = "https://api.example.com/search?number=[Number]";
        private const string DefaultApiForEmailUrl = "https://api.example.com/search?email=[Email]";

        /// <summary>
        /// Tag is null until the box is first left, so the first focus clears the placeholder.
        /// After that, an empty Tag clears the box and a real value is selected in full.
        /// </summary>
        void TxtWatermark_Enter(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            textbox.ForeColor = Color.Black;
            if (string.IsNullOrEmpty(textbox.Tag as string))
                textbox.Text = String.Empty;
            else textbox.SelectAll();
        }
        void TxtWatermark_Leave(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            // Tag is copied before the blank check, so a whitespace-only entry leaves a blank Tag
            // and shows the gray placeholder.
            textbox.Tag = textbox.Text;
            if (string.IsNullOrWhiteSpace(textbox.Text))
            {
                textbox.ForeColor = Color.Gray;
                textbox.Text = (textbox == txtLookupByNumberApiUrl) ? DefaultApiForNumberUrl : DefaultApiForEmailUrl;
            }
        }

        /// <summary>
        /// Only fields whose error label is already showing are checked again. This clears errors
        /// as the user fixes them, without raising new ones before Next. The result is discarded
        /// and e.Cancel is never set, so focus can always leave.
        /// </summary>
        void TxtApiUrl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var validated = true;

            if (lblLookupByNumberApiUrlValidation.Visible)
                ValidateApiUrl(txtLookupByNumberApiUrl, lblLookupByNumberApiUrlValidation, ref validated);
            if (lblLookupByEmailApiUrlValidation.Visible)
                ValidateApiUrl(txtLookupByEmailApiUrl, lblLookupByEmailApiUrlValidation, ref validated);
        }

        void ValidateApiUrl(TextBox textBox, Label errorLabel, ref bool validated)
        {
            // Tag is checked instead of Text because Text may still hold the placeholder, which
            // would pass the URL check. The required message takes priority over the format
            // message.
            var isNotTemplateDefaultValue = !string.IsNullOrWhiteSpace(textBox.Tag as string);
            if (!isNotTemplateDefaultValue)
            {
                WizardHelper.SetValidationErrorLabel(errorLabel, "The field is required.", ref validated);
                return;
            }
            var isUrl = WizardHelper.IsValidURL(false, textBox.Text);
            if (!isUrl)
            {
                WizardHelper.SetValidationErrorLabel(errorLabel, "The field should be formatted as URL.", ref validated);
                return;
            }
            // Reached only when both checks pass. validated is left unchanged so that an earlier
            // failure still counts.
            errorLabel.Visible = false;
        }
    }
}
