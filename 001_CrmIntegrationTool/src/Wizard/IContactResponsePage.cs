/*
 * Contract for a wizard page that adds matching-rule groups, scenario variables and scenario
 * outputs to a given template.
 */
using CrmIntegration;
using System.Collections.Generic;

namespace CrmIntegrationTool.Wizard
{
    public interface IContactResponsePage
    {
        void AddRules(CrmIntegrationTemplate template, List<MatchingRuleGroup> rules);
        void AddVariables(CrmIntegrationTemplate template, List<ScenarioVariable> variables);
        void AddOutputs(CrmIntegrationTemplate template, List<ScenarioOutput> outputs);
    }
}
