/*
 * Builds the wizard page where the user turns call journaling on and supplies a POST URL and four
 * JSON request bodies, one per call outcome. Each text box keeps the user's real value in its Tag,
 * while its Text may show a gray default placeholder, so validation checks Tag for "required" and
 * Text for format. When journaling is enabled, UpdateTemplate appends four chained REST scenarios
 * and a ReportCallEnabled parameter with five text parameters beneath it. The expression-builder
 * buttons edit a box's Tag value and then pass through TxtWatermark_Leave so Tag, Text and colour
 * stay consistent.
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
    public partial class Page05CallJournalingControl : UserControl, IWizardPage
    {
        /// <summary>
        /// Placeholder shown in gray in the URL box while the user has entered nothing;
        /// TxtWatermark_Leave restores it when the box is left blank.
        /// </summary>
        private const string DefaultApiUrl = "https://api.example.com/createCall";
        /// <summary>
        /// Placeholder for all four request-data boxes; its bracketed names match entries of the
        /// variables list below, e.g. [Duration] and [Agent].
        /// </summary>
        private const string DefaultRequestDataJson = "{\"duration\": \"[Duration]\", \"phone\": \"[Number]\", \"agent\": \"[Agent]\"}";

        /// <summary>
        /// Variables offered in every expression-builder dialog on this page; nameof keeps each
        /// name tied to the Values member. Subject and the four *CallText entries match the
        /// parameters that UpdateTemplate adds.
        /// </summary>
        private readonly List<ExpressionVariable> variables = new()
        {
            new ExpressionVariable(nameof(Values.Number), "The external contact number."),
            new ExpressionVariable(nameof(Values.CallType), "The type of call, it can be “Inbound”, “Outbound”, “Missed”, or “Notanswered”."),
            new ExpressionVariable(nameof(Values.CallDirection), "The call direction, it can be “Inbound” or “Outbound”."),
            new ExpressionVariable(nameof(Values.Name), "The name of the matched contact."),
            new ExpressionVariable(nameof(Values.EntityId), "The ID of the matched entity (contact, lead or account)."),
            new ExpressionVariable(nameof(Values.EntityType), "The type of the matched entity (contact, lead or account)."),
            new ExpressionVariable(nameof(Values.Agent), "The extension number of the agent handling the call."),
            new ExpressionVariable(nameof(Values.AgentFirstName), "The first name of the agent handling the call."),
            new ExpressionVariable(nameof(Values.AgentLastName), "The last name of the agent handling the call."),
            new ExpressionVariable(nameof(Values.AgentEmail), "The email of the agent handling the call."),
            new ExpressionVariable(nameof(Values.Duration), "The duration of the call in “hh:mm:ss” format."),
            new ExpressionVariable(nameof(Values.DurationMinutes), "The duration of the call expressed as total minutes."),
            new ExpressionVariable(nameof(Values.DurationSeconds), "The duration of the call expressed as total seconds."),
            new ExpressionVariable(nameof(Values.DurationMilliseconds), "The duration of the call expressed as total milliseconds."),
            new ExpressionVariable(nameof(Values.DateTime), "The start date & time of the call, in local time zone, formatted using the local culture from the BRIVOLIA server."),
            new ExpressionVariable(nameof(Values.CallStartTimeLocal), $"The start date & time of the call, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[{nameof(Values.CallStartTimeLocal)}].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable(nameof(Values.CallStartTimeUTC), $"The start date & time of the call, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[{nameof(Values.CallStartTimeUTC)}].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable(nameof(Values.CallEstablishedTimeLocal), $"The date & time in which the call was established, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[{nameof(Values.CallEstablishedTimeLocal)}].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable(nameof(Values.CallEstablishedTimeUTC), $"The date & time in which the call was established, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[{nameof(Values.CallEstablishedTimeUTC)}].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable(nameof(Values.CallEndTimeLocal), $"The end date & time of the call, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[{nameof(Values.CallEndTimeLocal)}].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable(nameof(Values.CallEndTimeUTC), $"The end date & time of the call, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[{nameof(Values.CallEndTimeUTC)}].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."),
            new ExpressionVariable(nameof(Values.CallStartTimeLocalMillis), "The start date & time of the call, in the local time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable(nameof(Values.CallStartTimeUTCMillis), "The start date & time of the call, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable(nameof(Values.CallEstablishedTimeLocalMillis), "The date & time in which the call was established, in the local time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable(nameof(Values.CallEstablishedTimeUTCMillis), "The date & time in which the call was established, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable(nameof(Values.CallEndTimeLocalMillis), "The end date & time of the call, in local time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable(nameof(Values.CallEndTimeUTCMillis), "The end date & time of the call, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."),
            new ExpressionVariable(nameof(Values.Subject), "The Subject of the call configured by the user from the BRIVOLIA Management Console."),
            new ExpressionVariable(nameof(Values.InboundCallText), "The Description of the call configured by the user for answered inbound calls from the BRIVOLIA Management Console."),
            new ExpressionVariable(nameof(Values.MissedCallText), "The Description of the call configured by the user for missed inbound calls from the BRIVOLIA Management Console."),
            new ExpressionVariable(nameof(Values.OutboundCallText), "The Description of the call configured by the user for answered outbound calls from the BRIVOLIA Management Console."),
            new ExpressionVariable(nameof(Values.NotAnsweredOutboundCallText), "The Description of the call configured by the user for not answered outbound calls from the BRIVOLIA Management Console."),
        };

        public Page05CallJournalingControl()
        {
            // The designer code creates the boxes with Text set to the placeholders and Tag left
            // null, which the watermark logic reads as "no user value".
            InitializeComponent();

            // Title banner built in code rather than in the designer; its subtitle contains the
            // word "here", which is made a link.
            var titlePanel = new WizardPagePanel
            {
                Title = "Track Call Activity in your CRM",
                Subtitle = "Specify the web call and data for call journaling in the scenarios of answered/unanswered inbound/outbound calls. Learn more here",
                SubtitleLink = "here",
                SubtitleLinkTarget = "https://www.vendor.example/docs/crm-integration/#h.o5j1mbrhb8tz"
            };

            Controls.Add(titlePanel);
            // Sends the banner to the back of the z-order so it does not cover the designer
            // controls added before it.
            titlePanel.SendToBack();

            // The designer sets the box to checked before attaching CheckedChanged, so setting it
            // to false here is the first change that fires the handler and disables every input.
            // Without this line the page would open with the fields enabled.
            chkEnableCallJournaling.Checked = false;
        }

        public void FocusFirstControl()
        {
            // Focuses the checkbox because every other input starts disabled.
            chkEnableCallJournaling.Focus();
        }

        /// <summary>
        /// Returns false if any field fails validation. When journaling is off, nothing is checked
        /// and the method returns true.
        /// </summary>
        public bool ValidateBeforeMovingToNext()
        {
            // Shared by reference across all five checks so that every field's error label is
            // refreshed in one pass instead of the checks stopping at the first failure.
            bool validated = true;

            if (chkEnableCallJournaling.Checked)
            {
                ValidateApiUrl(ref validated);
                ValidateRequestDataField(txtRequestDataInbound, lblRequestDataInboundValidation, ref validated);
                ValidateRequestDataField(txtRequestDataMissed, lblRequestDataMissedValidation, ref validated);
                ValidateRequestDataField(txtRequestDataOutbound, lblRequestDataOutboundValidation, ref validated);
                ValidateRequestDataField(txtRequestDataNotanswered, lblRequestDataNotansweredValidation, ref validated);
            }

            return validated;
        }

        public int GetPagesToSkip()
        {
            // This page never asks the wizard to skip any of the pages after it.
            return 0;
        }

        /// <summary>
        /// Builds one REST POST scenario for a single call type, sending requestData converted to
        /// an object as the JSON body. A non-empty next links it to the following scenario.
        /// </summary>
        private ProtocolScenario CreateReportCallScenario(string id, string callType, string requestData, string next = "")
        {
            var scenario = new ProtocolScenario()
            {
                Id = id,
                ScenarioType = ScenarioType.REST,
            };

            // Skips the request when ReportCallEnabled is not True or EntityId is empty; otherwise
            // skips it when CallType differs from callType. Example: for callType Missed and an
            // Inbound call with a matched entity, the inner IIf gives True and the scenario is
            // skipped.
            scenario.Request.SkipIf = $"[IIf([ReportCallEnabled]!=True||[EntityId]==\"\",True,[IIf([CallType]!={callType},True,False)])]";
            // Splits doubled braces with a space, so "a{{b}}" becomes "a{ {b} }". This reads Text
            // rather than Tag, which matches Tag after TxtWatermark_Leave has run with a non-blank
            // value.
            scenario.Request.Url = txtApiUrl.Text.Replace("{{", "{ {").Replace("}}", "} }");
            scenario.Request.RequestType = RequestType.Post;
            scenario.Request.PostValues = WizardHelper.JsonRequestDataToObject(requestData);
            scenario.Request.RequestContentType = "application/json";
            scenario.Request.RequestEncoding = RequestEncodingType.Json;
            // Only chained scenarios set AllowEmpty and Next, so the last one in the chain gets
            // neither.
            if (!string.IsNullOrEmpty(next))
            {
                scenario.Outputs.AllowEmpty = true;
                scenario.Outputs.Next = next;
            }
            return scenario;
        }

        /// <summary>
        /// Does nothing when journaling is off, so the template then gains no scenarios or
        /// parameters from this page.
        /// </summary>
        public void UpdateTemplate(CrmIntegrationTemplate template)
        {
            if (chkEnableCallJournaling.Checked)
            {
                // The scenarios are copied into a list, appended to and written back as a new
                // array, which keeps the template's existing scenarios ahead of these four.
                var scenarios = new List<ProtocolScenario>(template.Scenarios);
                // The four scenarios run in the chain ReportCall → ReportCallMissed →
                // ReportCallOutbound → ReportCallNotanswered. Each one skips itself unless the
                // call type matches, so one call normally causes at most one POST.
                scenarios.Add(CreateReportCallScenario("ReportCall", "Inbound", txtRequestDataInbound.Text, "ReportCallMissed"));
                scenarios.Add(CreateReportCallScenario("ReportCallMissed", "Missed", txtRequestDataMissed.Text, "ReportCallOutbound"));
                scenarios.Add(CreateReportCallScenario("ReportCallOutbound", "Outbound", txtRequestDataOutbound.Text, "ReportCallNotanswered"));
                scenarios.Add(CreateReportCallScenario("ReportCallNotanswered", "Notanswered", txtRequestDataNotanswered.Text));
                template.Scenarios = scenarios.ToArray();

                var parameters = new List<ProtocolParameter>(template.Parameters);
                // Top-level switch read by every scenario's SkipIf. It defaults to False, so
                // journaling stays off until it is set, even in a generated template.
                parameters.Add(new ProtocolParameter()
                {
                    Name = "ReportCallEnabled",
                    Type = ParameterType.Boolean,
                    Title = "Enable Call Journaling",
                    Default = "False",
                });
                // Child parameters name ReportCallEnabled as their Parent; their Name values are
                // the same strings as the Subject and *CallText variables listed above.
                parameters.Add(new ProtocolParameter()
                {
                    Parent = "ReportCallEnabled",
                    Name = "Subject",
                    Type = ParameterType.String,
                    Title = "Call Subject:",
                    Default = "BRIVOLIA PhoneSystem Call"
                });
                // The bracketed names in this default refer to variables from the list above, e.g.
                // [DateTime] and [Duration].
                parameters.Add(new ProtocolParameter()
                {
                    Parent = "ReportCallEnabled",
                    Name = "InboundCallText",
                    Type = ParameterType.String,
                    Title = "Answered Inbound Call:",
                    Default = "[DateTime]: Answered incoming call from [Number] to [Agent] ([Duration])"
                });
                parameters.Add(new ProtocolParameter()
                {
                    Parent = "ReportCallEnabled",
                    Name = "MissedCallText",
                    Type = ParameterType.String,
                    Title = "Missed Call:",
                    Default = "[DateTime]: Missed call from [Number] to [Agent]"
                });
                parameters.Add(new ProtocolParameter()
                {
                    Parent = "ReportCallEnabled",
                    Name = "OutboundCallText",
                    Type = ParameterType.String,
                    Title = "Answered Outbound Call:",
                    Default = "[DateTime]: Answered outgoing call from [Agent] to [Number] ([Duration])"
                });
                parameters.Add(new ProtocolParameter()
                {
                    Parent = "ReportCallEnabled",
                    Name = "NotAnsweredOutboundCallText",
                    Type = ParameterType.String,
                    Title = "Unanswered Outbound Call:",
                    Default = "[DateTime]: Unanswered outgoing call from [Agent] to [Number]"
                });
                // Replaces the parameter array the same way as the scenarios, keeping existing
                // parameters first.
                template.Parameters = parameters.ToArray();
            }
        }

        #region UI Stuff
        /// <summary>
        /// Enables or disables each text box together with its expression button, following the
        /// checkbox. The constructor relies on this handler to disable them at start-up.
        /// </summary>
        private void ChkEnableCallJournaling_CheckedChanged(object sender, EventArgs e)
        {
            txtApiUrl.Enabled = chkEnableCallJournaling.Checked;
            apiUrlExpressionButton.Enabled = chkEnableCallJournaling.Checked;

            txtRequestDataInbound.Enabled = chkEnableCallJournaling.Checked;
            requestDataInboundExpressionButton.Enabled = chkEnableCallJournaling.Checked;

            txtRequestDataMissed.Enabled = chkEnableCallJournaling.Checked;
            requestDataMissedExpressionButton.Enabled = chkEnableCallJournaling.Checked;

            txtRequestDataOutbound.Enabled = chkEnableCallJournaling.Checked;
            requestDataOutboundExpressionButton.Enabled = chkEnableCallJournaling.Checked;

            txtRequestDataNotanswered.Enabled = chkEnableCallJournaling.Checked;
            requestDataNotansweredExpressionButton.Enabled = chkEnableCallJournaling.Checked;
        }

        /// <summary>
        /// Opens the expression builder with the stored value from Tag, not Text, so a placeholder
        /// is never loaded as if it were a real expression. A null Tag means the box has no user
        /// value yet.
        /// </summary>
        private void ApiUrlExpressionButton_Click(object sender, EventArgs e)
        {
            using ExpressionBuilderForm expressionBuilderForm = new()
            {
                Expression = txtApiUrl.Tag as string,
                Watermark = DefaultApiUrl,
                Variables = variables,
            };

            if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
            {
                // On OK the result becomes real text, then the Leave logic copies it into Tag and
                // puts the placeholder back if the result is blank.
                txtApiUrl.ForeColor = Color.Black;
                txtApiUrl.Text = expressionBuilderForm.Expression;
                TxtWatermark_Leave(txtApiUrl, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the URL button, for the inbound-answered body.
        /// </summary>
        private void RequestDataInboundExpressionButton_Click(object sender, EventArgs e)
        {
            using ExpressionBuilderForm expressionBuilderForm = new()
            {
                Expression = txtRequestDataInbound.Tag as string,
                Watermark = DefaultRequestDataJson,
                Variables = variables,
            };

            if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
            {
                txtRequestDataInbound.ForeColor = Color.Black;
                txtRequestDataInbound.Text = expressionBuilderForm.Expression;
                TxtWatermark_Leave(txtRequestDataInbound, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the URL button, for the inbound-missed body.
        /// </summary>
        private void RequestDataMissedExpressionButton_Click(object sender, EventArgs e)
        {
            using ExpressionBuilderForm expressionBuilderForm = new()
            {
                Expression = txtRequestDataMissed.Tag as string,
                Watermark = DefaultRequestDataJson,
                Variables = variables,
            };

            if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
            {
                txtRequestDataMissed.ForeColor = Color.Black;
                txtRequestDataMissed.Text = expressionBuilderForm.Expression;
                TxtWatermark_Leave(txtRequestDataMissed, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the URL button, for the outbound-answered body.
        /// </summary>
        private void RequestDataOutboundExpressionButton_Click(object sender, EventArgs e)
        {
            using ExpressionBuilderForm expressionBuilderForm = new()
            {
                Expression = txtRequestDataOutbound.Tag as string,
                Watermark = DefaultRequestDataJson,
                Variables = variables,
            };

            if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
            {
                txtRequestDataOutbound.ForeColor = Color.Black;
                txtRequestDataOutbound.Text = expressionBuilderForm.Expression;
                TxtWatermark_Leave(txtRequestDataOutbound, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same flow as the URL button, for the outbound-not-answered body.
        /// </summary>
        private void RequestDataNotansweredExpressionButton_Click(object sender, EventArgs e)
        {
            using ExpressionBuilderForm expressionBuilderForm = new()
            {
                Expression = txtRequestDataNotanswered.Tag as string,
                Watermark = DefaultRequestDataJson,
                Variables = variables,
            };

            if (expressionBuilderForm.ShowDialog() == DialogResult.OK)
            {
                txtRequestDataNotanswered.ForeColor = Color.Black;
                txtRequestDataNotanswered.Text = expressionBuilderForm.Expression;
                TxtWatermark_Leave(txtRequestDataNotanswered, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shared Enter handler for all five text boxes: it switches the text to black for editing.
        /// </summary>
        private void TxtWatermark_Enter(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            textbox.ForeColor = Color.Black;
            // An empty Tag means the box is showing the placeholder, so the text is cleared;
            // otherwise the user's own value is selected for replacing.
            if (string.IsNullOrEmpty(textbox.Tag as string))
            {
                textbox.Text = string.Empty;
            }
            else
            {
                textbox.SelectAll();
            }
        }

        /// <summary>
        /// Shared Leave handler: saves whatever was typed into Tag, then shows the gray placeholder
        /// again if the text is blank or whitespace.
        /// </summary>
        private void TxtWatermark_Leave(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            // Tag is written before the blank check, so a blank entry stores a blank Tag; later
            // validation then reports "The field is required" even though the placeholder is
            // showing.
            textbox.Tag = textbox.Text;
            if (string.IsNullOrWhiteSpace(textbox.Text))
            {
                textbox.ForeColor = Color.Gray;
                if (sender == txtApiUrl)
                {
                    txtApiUrl.Text = DefaultApiUrl;
                }
                else if (sender == txtRequestDataInbound || sender == txtRequestDataMissed || sender == txtRequestDataOutbound || sender == txtRequestDataNotanswered)
                {
                    textbox.Text = DefaultRequestDataJson;
                }
            }
        }

        /// <summary>
        /// Puts the placeholder back into each request-data box whose Tag has no user value, and
        /// leaves the other boxes unchanged.
        /// </summary>
        private void ComboRequestEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtRequestDataInbound.Tag as string))
            {
                txtRequestDataInbound.Text = DefaultRequestDataJson;
            }
            if (string.IsNullOrWhiteSpace(txtRequestDataMissed.Tag as string))
            {
                txtRequestDataMissed.Text = DefaultRequestDataJson;
            }
            if (string.IsNullOrWhiteSpace(txtRequestDataOutbound.Tag as string))
            {
                txtRequestDataOutbound.Text = DefaultRequestDataJson;
            }
            if (string.IsNullOrWhiteSpace(txtRequestDataNotanswered.Tag as string))
            {
                txtRequestDataNotanswered.Text = DefaultRequestDataJson;
            }
        }

        /// <summary>
        /// Re-checks the URL only while its error label is visible, so the error clears or updates
        /// as the user corrects the field after a failed Next. The local flag is discarded and
        /// e.Cancel is never set, so focus is not held in the box.
        /// </summary>
        private void TxtApiUrl_Validating(object sender, CancelEventArgs e)
        {
            if (lblApiUrlValidation.Visible)
            {
                bool validated = true;
                ValidateApiUrl(ref validated);
            }
        }
        /// <summary>
        /// Live re-check for the inbound body, on the same terms as the URL handler.
        /// </summary>
        private void TxtRequestDataInbound_Validating(object sender, CancelEventArgs e)
        {
            if (lblRequestDataInboundValidation.Visible)
            {
                bool validated = true;
                ValidateRequestDataField(txtRequestDataInbound, lblRequestDataInboundValidation, ref validated);
            }
        }

        /// <summary>
        /// Live re-check for the missed body, on the same terms as the URL handler.
        /// </summary>
        private void TxtRequestDataMissed_Validating(object sender, CancelEventArgs e)
        {
            if (lblRequestDataMissedValidation.Visible)
            {
                bool validated = true;
                ValidateRequestDataField(txtRequestDataMissed, lblRequestDataMissedValidation, ref validated);
            }
        }

        /// <summary>
        /// Live re-check for the outbound body, on the same terms as the URL handler.
        /// </summary>
        private void TxtRequestDataOutbound_Validating(object sender, CancelEventArgs e)
        {
            if (lblRequestDataOutboundValidation.Visible)
            {
                bool validated = true;
                ValidateRequestDataField(txtRequestDataOutbound, lblRequestDataOutboundValidation, ref validated);
            }
        }

        /// <summary>
        /// Live re-check for the not-answered body, on the same terms as the URL handler.
        /// </summary>
        private void TxtRequestDataNotanswered_Validating(object sender, CancelEventArgs e)
        {
            if (lblRequestDataNotansweredValidation.Visible)
            {
                bool validated = true;
                ValidateRequestDataField(txtRequestDataNotanswered, lblRequestDataNotansweredValidation, ref validated);
            }
        }

        /// <summary>
        /// First checks that the value is present, using Tag, then checks its format, using Text;
        /// the label is hidden only when both checks pass.
        /// </summary>
        private void ValidateApiUrl(ref bool validated)
        {
            if (string.IsNullOrWhiteSpace(txtApiUrl.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(lblApiUrlValidation, "The field is required.", ref validated);
            }
            else if (WizardHelper.IsValidURL(httpsRequired: false, txtApiUrl.Text))
            {
                lblApiUrlValidation.Visible = false;
            }
            else
            {
                WizardHelper.SetValidationErrorLabel(lblApiUrlValidation, "The field should be formatted as URL.", ref validated);
            }
        }

        /// <summary>
        /// Same present-then-format check as ValidateApiUrl, applied to whichever request-data box
        /// and error label are passed in; the format test is JSON.
        /// </summary>
        private void ValidateRequestDataField(TextBox textBox, Label validationLabel, ref bool validated)
        {
            if (string.IsNullOrWhiteSpace(textBox.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(validationLabel, "The field is required.", ref validated);
            }
            else if (WizardHelper.IsValidJSON(textBox.Text))
            {
                validationLabel.Visible = false;
            }
            else
            {
                WizardHelper.SetValidationErrorLabel(validationLabel, "The field should be formatted as JSON.", ref validated);
            }
        }

        #endregion
    }
}
