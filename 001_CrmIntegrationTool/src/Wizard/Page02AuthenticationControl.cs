/*
 * Builds the wizard page where the user names a CRM integration template and picks no, Basic or
 * OAuth2 authentication, then writes those choices into a CrmIntegrationTemplate. The combo box
 * shows one settings panel at a time. The two OAuth2 endpoint boxes show a gray default URL until
 * the user types their own, and the Tag of each box keeps the user's last entry.
 * ValidateBeforeMovingToNext runs every check and shows red error labels. After that, the
 * Validating handlers refresh only labels that are already showing. UpdateTemplate then builds
 * either a Basic credential string with its parameters, or two linked OAuth2 REST scenarios.
 */
using CrmIntegration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValueType = CrmIntegration.ValueType;

namespace CrmIntegrationTool.Wizard
{
    public partial class Page02AuthenticationControl : UserControl, IWizardPage
    {
        /// <summary>
        /// Gray placeholder text put into the endpoint boxes by InitializeComponent, and put back
        /// by TxtEndpoint_Leave when a box is left blank.
        /// </summary>
        private const string DefaultAuthEndpoint = "https://api.example.com/oauth2/auth";
        private const string DefaultTokenEndpoint = "https://api.example.com/oauth2/token";

        /// <summary>
        /// Re-checks the name only while its error label is visible, so a message shown by a failed
        /// submit updates as the user edits. The local flag is thrown away because only the label
        /// matters here.
        /// </summary>
        private void TxtName_Validating(object sender, CancelEventArgs e)
        {
            if (lblNameValidation.Visible)
            {
                var validated = true;
                ValidateName(ref validated);
            }
        }

        /// <summary>
        /// Caps the length at 50, matching the text box MaxLength, and allows only letters, digits,
        /// space, dash and underscore. char.IsLetterOrDigit also accepts non-ASCII letters. "My
        /// CRM_1" passes, while "CRM#1" fails at '#'. An empty string passes this method, so the
        /// emptiness check lives in ValidateName.
        /// </summary>
        private bool IsNameValid()
        {
            if (txtName.Text.Length > 50)
            {
                return false;
            }

            foreach (var ch in txtName.Text)
            {
                if (!char.IsLetterOrDigit(ch) && ch != ' ' && ch != '-' && ch != '_')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the required check before the format check, so a blank or whitespace-only name gets
        /// the "required" message and never the format message. The flag is only passed on to
        /// WizardHelper on failure; on success the label is hidden and the flag is left alone.
        /// </summary>
        private void ValidateName(ref bool validated)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                WizardHelper.SetValidationErrorLabel(lblNameValidation, "The field is required.", ref validated);
                return;
            }

            if (IsNameValid())
            {
                lblNameValidation.Visible = false;
                return;
            }

            WizardHelper.SetValidationErrorLabel(lblNameValidation, "Length 1 - 50. Use only alphanumeric characters, space, dash (-), underscore (_).", ref validated);
        }

        /// <summary>
        /// Both comparisons depend on the AuthenticationTypes values matching the item order None,
        /// Basic, OAuth2 set in the designer. Choosing None hides both panels.
        /// </summary>
        private void ComboAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelBasic.Visible = comboAuthentication.SelectedIndex == (int)AuthenticationTypes.Basic;
            panelOAuth2.Visible = comboAuthentication.SelectedIndex == (int)AuthenticationTypes.OAuth2;
        }

        /// <summary>
        /// The Tag holds the text the user left in the box. A null or empty Tag means nothing was
        /// ever entered, so the gray default is cleared for typing. Otherwise the user's earlier
        /// text is kept and selected.
        /// </summary>
        private void TxtEndpoint_Enter(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;

            textBox.ForeColor = Color.Black;

            if (string.IsNullOrEmpty(textBox.Tag as string))
            {
                textBox.Text = string.Empty;
                return;
            }

            textBox.SelectAll();
        }

        /// <summary>
        /// Tag is stored before the blank check, so leaving an empty box records an empty Tag, and
        /// the next Enter clears the restored default again.
        /// </summary>
        private void TxtEndpoint_Leave(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            textBox.Tag = textBox.Text;

            if (!string.IsNullOrWhiteSpace(textBox.Text))
            {
                return;
            }

            textBox.ForeColor = Color.Gray;

            // Any sender other than the authorization box is treated as the token box, since only
            // these two boxes use this handler.
            if (sender == txtAuthEndpoint)
            {
                txtAuthEndpoint.Text = DefaultAuthEndpoint;
            }
            else
            {
                txtTokenEndpoint.Text = DefaultTokenEndpoint;
            }
        }

