using System.Collections.Generic;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel.Debug
{
    /// <summary>
    /// The variables a scenario set from one matching of its response.
    /// </summary>
    public class VariablesMatchingResult
    {
        public VariablesMatchingResult(List<VariableMatchingResult> variables)
        {
            Variables = variables;
        }

        public List<VariableMatchingResult> Variables { get; }
    }
}
