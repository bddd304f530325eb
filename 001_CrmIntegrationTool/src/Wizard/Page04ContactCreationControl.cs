/*
 * A wizard page that lets the user turn on contact creation for unknown numbers and enter a POST
 * URL and a JSON body for it. The two text boxes use a watermark scheme: Tag holds what the user
 * actually typed, while Text may show a gray default. The Enter and Leave handlers and the
 * expression dialogs keep the two in sync, and validation reads Tag for emptiness and Text for
 * format. When the box is checked, UpdateTemplate appends a REST scenario and its parameters to
 * the template. The Add methods then work on that last scenario, so they depend on UpdateTemplate
 * having run first.
 */
namespace CrmIntegrationTool.Wizard
{
    using CrmIntegration;
    using CrmIntegrationTool.Converters;
    using CrmIntegrationTool.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class Page04ContactCreationControl : UserControl, IWizardPage, IContactResponsePage
    {
        private const string DefaultApiUrl = "https://api.example.com/create";
        /// <summary>
        /// "[Number]" in this default body uses the same bracket form as the Number variable
        /// offered to the expression builder.
        /// </summary>
        private const string DefaultRequestDataJson = "{\"firstname\": \"New BRIVOLIA Contact\", \"phone\": \"[Number]\"}";

        /// <summary>
        /// Variable names and descriptions passed to both expression builder dialogs.
        /// </summary>
        private readonly List<ExpressionVariable> variables = new()
        {
            new("Number", "The external contact number."),
            new("CallDirection", "The call direction, it can be “Inbound” or “Outbound”."),
            new("CreateContactFirstName", "The first name of the created contact, configured by the user from the BRIVOLIA Management Console"),
            new("CreateContactLastName", "The last name of the created contact, configured by the user from the BRIVOLIA Management Console"),
        };

        public Page04ContactCreationControl()
        {
            this.InitializeComponent();
            var panel = new WizardPagePanel()
            {
                Title = "Query to create a customer in CRM",
                Subtitle = "Enable contact creation for the cases that contact does not exist in your CRM. Learn more here",
                SubtitleLink = "here",
                SubtitleLinkTarget = "https://www.brivolia.com/docs/crm-integration/#h.jlf8vkg3rj3e",
            };
            this.Controls.Add(panel);
            // Puts the header panel at the back of the z-order so it stays beneath the controls
            // added by InitializeComponent.
            panel.SendToBack();

            // The designer starts the box as checked, so this change raises CheckedChanged, which
            // disables both text boxes and both expression buttons until the user opts in.
            this.chkEnableContactCreation.Checked = false;
        }

        public void FocusFirstControl() => this.chkEnableContactCreation.Focus();

        public bool ValidateBeforeMovingToNext()
        {
            // Starts true and is only ever cleared by the validators through
            // SetValidationErrorLabel, so both fields get checked and can both show errors at
            // once.
            var validated = true;
            if (this.chkEnableContactCreation.Checked)
            {
                this.ValidateApiUrl(ref validated);
                this.ValidateRequestData(ref validated);
            }

            return validated;
        }

        // Without contact creation, the page that maps its response is skipped.
        public int GetPagesToSkip() => !this.chkEnableContactCreation.Checked ? 1 : 0;

        public void UpdateTemplate(CrmIntegrationTemplate template)
        {
            if (this.chkEnableContactCreation.Checked)
            {
                var scenario = new ProtocolScenario
                {
                    Id = "CreateContactRecord",
                    ScenarioType = ScenarioType.REST,
                };
                // Reads as: skip when CreateContactEnabled is not True, or when
                // CreateOnCallDirection is Inbound and the call is not Inbound. Both names are
                // parameters added below.
                scenario.Request.SkipIf = "[CreateContactEnabled]!=True||[IIf([CreateOnCallDirection]==Inbound,[CallDirection]!=Inbound,False)]==True";
                // Doubled braces are split apart, e.g. "a{{b}}" becomes "a{ {b} }"; single braces
                // pass through unchanged.
                scenario.Request.Url = this.txtApiUrl.Text.Replace("{{", "{ {").Replace("}}", "} }");
                scenario.Request.RequestType = RequestType.Post;
                scenario.Request.PostValues = WizardHelper.JsonRequestDataToObject(this.txtRequestData.Text);
                scenario.Request.RequestContentType = "application/json";
                scenario.Request.RequestEncoding = RequestEncodingType.Json;
                scenario.Request.ResponseType = ResponseType.Json;

                // The new scenario goes last, which is the position AddRules, AddVariables and
                // AddOutputs read back.
                var scenarios = new List<ProtocolScenario>(template.Scenarios) { scenario };
                template.Scenarios = scenarios.ToArray();

                // Add new parameters
                var parameters = new List<ProtocolParameter>(template.Parameters)
            {
                new ()
                {
                    // Each of the other three parameters names this one as Parent.
                    Name = "CreateContactEnabled",
                    Type = ParameterType.Boolean,
                    Title = "Enable Contact Creation",
                    Default = "False",
                },
                new ()
                {
                    Parent = "CreateContactEnabled",
                    Name = "CreateOnCallDirection",
                    Type = ParameterType.List,
                    Title = "Create Contacts on Call Direction:",
                    Default = "Inbound",
                    ListValuesText = "Inbound,Inbound/Outbound",
                },
                new ()
                {
                    Parent = "CreateContactEnabled",
                    Name = "CreateContactFirstName",
                    Type = ParameterType.String,
                    Title = "New Contact First Name:",
                    Default = "New",
                },
                new ()
                {
                    Parent = "CreateContactEnabled",
                    Name = "CreateContactLastName",
                    Type = ParameterType.String,
                    Title = "New Contact Last Name:",
                    Default = "BRIVOLIA Contact [Number]",
                },
            };
                template.Parameters = parameters.ToArray();
            }
        }

        // Add the rules to match the contact
        public void AddRules(CrmIntegrationTemplate template, List<MatchingRuleGroup> rules) => WizardHelper.AddRules(template.Scenarios[template.Scenarios.Length - 1], rules);

        /// <summary>
        /// Like AddRules and AddOutputs, this targets the last scenario, so it must follow
        /// UpdateTemplate; when creation is off, that is whichever scenario an earlier page
        /// appended.
        /// </summary>
        public void AddVariables(CrmIntegrationTemplate template, List<ScenarioVariable> variables) => WizardHelper.AddVariables(template.Scenarios[template.Scenarios.Length - 1], variables);

        // Add the output mappings
        public void AddOutputs(CrmIntegrationTemplate template, List<ScenarioOutput> outputs) => WizardHelper.AddOutputs(template.Scenarios[template.Scenarios.Length - 1], outputs);

        #region Private methods

        /// <summary>
        /// Enables or disables the inputs to match the box; ValidateBeforeMovingToNext likewise
        /// skips both fields while it is unchecked.
        /// </summary>
        private void ChkEnableContactCreation_CheckedChanged(object sender, EventArgs e)
        {
            this.txtApiUrl.Enabled = this.chkEnableContactCreation.Checked;
            this.apiUrlExpressionButton.Enabled = this.chkEnableContactCreation.Checked;
            this.txtRequestData.Enabled = this.chkEnableContactCreation.Checked;
            this.requestDataExpressionButton.Enabled = this.chkEnableContactCreation.Checked;
        }

        private void ApiUrlExpressionButton_Click(object sender, EventArgs e)
        {
            // Opens on Tag rather than Text, so the dialog shows the user's own entry and never
            // the gray default.
            using (var form = new ExpressionBuilderForm
            {
                Expression = this.txtApiUrl.Tag as string,
                Watermark = DefaultApiUrl,
                Variables = this.variables,
            })
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.txtApiUrl.ForeColor = Color.Black;
                    this.txtApiUrl.Text = form.Expression;
                    // Runs the Leave logic to copy the new text into Tag and to bring back the
                    // default if the result is blank.
                    this.TxtWatermark_Leave(this.txtApiUrl, EventArgs.Empty);
                }
            }
        }

        private void RequestDataExpressionButton_Click(object sender, EventArgs e)
        {
            // Same flow as the URL button, but for the request body and its JSON default.
            using (var form = new ExpressionBuilderForm
            {
                Expression = this.txtRequestData.Tag as string,
                Watermark = DefaultRequestDataJson,
                Variables = this.variables,
            })
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.txtRequestData.ForeColor = Color.Black;
                    this.txtRequestData.Text = form.Expression;
                    this.TxtWatermark_Leave(this.txtRequestData, EventArgs.Empty);
                }
            }
        }

        private void TxtWatermark_Enter(object sender, EventArgs e)
        {
            if (sender is TextBox textbox)
            {
                textbox.ForeColor = Color.Black;
                // An empty Tag means the box is showing the default, so it is cleared for typing;
                // otherwise the real entry is selected.
                if (string.IsNullOrEmpty(textbox.Tag as string))
                {
                    textbox.Text = string.Empty;
                }
                else
                {
                    textbox.SelectAll();
                }
            }
        }

        private void TxtWatermark_Leave(object sender, EventArgs e)
        {
            if (sender is TextBox textbox)
            {
                // Tag is updated before the default is restored, so a blank entry leaves Tag empty
                // and the shown default is not mistaken for input.
                textbox.Tag = textbox.Text;
                if (string.IsNullOrWhiteSpace(textbox.Text))
                {
                    textbox.ForeColor = Color.Gray;
                    // Any sender other than the URL box is treated as the request data box.
                    if (sender == this.txtApiUrl)
                    {
                        this.txtApiUrl.Text = DefaultApiUrl;
                    }
                    else
                    {
                        this.txtRequestData.Text = DefaultRequestDataJson;
                    }
                }
            }
        }

        private void ComboRequestEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtRequestData.Tag as string))
            {
                // Update request data watermark
                this.txtRequestData.Text = DefaultRequestDataJson;
            }
        }

        private void TxtApiUrl_Validating(object sender, CancelEventArgs e)
        {
            // Validate only if it was visible before
            if (this.lblApiUrlValidation.Visible)
            {
                var validated = true;
                this.ValidateApiUrl(ref validated);
            }
        }

        private void TxtRequestData_Validating(object sender, CancelEventArgs e)
        {
            // Validate only if it was visible before
            if (this.lblRequestDataValidation.Visible)
            {
                var validated = true;
                this.ValidateRequestData(ref validated);
            }
        }

        private void ValidateApiUrl(ref bool validated)
        {
            // Emptiness is judged on Tag because Text may hold the gray default. For example, if
            // the user clears the box, Tag becomes "" and "The field is required." shows even
            // though the default URL is still displayed.
            if (string.IsNullOrWhiteSpace(this.txtApiUrl.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(this.lblApiUrlValidation, "The field is required.", ref validated);
            }
            else if (WizardHelper.IsValidURL(false, this.txtApiUrl.Text))
            {
                this.lblApiUrlValidation.Visible = false;
            }
            else
            {
                WizardHelper.SetValidationErrorLabel(this.lblApiUrlValidation, "The field should be formatted as URL.", ref validated);
            }
        }

        private void ValidateRequestData(ref bool validated)
        {
            // Same required-then-format order as ValidateApiUrl, with a JSON check in place of the
            // URL check.
            if (string.IsNullOrWhiteSpace(this.txtRequestData.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(this.lblRequestDataValidation, "The field is required.", ref validated);
            }
            else if (WizardHelper.IsValidJSON(this.txtRequestData.Text))
            {
                this.lblRequestDataValidation.Visible = false;
            }
            else
            {
                WizardHelper.SetValidationErrorLabel(this.lblRequestDataValidation, "The field should be formatted as JSON.", ref validated);
            }
        }
        #endregion
    }
}
