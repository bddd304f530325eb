/*
 * Static helpers for the request and response steps of a wizard. They render contact-mapping help
 * text, validate URLs and JSON templates, turn a request template into a RequestObject tree, and
 * append rules, variables and outputs to a ProtocolScenario. JsonRequestDataToObject is the main
 * path. EscapeJsonRequestData marks and quotes unquoted variables so the text parses as JSON.
 * CreateRequestObject, CreateRequestArray and CreateRequestValue then walk the parsed tree
 * recursively. GetFinalRequestValue, GetValueType and DataContainsReevaluatingVariable decide each
 * leaf's value, type and pass count. validVariables is the shared list of recognised tokens for
 * validation, escaping and value rewriting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using CrmIntegration;
using CrmIntegrationTool.ViewModel;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using ValueType = CrmIntegration.ValueType;

namespace CrmIntegrationTool.Wizard
{
    public class WizardHelper
    {
        /// <summary>
        /// Every bracketed token the helpers recognise; adding one here makes it accepted by
        /// IsValidJSON, detected and quoted by EscapeJsonRequestData and unsuffixed by
        /// GetFinalRequestValue.
        /// </summary>
        private static readonly string[] validVariables = 
        {
            "[Number]",
            "[Email]",
            "[CallDirection]",
            "[CreateContactFirstName]",
            "[CreateContactLastName]",
            "[CustomValue]",
            "[CallType]",
            "[Name]",
            "[EntityId]",
            "[EntityType]",
            "[QueueExtension]",
            "[ChatMessages]",
            "[Agent]",
            "[AgentFirstName]",
            "[AgentLastName]",
            "[AgentEmail]",
            "[Duration]",
            "[DurationMinutes]",
            "[DurationSeconds]",
            "[DurationMilliseconds]",
            "[DateTime]",
            "[CallStartTimeLocal]",
            "[CallStartTimeUTC]",
            "[CallEstablishedTimeLocal]",
            "[CallEstablishedTimeUTC]",
            "[CallEndTimeLocal]",
            "[CallEndTimeUTC]",
            "[CallStartTimeLocalMillis]",
            "[CallStartTimeUTCMillis]",
            "[CallEstablishedTimeLocalMillis]",
            "[CallEstablishedTimeUTCMillis]",
            "[CallEndTimeLocalMillis]",
            "[CallEndTimeUTCMillis]",
            "[ChatStartTimeLocal]",
            "[ChatStartTimeUTC]",
            "[ChatEndTimeLocal]",
            "[ChatEndTimeUTC]",
            "[ChatStartTimeLocalMillis]",
            "[ChatStartTimeUTCMillis]",
            "[ChatEndTimeLocalMillis]",
            "[ChatEndTimeUTCMillis]",
            "[Subject]",
            "[ChatSubject]",
            "[InboundCallText]",
            "[MissedCallText]",
            "[OutboundCallText]",
            "[NotAnsweredOutboundCallText]"
        };
        /// <summary>
        /// A request value containing any of these, plain or with the NonString suffix, gets Passes
        /// = 2 instead of 1.
        /// </summary>
        private static readonly string[] reevaluatingVariables = 
        {
            "[CreateContactFirstName]", 
            "[CreateContactLastName]",         
            "[Subject]", 
            "[ChatSubject]",
            "[InboundCallText]",
            "[MissedCallText]",
            "[OutboundCallText]",
            "[NotAnsweredOutboundCallText]"
        };

        private static void AddHelpText(RichTextBox txtResponseHelp, Font font, string text)
        {
            // Appends at the end: Mono's RichTextBox does not always leave the caret after the
            // text it inserted.
            txtResponseHelp.SelectionStart = txtResponseHelp.TextLength;
            // Setting the font on the empty selection at the end makes it apply to the text
            // inserted next.
            txtResponseHelp.SelectionFont = font;
            txtResponseHelp.SelectedText = text;
        }

        /// <summary>
        /// The names come from the enum extension methods, which run before Clear, so an unknown
        /// field throws and leaves the box's text untouched.
        /// </summary>
        public static void SetJsonHelpText(RichTextBox txtResponseHelp, WizardResponseFields responseField)
        {
            string fieldName = responseField.GetFriendlyName();
            string fieldCode = responseField.GetCode();
            txtResponseHelp.Clear();

            // Both fonts are derived from the current selection font after clearing, so they keep
            // its family and size and differ only in weight.
            Font fontRegular = new Font(txtResponseHelp.SelectionFont, FontStyle.Regular);
            Font fontBold = new Font(txtResponseHelp.SelectionFont, FontStyle.Bold);
            AddHelpText(txtResponseHelp, fontRegular, "To map contact " + fieldName + " specify ");
            AddHelpText(txtResponseHelp, fontBold, "“contact."+ fieldCode + "”" + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "{" + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "  \"");
            AddHelpText(txtResponseHelp, fontBold, "contact");
            AddHelpText(txtResponseHelp, fontRegular, "\": {" + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            // Only the key matching responseField is bolded; for example LastName bolds just
            // "lastname", while every other key stays regular.
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.Id ? fontBold : fontRegular, "id");
            AddHelpText(txtResponseHelp, fontRegular, "\": 123456," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.FirstName ? fontBold : fontRegular, "firstname");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"John\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.LastName ? fontBold : fontRegular, "lastname");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"Doe\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.Company ? fontBold : fontRegular, "company");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"Sample Company\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.Email ? fontBold : fontRegular, "email");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"johndoe@example.com\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.BusinessPhone ? fontBold : fontRegular, "businessphone");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"+1234567890\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.BusinessPhone2 ? fontBold : fontRegular, "businessphone2");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"+1234567891\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.MobilePhone ? fontBold : fontRegular, "mobilephone");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"+1234567892\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.MobilePhone2 ? fontBold : fontRegular, "mobilephone2");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"+1234567893\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.URL ? fontBold : fontRegular, "url");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"https://crm.example.com/show?ContactID=123456\"," + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "    \"");
            AddHelpText(txtResponseHelp, responseField == WizardResponseFields.CustomValue ? fontBold : fontRegular, "customvalue");
            AddHelpText(txtResponseHelp, fontRegular, "\": \"my_custom_value\"" + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "  }" + Environment.NewLine);
            AddHelpText(txtResponseHelp, fontRegular, "}" + Environment.NewLine);
        }

        public static bool IsValidURL(bool httpsRequired, string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var uriResult))
                return httpsRequired ? uriResult.Scheme == Uri.UriSchemeHttps : (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
            return false;
        }

        /// <summary>
        /// Each known token becomes 1 so a template such as {"n": [Number]} parses as {"n": 1};
        /// inside quotes it stays a valid string. The closing bracket is part of each token, so
        /// "[Duration]" does not touch "[DurationMinutes]".
        /// </summary>
        private static string ReplaceVariablesWithDummyValues(string json)
        {
            var result = new StringBuilder(json);
            foreach (string variable in validVariables)
            {
                result.Replace(variable, "1");
            }

            return result.ToString();
        }

        /// <summary>
        /// Any parse failure yields false. Unknown bracketed text is not replaced, so an unquoted
        /// [Foo] fails. JToken.Parse also accepts arrays and bare values, not only objects.
        /// </summary>
        public static bool IsValidJSON(string json)
        {
            try
            {
                JToken.Parse(ReplaceVariablesWithDummyValues(json));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only ever sets validated to false, so the caller starts with true and calls this once
        /// per failed check.
        /// </summary>
        public static void SetValidationErrorLabel(Label label, string errorText, ref bool validated)
        {
            label.Visible = true;
            label.Text = errorText;
            validated = false;
        }

        /// <summary>
        /// Prefix match on the rest of the text, used at a '[' to tell a variable from a JSON array
        /// opening.
        /// </summary>
        private static bool DataStartsWithValidVariable(string dataPart)
        {
            foreach (string variable in validVariables)
            {
                if (dataPart.StartsWith(variable))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The suffixed form is built by dropping the closing bracket and appending "NonString]",
        /// so "[Subject]" also matches "[SubjectNonString]".
        /// </summary>
        private static bool DataContainsReevaluatingVariable(string data)
        {
            foreach (string variable in reevaluatingVariables)
            {
                if (data.Contains(variable))
                    return true;
                if (data.Contains(variable.Substring(0, variable.Length-1) + "NonString]"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The suffix check comes first, so an unquoted variable is Integer whatever it stands for;
        /// JSON integers give Integer, booleans give Boolean, and everything else, including floats
        /// and null, gives String.
        /// </summary>
        private static ValueType GetValueType(JTokenType tokenType, string value)
        {
            if (value.EndsWith("NonString]"))
                return ValueType.Integer;
            if (tokenType == JTokenType.Integer)
                return ValueType.Integer;
            if (tokenType == JTokenType.Boolean)
                return ValueType.Boolean;
            return ValueType.String;
        }

        /// <summary>
        /// Only whole-value matches are rewritten, which fits because escaping leaves an unquoted
        /// variable as exactly one quoted "[XNonString]" string. Duration variants become
        /// expressions formatting the total with "F0", that is no decimals, and ChatMessages
        /// becomes an expression that reformats line breaks and backslashes.
        /// </summary>
        private static string GetFinalRequestValue(string value)
        {
            if (value == "[DurationMinutes]" || value == "[DurationMinutesNonString]")
                return "[[[DurationTimespan].get_TotalMinutes()].ToString(\"F0\")]";
            if (value == "[DurationSeconds]" || value == "[DurationSecondsNonString]")
                return "[[[DurationTimespan].get_TotalSeconds()].ToString(\"F0\")]";
            if (value == "[DurationMilliseconds]" || value == "[DurationMillisecondsNonString]")
                return "[[[DurationTimespan].get_TotalMilliseconds()].ToString(\"F0\")]";
            if (value == "[ChatMessages]" || value == "[ChatMessagesNonString]")
                return "[[ChatMessages].Replace(\"\r\",\"\").Replace(\"\n\",\"<br/>\").Replace(\"\\\",\"\")]";
            // Any other suffixed token loses its suffix; for example "[NumberNonString]" becomes
            // "[Number]".
            foreach (string variable in validVariables)
            {
                if (value == variable.Substring(0, variable.Length-1) + "NonString]")
                    return variable;                 
            }
            return value;
        }

        /// <summary>
        /// Scans character by character, tracking whether it is inside a JSON string literal. A
        /// known token starting outside a string gets "NonString" inserted before its closing
        /// bracket, and a second pass wraps every suffixed token in quotes. For example {"n":
        /// [Number], "s": "[Number]"} becomes {"n": "[NumberNonString]", "s": "[Number]"}.
        /// </summary>
        private static string EscapeJsonRequestData(string requestData)
        {
            var resultSb = new StringBuilder();

            bool insideVariable = false;
            bool isString = false;
            bool isEscapedChar = false;
            for (int i = 0; i < requestData.Length; ++i)
            {
                char c = requestData[i];
                // An unescaped quote toggles string state; an escaped quote inside a string leaves
                // it open.
                if (c == '"')
                {
                    if (isString)
                    {
                        if (!isEscapedChar)
                            isString = false;
                    }
                    else
                    {
                        isString = true;
                    }
                }
                else if ((c == '[') && !isString && DataStartsWithValidVariable(requestData.Substring(i)))
                {
                    insideVariable = true;
                }
                else if ((c == ']') && insideVariable)
                {
                    insideVariable = false;
                    resultSb.Append("NonString");
                }

                // A backslash escapes the next character only if it is not itself escaped, so in
                // "a\\" the second backslash is literal and the following quote closes the string.
                isEscapedChar = isString && (c == '\\') && !isEscapedChar;
                
                resultSb.Append(c);
            }

            // Quotes are added only after scanning, so the inserted quotes never disturb the
            // string tracking above.
            foreach (string variable in validVariables)
            {
                string variableNonString = variable.Substring(0, variable.Length-1) + "NonString]";
                resultSb.Replace(variableNonString, "\"" + variableNonString + "\"");
            }

            return resultSb.ToString();
        }

        /// <summary>
        /// Children are split into objects, arrays and values; order is kept within each kind but
        /// not across kinds.
        /// </summary>
        private static RequestObject CreateRequestObject(string name, JObject jObject)
        {
            var objects = new List<RequestObject>();
            var arrays = new List<RequestArray>();
            var values = new List<RequestValue>();
            foreach (var pair in jObject)
            {
                var key = pair.Key;
                var value = pair.Value;
                if (value is JObject)
                    objects.Add(CreateRequestObject(key, value as JObject));
                else if (value is JArray)
                    arrays.Add(CreateRequestArray(key, value as JArray));
                else if (value is JValue)
                    values.Add(CreateRequestValue(key, value as JValue));
            }
            return new RequestObject
            {
                Key = name,
                Objects = objects.ToArray(),
                Arrays = arrays.ToArray(),
                Values = values.ToArray()
            };
        }

        /// <summary>
        /// Array items have empty keys and keep their order in one Items array.
        /// </summary>
        private static RequestArray CreateRequestArray(string name, JArray jArray)
        {
            var items = new List<RequestItem>();
            foreach (var item in jArray)
            {
                if (item is JObject)
                    items.Add(CreateRequestObject("", item as JObject));
                else if (item is JArray)
                    items.Add(CreateRequestArray("", item as JArray));
                else if (item is JValue)
                    items.Add(CreateRequestValue("", item as JValue));
            }
            return new RequestArray
            {
                Key = name,
                Items = items.ToArray()
            };
        }

        /// <summary>
        /// A null JSON value gives an empty string value.
        /// </summary>
        private static RequestValue CreateRequestValue(string name, JValue jValue)
        {
            var value = jValue.Value?.ToString() ?? "";
            // Type and pass count are computed from the unrewritten text, so the NonString suffix
            // still marks the value as Integer after GetFinalRequestValue strips it.
            return new RequestValue
            {
                Key = name,
                Value = GetFinalRequestValue(value),
                Passes = DataContainsReevaluatingVariable(value) ? 2 : 1,
                ValueType = GetValueType(jValue.Type, value)
            };
        }

        /// <summary>
        /// The root gets an empty key. JObject.Parse throws on malformed text or a non-object root,
        /// which IsValidJSON alone does not rule out.
        /// </summary>
        public static RequestObject JsonRequestDataToObject(string requestData)
        {
            return CreateRequestObject("", JObject.Parse(EscapeJsonRequestData(requestData)));
        }

        /// <summary>
        /// Nothing is added unless the box's Tag is a non-blank string; the path stored is the
        /// box's Text. The output's value is the variable name in brackets, so "Phone" gives
        /// "[Phone]".
        /// </summary>
        public static void AddVariableAndOutput(List<ScenarioVariable> variableList, List<ScenarioOutput> outputList, TextBox textBox, string variableName)
        {
            if (!string.IsNullOrWhiteSpace(textBox.Tag as string))
            {
                variableList.Add(new ScenarioVariable 
                {
                    Name = variableName,
                    PathAttribute = textBox.Text
                });
                outputList.Add(new ScenarioOutput 
                {
                    OutputType = variableName,
                    Value = "[" + variableName + "]"
                });
            }            
        }

        /// <summary>
        /// Copies the existing array, appends and replaces it; RuleGroups must be non-null or the
        /// list constructor throws.
        /// </summary>
        public static void AddRules(ProtocolScenario scenario, List<MatchingRuleGroup> rules)
        {
            var list = new List<MatchingRuleGroup>(scenario.RuleGroups);
            list.AddRange(rules);
            scenario.RuleGroups = list.ToArray();
        }

        /// <summary>
        /// Same append pattern; Variables must be non-null.
        /// </summary>
        public static void AddVariables(ProtocolScenario scenario, List<ScenarioVariable> variables)
        {
            var list = new List<ScenarioVariable>(scenario.Variables);
            list.AddRange(variables);
            scenario.Variables = list.ToArray();
        }

        /// <summary>
        /// Outputs and its Items array must both be non-null.
        /// </summary>
        public static void AddOutputs(ProtocolScenario scenario, List<ScenarioOutput> outputs)
        {
            var list = new List<ScenarioOutput>(scenario.Outputs.Items);
            list.AddRange(outputs);
            scenario.Outputs.Items = list.ToArray();
        }
    }
}