        private void TxtBox_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Same pattern as TxtName_Validating: it runs only after an error label is already
        /// visible.
        /// </summary>
        private void TxtAuthEndpoint_Validating(object sender, CancelEventArgs e)
        {
            if (lblAuthEndpointValidation.Visible)
            {
                var validated = true;
                ValidateEndpointUrl(txtAuthEndpoint, lblAuthEndpointValidation, ref validated);
            }
        }

        private void TxtTokenEndpoint_Validating(object sender, CancelEventArgs e)
        {
            if (lblTokenEndpointValidation.Visible)
            {
                var validated = true;
                ValidateEndpointUrl(txtTokenEndpoint, lblTokenEndpointValidation, ref validated);
            }
        }

        /// <summary>
        /// The required check reads Tag rather than Text, because Text may still hold the gray
        /// default. A box the user never entered, or left blank, therefore counts as empty even
        /// though it shows a URL. The format check then uses the visible Text, with the first
        /// argument of IsValidURL set to true.
        /// </summary>
        private void ValidateEndpointUrl(TextBox endpointTextBox, Label validationLabel, ref bool validated)
        {
            if (string.IsNullOrWhiteSpace(endpointTextBox.Tag as string))
            {
                WizardHelper.SetValidationErrorLabel(validationLabel, "The field is required.", ref validated);
                return;
            }

            if (WizardHelper.IsValidURL(true, endpointTextBox.Text))
            {
                validationLabel.Visible = false;
                return;
            }

            WizardHelper.SetValidationErrorLabel(validationLabel, "The field should be formatted as URL with HTTPS protocol.", ref validated);
        }

        public Page02AuthenticationControl()
        {
            // InitializeComponent must run first: it creates the controls and wires
            // SelectedIndexChanged, which the index assignment below depends on.
            InitializeComponent();

            var titleControl = new WizardPagePanel
            {
                Title = "Configure Authentication Method",
                Subtitle = "Set the template name and configure the authentication method of your CRM. Learn more here",
                SubtitleLink = "here",
                SubtitleLinkTarget = "https://docs.vendor.example/crm-integration/#h.ogfs328ywcz5"
            };

            Controls.Add(titleControl);
            // Moves the title panel to the back of the z-order so it does not cover the controls
            // already added.
            titleControl.SendToBack();

            // Setting the index raises SelectedIndexChanged, which shows panelBasic and hides
            // panelOAuth2 at start-up.
            comboAuthentication.SelectedIndex = (int)AuthenticationTypes.Basic;
        }

        public void FocusFirstControl()
        {
            txtName.Focus();
        }

        /// <summary>
        /// The flag starts true and any failing check clears it. Every check still runs, so all
        /// error labels show at once. Endpoints are checked only when OAuth2 is selected.
        /// </summary>
        public bool ValidateBeforeMovingToNext()
        {
            var validated = true;

            ValidateName(ref validated);

            if (comboAuthentication.SelectedIndex == (int)AuthenticationTypes.OAuth2)
            {
                ValidateEndpointUrl(txtAuthEndpoint, lblAuthEndpointValidation, ref validated);
                ValidateEndpointUrl(txtTokenEndpoint, lblTokenEndpointValidation, ref validated);
            }

            return validated;
        }

        public int GetPagesToSkip()
        {
            return 0;
        }

