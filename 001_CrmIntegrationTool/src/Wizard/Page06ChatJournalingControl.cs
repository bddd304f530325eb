/*
 * Collects the settings for posting a chat record to the CRM and, when the page's checkbox is on,
 * appends one REST scenario and two parameters to the shared template. Each text box uses a
 * watermark scheme: Tag holds what the user actually typed, while Text may show a gray default
 * when Tag is blank. The enter and leave handlers and the expression-builder buttons keep Tag and
 * Text in step. Validation reads Tag to decide whether a field is empty and reads Text to check
 * its format. UpdateTemplate then reads Text when building the request.
 */
using CrmIntegration;
using CrmIntegrationTool.Converters;
using CrmIntegrationTool.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CrmIntegrationTool.Wizard
{
    public partial class Page06ChatJournalingControl : UserControl, IWizardPage
    {
        /// <summary>
        /// Shown in gray as the watermark when the URL box is empty, and passed to the expression
        /// builder as its watermark.
        /// </summary>
        private const string DefaultApiUrl = "https://api.example.com/createChat";
        /// <summary>
        /// Watermark for the request body; the bracketed names such as [Duration] match entries in
        /// the variables list.
        /// </summary>
        private const string DefaultRequestDataJson = "{\"duration\": \"[Duration]\", \"email\": \"[Email]\", \"agent\": \"[Agent]\"}";

        /// <summary>
        /// Placeholder names offered in the expression builder for both fields, each with the help
        /// text shown to the user.
        /// </summary>
        private readonly List<ExpressionVariable> variables = new List<ExpressionVariable>
        {
            new ExpressionVariable("Number", "The external contact number (only available when this is a chat through SMS)."),
            new ExpressionVariable("Email", "The external contact email address (only available when this is a chat through Live Chat)."),
            new ExpressionVariable("Name", "The name of the matched contact."),
            new ExpressionVariable("EntityId", "The ID of the matched entity (contact, lead or account)."),
            new ExpressionVariable("EntityType", "The type of the matched entity (contact, lead or account)."),
            new ExpressionVariable("QueueExtension", "The extension number of the queue, only when the call arrives to the agent through a queue."),
            new ExpressionVariable("ChatMessages", "The messages sent and received during the chat session."),
            new ExpressionVariable("Agent", "The extension number of the agent handling the chat."),
            new ExpressionVariable("AgentFirstName", "The first name of the agent handling the chat."),
            new ExpressionVariable("AgentLastName", "The last name of the agent handling the chat."),
            new ExpressionVariable("AgentEmail", "The email of the agent handling the chat."),
            new ExpressionVariable("Duration", "The duration of the chat session in “hh:mm:ss” format."),
            new ExpressionVariable("DurationMinutes", "The duration of the chat session expressed as total minutes."),
            new ExpressionVariable("DurationSeconds", "The duration of the chat session expressed as total seconds."),
            new ExpressionVariable("DurationMilliseconds", "The duration of the chat session expressed as total milliseconds."),
            new ExpressionVariable("DateTime", "The start date & time of the chat session, in local time zone, formatted using the local culture from the BRIVOLIA server."),
            new ExpressionVariable("ChatStartTimeLocal", "The start date & time of the chat session, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatStartTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable("ChatStartTimeUTC", "The start date & time of the chat session, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatStartTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable("ChatEndTimeLocal", "The end date & time of the chat session, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatEndTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable("ChatEndTimeUTC", "The end date & time of the chat session, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatEndTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable("ChatStartTimeLocalMillis", "The start date & time of the chat session, in the local time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable("ChatStartTimeUTCMillis", "The start date & time of the chat session, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable("ChatEndTimeLocalMillis", "The end date & time of the chat session, in local time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable("ChatEndTimeUTCMillis", "The end date & time of the chat session, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable("ChatSubject", "The Subject of the chat session configured by the user from the BRIVOLIA Management Console."),
        };

        public Page06ChatJournalingControl()
        {
            InitializeComponent();
            // The header panel is built in code rather than by the designer.
            WizardPagePanel wizardPagePanel = new WizardPagePanel()
            {
                Title = "Track Chat Conversation in your CRM",
                Subtitle = "Set the web call and data for chat journaling in the scenario that chat conversation was “Dealt with”. Learn more here",
                SubtitleLink = "here",
                SubtitleLinkTarget = "https://www.vendor.example/docs/crm-integration/#h.z5860a6fym6g"
            };
            Controls.Add(wizardPagePanel);
            // Moves the header panel to the back of the z-order so the designer's controls added
            // earlier draw over it.
            wizardPagePanel.SendToBack();

            // The designer starts this checkbox checked, so setting it false here changes the
            // value and fires CheckedChanged, which disables both fields and both buttons; the
            // page therefore opens with journaling off.
            chkEnableChatJournaling.Checked = false;
        }

        private void ChkEnableChatJournaling_CheckedChanged(object sender, EventArgs e)
        {
            // Each input and its expression button is enabled only while journaling is on.
            txtApiUrl.Enabled = chkEnableChatJournaling.Checked;
            apiUrlExpressionButton.Enabled = chkEnableChatJournaling.Checked;
            txtRequestData.Enabled = chkEnableChatJournaling.Checked;
            requestDataExpressionButton.Enabled = chkEnableChatJournaling.Checked;
        }

        private void ApiUrlExpressionButton_Click(object sender, EventArgs e)
        {
            // The builder starts from Tag, which is null until the box has been left at least
            // once, rather than from Text, which may hold only the gray watermark.
            using (ExpressionBuilderForm expressionBuilderForm = new ExpressionBuilderForm
            {
                Expression = txtApiUrl.Tag as string,
                Watermark = DefaultApiUrl,
                Variables = variables
            })
            {
                if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
                {
                    // Switches to black first so that a non-empty result from the builder is not
                    // left in watermark gray.
                    txtApiUrl.ForeColor = Color.Black;
                    txtApiUrl.Text = expressionBuilderForm.Expression;
                    // Calling the leave handler copies the new Text into Tag, and if the built
                    // expression is blank it restores the gray default.
                    TxtWatermark_Leave(txtApiUrl, EventArgs.Empty);
                }
            }
        }

        private void RequestDataExpressionButton_Click(object sender, EventArgs e)
        {
            using (ExpressionBuilderForm expressionBuilderForm = new ExpressionBuilderForm
            {
                Expression = txtRequestData.Tag as string,
                Watermark = DefaultRequestDataJson,
                Variables = variables
            })
            {
                if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
                {
                    txtRequestData.ForeColor = Color.Black;
                    txtRequestData.Text = expressionBuilderForm.Expression;
                    // Same as for the URL box: this syncs Tag and restores the watermark if the
                    // result is blank.
                    TxtWatermark_Leave(txtRequestData, EventArgs.Empty);
                }
            }
        }

        private void TxtWatermark_Enter(object sender, EventArgs e)
        {
            // This handler is shared by both boxes; sender tells which one has focus.
            TextBox tb = sender as TextBox;
            tb.ForeColor = Color.Black;
            // A blank Tag means the box shows only the watermark, so it is cleared for typing;
            // otherwise the user's own text is selected for easy replacement.
            if (string.IsNullOrEmpty(tb.Tag as string))
            {
                tb.Text = string.Empty;
            }
            else
            {
                tb.SelectAll();
            }
        }

        private void TxtWatermark_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Tag is refreshed on every leave, so it always holds the last user-entered text,
            // including a blank one.
            tb.Tag = tb.Text;
            if (string.IsNullOrWhiteSpace(tb.Text))
            {
                // When the box is blank, the default comes back in gray; Tag stays blank, so
                // validation still treats the field as empty.
                tb.ForeColor = Color.Gray;
                if (sender == txtApiUrl)
                {
                    txtApiUrl.Text = DefaultApiUrl;
                }
                else if (sender == txtRequestData)
                {
                    tb.Text = DefaultRequestDataJson;
                }
            }
        }

        private void ComboRequestEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reapplies the request-data watermark when the user has entered nothing.
            if (string.IsNullOrWhiteSpace(txtRequestData.Tag as string))
            {
                txtRequestData.Text = DefaultRequestDataJson;
            }
        }

        private void TxtApiUrl_Validating(object sender, CancelEventArgs e)
        {
            // Checks again only while an error is already showing, so a first edit raises no
            // message but a fixed value clears it; the local flag is thrown away and e.Cancel is
            // never set, so focus is never held in the box.
            if (lblApiUrlValidation.Visible)
            {
                bool validated = true;
                ValidateApiUrl(ref validated);
            }
        }

        private void TxtRequestData_Validating(object sender, CancelEventArgs e)
        {
            if (lblRequestDataValidation.Visible)
            {
                bool validated = true;
                ValidateRequestDataField(txtRequestData, lblRequestDataValidation, ref validated);
            }
        }

        /// <summary>
        /// Part of the wizard page contract; focus goes to the checkbox, which has TabIndex 0.
        /// </summary>
        public void FocusFirstControl()
        {
            chkEnableChatJournaling.Focus();
        }

        public bool ValidateBeforeMovingToNext()
        {
            // Both fields are checked against one flag passed by ref, so both error labels can
            // show in the same pass.
            bool validated = true;
            // While journaling is off, the page always passes and no labels change.
            if (chkEnableChatJournaling.Checked)
            {
                ValidateApiUrl(ref validated);
                ValidateRequestDataField(txtRequestData, lblRequestDataValidation, ref validated);
            }

            return validated;
        }

        private void ValidateApiUrl(ref bool validated)
        {
            // Emptiness is judged by Tag, so a box showing only the watermark counts as empty even
            // though Text is not blank.
            if (string.IsNullOrWhiteSpace(txtApiUrl.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(lblApiUrlValidation, "The field is required.", ref validated);
            }
            else if (!WizardHelper.IsValidURL(false, txtApiUrl.Text))
            {
                WizardHelper.SetValidationErrorLabel(lblApiUrlValidation, "The field should be formatted as URL.", ref validated);
            }
            else
            {
                lblApiUrlValidation.Visible = false;
            }
        }

        /// <summary>
        /// Takes the box and label as parameters instead of using the fields directly, although
        /// here it is only called for the request-data pair.
        /// </summary>
        private void ValidateRequestDataField(TextBox textBox, Label validationLabel, ref bool validated)
        {
            if (string.IsNullOrWhiteSpace(textBox.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(validationLabel, "The field is required.", ref validated);
            }
            else if (!WizardHelper.IsValidJSON(textBox.Text))
            {
                WizardHelper.SetValidationErrorLabel(validationLabel, "The field should be formatted as JSON.", ref validated);
            }
            else
            {
                validationLabel.Visible = false;
            }
        }

        public int GetPagesToSkip()
        {
            return 0;
        }

        /// <summary>
        /// Builds a POST scenario that sends JSON; the SkipIf expression refers to the
        /// ReportChatEnabled parameter added in UpdateTemplate.
        /// </summary>
        private ProtocolScenario CreateReportChatScenario(string id, string requestData)
        {
            // Request is filled through a nested object initializer, so this sets properties on
            // the Request instance the ProtocolScenario already holds rather than creating a new
            // one.
            return new ProtocolScenario
            {
                Id = id,
                ScenarioType = ScenarioType.REST,
                Request =
                {
                    SkipIf = "[ReportChatEnabled]!=True",
                    Url = txtApiUrl.Text.Replace("{{", "{ {").Replace("}}", "} }"),
                    RequestType = RequestType.Post,
                    PostValues = WizardHelper.JsonRequestDataToObject(requestData),
                    RequestContentType = "application/json",
                    RequestEncoding = RequestEncodingType.Json
                }
            };
        }

        /// <summary>
        /// Does nothing while journaling is off. When it is on, it copies the existing arrays into
        /// lists, appends to them and assigns new arrays back to the template.
        /// </summary>
        public void UpdateTemplate(CrmIntegrationTemplate template)
        {
            if (chkEnableChatJournaling.Checked)
            {
                // Request data comes from Text; ValidateBeforeMovingToNext rejects a blank Tag
                // while journaling is on, so after a passing check this is the user's text and not
                // the watermark.
                List<ProtocolScenario> protocolScenarios = new List<ProtocolScenario>(template.Scenarios)
                {
                    CreateReportChatScenario("ReportChat", txtRequestData.Text)
                };

                template.Scenarios = protocolScenarios.ToArray();

                List<ProtocolParameter> protocolParameters = new List<ProtocolParameter>(template.Parameters)
                {
                    new ProtocolParameter
                    {
                        // This defaults to "False", so the scenario's SkipIf condition holds and
                        // the request is skipped until this parameter is set to True.
                        Name = "ReportChatEnabled",
                        Type = ParameterType.Boolean,
                        Title = "Enable Chat Journaling",
                        Default = "False"
                    },
                    new ProtocolParameter
                    {
                        Parent = "ReportChatEnabled",
                        Name = "ChatSubject",
                        Type = ParameterType.String,
                        Title = "Chat Subject:",
                        Default = "BRIVOLIA PhoneSystem Chat Session"
                    }
                };

                template.Parameters = protocolParameters.ToArray();
            }
        }
    }
}
