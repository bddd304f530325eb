/*
 * Gathers expression variables from a view and every ancestor reached through Parent, taking them
 * from each view that implements IExpressionVariablesProvider.
 */
using System.Collections.Generic;
using System.Linq;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Converters
{
    internal static class ExpressionVariablesProviderHelper
    {
        public static List<ExpressionVariable> GetAllExpressionVariables(this BaseView view)
        {
            var variables = new List<ExpressionVariable>();
            
            while (view != null)
            {
                if (view is IExpressionVariablesProvider provider)
                    variables.AddRange(provider.GetExpressionVariables());

                view = view.Parent;
            }

            // OrderBy is stable, so among variables with the same name the first one collected
            // wins. This means a child's "Total" hides its parent's "Total".
            return variables.OrderBy(r => r.Name)
                .GroupBy(e => e.Name)
                .Select(group => group.First())
                .ToList();
        }
    }

}
