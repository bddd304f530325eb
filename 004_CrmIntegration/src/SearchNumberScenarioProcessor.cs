/*
 * Turns the last scenario of each chain into contact search results. Each distinct final match
 * becomes one CrmSearchResult, appended to Result and built by evaluating the scenario's output
 * items against the value manager that holds that match's variables. Known output types fill typed
 * fields, and phone-like fields are filled only when PhoneMatcher accepts the text. Every output
 * is also kept in raw form, and value managers are extended with each match's variables through
 * With.
 */
using System;
using System.Collections.Generic;
using LoggerNet;
using TcxLexicalParser;

namespace CrmIntegration
{
    /// <summary>
    /// Results accumulate across every call to Execute on the same instance, because the list is
    /// created once in the constructor and never cleared here.
    /// </summary>
    internal class SearchNumberScenarioProcessor : ScenarioProcessorBase
    {
        /// <summary>
        /// One entry is added per final result: a chain that matches several times produces several
        /// entries, and none are added when no match survives and AllowEmpty is off.
        /// </summary>
        private readonly List<CrmSearchResult> _result;

        public SearchNumberScenarioProcessor(ProcessingContext context, IHttpClientProvider httpClientProvider, ISQLClientFactory sqlClientFactory, INoSQLClientFactory noSqlClientFactory, IValueManager valueManager) : base(context, httpClientProvider, sqlClientFactory, noSqlClientFactory, valueManager)
        {
            _result = new List<CrmSearchResult>();
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later additions.
        /// </summary>
        public List<CrmSearchResult> Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Builds one result from the scenario's output items; a scenario with no Outputs or no
        /// items still adds an empty CrmSearchResult.
        /// </summary>
        protected override void ProcessFinalResult(ProtocolScenario scenario, IValueManager valueManager)
        {
            var newResult = new CrmSearchResult();
            var outputItems = scenario?.Outputs?.Items;
            if (outputItems != null)
            {
                foreach (var output in outputItems)
                {
                    // Passes of zero or less count as one, and each pass evaluates the text
                    // produced by the previous pass.
                    var passes = output.Passes > 0 ? output.Passes : 1;
                    string value = output.Value;
                    while (passes-- > 0)
                    {
                        value = _context.ExpressionEvaluator.ParseExpression(value, false, valueManager);
                    }

                    // The evaluated value is stored under the output type string before any check,
                    // so unknown types and phone values rejected below are still kept here; a
                    // repeated output type overwrites the earlier value.
                    newResult.UnparsedOutputs[output.OutputType] = value;
                    // Only names that parse to OutputType set a typed field; the others stay only
                    // in UnparsedOutputs. This overload of Enum.TryParse is case-sensitive.
                    if (Enum.TryParse(output.OutputType, out OutputType outputType))
                    {
                        switch (outputType)
                        {
                            // Names, company, URLs and email are copied as evaluated text with no
                            // check, and a later output of the same type replaces an earlier one.
                            case OutputType.FirstName:
                                newResult.FirstName = value;
                                break;
                            case OutputType.LastName:
                                newResult.LastName = value;
                                break;
                            case OutputType.CompanyName:
                                newResult.CompanyName = value;
                                break;
                            case OutputType.ContactUrl:
                                newResult.ContactUrl = value;
                                break;
                            case OutputType.PhotoUrl:
                                newResult.PhotoUrl = value;
                                break;
                            case OutputType.PhoneBusiness:
                                // Phone, fax and pager fields are assigned only when PhoneMatcher
                                // accepts the text; otherwise the field is left as it was and only
                                // a debug line is written.
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneBusiness = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneBusiness} field : '{value}'. {OutputType.PhoneBusiness} is set to blank.");
                                }
                                break;
                            case OutputType.PhoneBusiness2:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneBusiness2 = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneBusiness2} field : '{value}'. {OutputType.PhoneBusiness2} is set to blank.");
                                }
                                break;
                            case OutputType.PhoneHome:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneHome = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneHome} field : '{value}'. {OutputType.PhoneHome} is set to blank.");
                                }
                                break;
                            case OutputType.PhoneHome2:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneHome2 = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneHome2} field : '{value}'. {OutputType.PhoneHome2} is set to blank.");
                                }
                                break;
                            case OutputType.PhoneMobile:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneMobile = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneMobile} field : '{value}'. {OutputType.PhoneMobile} is set to blank.");
                                }
                                break;
                            case OutputType.PhoneMobile2:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneMobile2 = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneMobile2} field : '{value}'. {OutputType.PhoneMobile2} is set to blank.");
                                }
                                break;
                            case OutputType.PhoneOther:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.PhoneOther = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.PhoneOther} field : '{value}'. {OutputType.PhoneOther} is set to blank.");
                                }
                                break;
                            case OutputType.FaxBusiness:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.FaxBusiness = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.FaxBusiness} field : '{value}'. {OutputType.FaxBusiness} is set to blank.");
                                }
                                break;
                            case OutputType.FaxHome:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.FaxHome = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.FaxHome} field : '{value}'. {OutputType.FaxHome} is set to blank.");
                                }
                                break;
                            case OutputType.Pager:
                                if (PhoneMatcher.TelephoneContainsValidChars(value))
                                {
                                    newResult.Pager = value;
                                }
                                else
                                {
                                    Log.Debug($"CRM: Result returned includes invalid {OutputType.Pager} field : '{value}'. {OutputType.Pager} is set to blank.");
                                }
                                break;
                            case OutputType.Email:
                                newResult.Email = value;
                                break;
                            case OutputType.EntityId:
                                // EntityId goes in front of any raw data already present, and
                                // EntityType is appended after a "|", so the order of the two
                                // outputs does not matter: id 42 then type Contact gives "42" then
                                // "42|Contact", and type first gives "|Contact" then "42|Contact".
                                newResult.ContactRawData = string.IsNullOrEmpty(newResult.ContactRawData) ? value : value + newResult.ContactRawData;
                                break;
                            case OutputType.EntityType:
                                newResult.ContactRawData = string.IsNullOrEmpty(newResult.ContactRawData) ? "|" + value : newResult.ContactRawData + "|" + value;
                                break;
                        }
                    }
                }
            }

            // Added even when no typed field was set.
            _result.Add(newResult);
        }

        /// <summary>
        /// Delegates to With on the incoming manager; whatever it returns is used by the chained
        /// scenario or by the final outputs.
        /// </summary>
        protected override IValueManager ProcessValueManager(IValueManager valueManager, VariablesProvider valueProvider)
        {
            return valueManager.With(valueProvider);
        }
    }
}