        /// <summary>
        /// Name, country, version, emoji support, number options and connection options are set the
        /// same way for every method. The code after them branches on the selected index.
        /// </summary>
        public void UpdateTemplate(CrmIntegrationTemplate template)
        {
            template.Name = txtName.Text;
            template.Country = "US";
            template.Version = 1;
            template.SupportsEmojis = true;
            template.NumberOptions = new NumberOptions
            {
                Prefix = InternationalPrefix.AsIs,
                MaxLength = "[MaxLength]"
            };
            template.ConnectionOptions = new ConnectionOptions
            {
                MaxConcurrentRequests = 2
            };

            if (comboAuthentication.SelectedIndex == (int)AuthenticationTypes.None)
            {
                // The None branch stores a one-element array whose element is null, and returns
                // without touching Parameters or Scenarios.
                template.Authentication = new ProtocolAuthentication
                {
                    Type = AuthenticationType.No,
                    Values = new string[1]
                };

                return;
            }
            else if (comboAuthentication.SelectedIndex == (int)AuthenticationTypes.Basic)
            {
                var parameters = new List<ProtocolParameter>();
                string authString;

                if (rbApiKey.Checked)
                {
                    // Bracketed tokens refer to parameters by Name, so "[APIkey]" must match the
                    // APIkey parameter added just below. The same holds for "[UserName]" and
                    // "[Password]" in the other branch.
                    authString = "[APIkey]:X";
                    parameters.Add(new ProtocolParameter
                    {
                        Parent = "General Configuration",
                        Name = "APIkey",
                        Type = ParameterType.String,
                        Title = "API Key:"
                    });
                }
                else
                {
                    authString = "[UserName]:[Password]";
                    parameters.Add(new ProtocolParameter
                    {
                        Parent = "General Configuration",
                        Name = "UserName",
                        Type = ParameterType.String,
                        Title = "Username:"
                    });
                    parameters.Add(new ProtocolParameter
                    {
                        Parent = "General Configuration",
                        Name = "Password",
                        Type = ParameterType.Password,
                        Title = "Password:"
                    });
                }

                template.Authentication = new ProtocolAuthentication
                {
                    Type = AuthenticationType.Basic,
                    Values = new[] { authString }
                };
                template.Parameters = parameters.ToArray();
            }
            // OAuth2
            else
            {
                var parameters = new List<ProtocolParameter>();
                var scenarios = new List<ProtocolScenario>();

                parameters.Add(new ProtocolParameter
                {
                    Parent = "General Configuration",
                    Name = "ClientId",
                    Type = ParameterType.String,
                    Title = "Client ID:"
                });
                parameters.Add(new ProtocolParameter
                {
                    Parent = "General Configuration",
                    Name = "ClientSecret",
                    Type = ParameterType.String,
                    Title = "Client Secret:"
                });

                // Optional pieces are prefixed with '&' so they can be appended directly to the
                // fixed query below, and they are added as typed. For example, scope "read write"
                // and extra query "prompt=consent" give "...&state=[State]&scope=read
                // write&prompt=consent".
                var scope = string.IsNullOrWhiteSpace(txtScope.Text) ? string.Empty : "&scope=" + txtScope.Text;
                var queryString = string.IsNullOrWhiteSpace(txtAdditionalQueryString.Text) ? string.Empty : "&" + txtAdditionalQueryString.Text;

                // ResponseScenario must equal the Id of getRefreshTokenScenario built below, which
                // is what ties this parameter to that scenario.
                parameters.Add(new ProtocolParameter
                {
                    Parent = "General Configuration",
                    Name = "RefreshToken",
                    Type = ParameterType.OAuth,
                    Title = "Refresh Token:",
                    RequestUrl = txtAuthEndpoint.Text,
                    RequestUrlParameters = "response_type=code&client_id=[ClientId]&redirect_uri=[RedirectUri]&state=[State]" + scope + queryString,
                    ResponseScenario = "OAuthGetRefreshToken"
                });

                // The Id "Auth" is the one listed in template.Authentication.Values at the end of
                // this branch. Renaming one without the other breaks the link.
                var authScenario = new ProtocolScenario
                {
                    Id = "Auth",
                    ScenarioType = ScenarioType.REST
                };

                authScenario.Request.Url = txtTokenEndpoint.Text;
                authScenario.Request.RequestType = RequestType.Post;
                authScenario.Request.RequestContentType = "application/x-www-form-urlencoded";
                authScenario.Request.RequestEncoding = RequestEncodingType.UrlEncoded;
                authScenario.Request.ResponseType = ResponseType.Json;
                // Trades the stored [RefreshToken] for an access token, using the refresh_token
                // grant with the client credentials as form fields.
                authScenario.Request.PostValues.Values = new[] {
                    new RequestValue { Key = "refresh_token", ValueType = ValueType.String, Value = "[RefreshToken]" },
                    new RequestValue { Key = "grant_type", ValueType = ValueType.String, Value = "refresh_token" },
                    new RequestValue { Key = "client_id", ValueType = ValueType.String, Value = "[ClientId]"},
                    new RequestValue { Key = "client_secret", ValueType = ValueType.String, Value = "[ClientSecret]"}
                };

                // The rule group looks for an access_token path in the JSON response.
                authScenario.RuleGroups = new[]
                {
                    new MatchingRuleGroup
                    {
                        Rules = new[]
                        {
                            new MatchingRule
                            {
                                MatchingType = MatchingType.Any,
                                Path = "access_token"
                            }
                        }
                    }
                };

                // These variable names feed the outputs below: [AccessToken] becomes the Bearer
                // header value and [ExpiresIn] the expiration.
                authScenario.Variables = new[]
                {
                    new ScenarioVariable { Name = "AccessToken", PathAttribute = "access_token" },
                    new ScenarioVariable { Name = "ExpiresIn", PathAttribute = "expires_in" }
                };

                authScenario.Outputs.AllowEmpty = false;
                authScenario.Outputs.Items = new[]
                {
                    new ScenarioOutput {
                        OutputType = "HeaderName",
                        Value = "Authorization"
                    },
                    new ScenarioOutput
                    {
                        OutputType = "HeaderValue",
                        Value = "Bearer [AccessToken]"
                    },
                    new ScenarioOutput
                    {
                        OutputType = "BearerExpiration",
                        Value = "[ExpiresIn]"
                    }
                };

                scenarios.Add(authScenario);

                // Second scenario, posted to the same token endpoint, exchanges an authorization
                // code for a refresh token with the authorization_code grant.
                var getRefreshTokenScenario = new ProtocolScenario
                {
                    Id = "OAuthGetRefreshToken",
                    ScenarioType = ScenarioType.REST
                };

                getRefreshTokenScenario.Request.Url = txtTokenEndpoint.Text;
                getRefreshTokenScenario.Request.RequestType = RequestType.Post;
                getRefreshTokenScenario.Request.RequestContentType = "application/x-www-form-urlencoded";
                getRefreshTokenScenario.Request.RequestEncoding = RequestEncodingType.UrlEncoded;
                getRefreshTokenScenario.Request.ResponseType = ResponseType.Json;
                
                var postValues = new List<RequestValue> {
                    new RequestValue { Key = "code", ValueType = ValueType.String, Value = "[code]" },
                    new RequestValue { Key = "grant_type", ValueType = ValueType.String, Value = "authorization_code" },
                    new RequestValue { Key = "client_id", ValueType = ValueType.String, Value = "[ClientId]"},
                    new RequestValue { Key = "client_secret", ValueType = ValueType.String, Value = "[ClientSecret]"},
                    new RequestValue { Key = "redirect_uri", ValueType = ValueType.String, Value = "[RedirectUri]"},
                    new RequestValue { Key = "state", ValueType = ValueType.String, Value = "[state]"},
                };

                // Scope is sent in the code exchange only when one was entered, matching the
                // optional "&scope=" part of the authorization URL.
                if (!string.IsNullOrWhiteSpace(txtScope.Text))
                {
                    postValues.Add(new RequestValue { Key = "scope", ValueType = ValueType.String, Value = txtScope.Text });
                }

                getRefreshTokenScenario.Request.PostValues.Values = postValues.ToArray();

                getRefreshTokenScenario.RuleGroups = new[]
                {
                    new MatchingRuleGroup
                    {
                        Rules = new[] {
                            new MatchingRule
                            {
                                MatchingType = MatchingType.Any,
                                Path = "refresh_token"
                            }
                        }
                    }
                };

                // Reads refresh_token from the response and emits it as the single "Result"
                // output.
                getRefreshTokenScenario.Variables = new[] { new ScenarioVariable { Name = "Result", PathAttribute = "refresh_token" } };
                getRefreshTokenScenario.Outputs.AllowEmpty = false;
                getRefreshTokenScenario.Outputs.Items = new[]
                {
                    new ScenarioOutput { OutputType = "Result", Value = "[Result]" }
                };

                scenarios.Add(getRefreshTokenScenario);

                // Only the "Auth" scenario is listed here. "OAuthGetRefreshToken" is reached
                // through the RefreshToken parameter's ResponseScenario.
                template.Authentication = new ProtocolAuthentication
                {
                    Type = AuthenticationType.Scenario,
                    Values = new[] { "Auth" }
                };

                template.Parameters = parameters.ToArray();
                template.Scenarios = scenarios.ToArray();
            }
        }
    }
}
