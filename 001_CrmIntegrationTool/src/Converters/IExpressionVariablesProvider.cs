/*
 * Declares a contract for supplying a list of expression variables.
 */
using System.Collections.Generic;

namespace CrmIntegrationTool.Converters
{
    interface IExpressionVariablesProvider
    {
        List<ExpressionVariable> GetExpressionVariables();
    }
}
