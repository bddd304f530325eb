/*
 * Helpers over the template and request models. They check whether a scenario with a given
 * constant Id exists, and they evaluate request conditions and values through the context's
 * expression evaluator with a custom value manager.
 */
using System.Linq;
using TcxLexicalParser;

namespace CrmIntegration
{
    public static class CrmIntegrationTemplateExtensions
    {
        public static bool IsReportCallSupported(this CrmIntegrationTemplate template)
        {
            return template.Scenarios.Any(x => x.Id == CrmProcessorConsts.ReportCallScenarioId);
        }

        public static bool IsReportChatSupported(this CrmIntegrationTemplate template)
        {
            return template.Scenarios.Any(x => x.Id == CrmProcessorConsts.ReportChatScenarioId);
        }

        /// <summary>
        /// Returns true when If is set and evaluates to false, whatever SkipIf says; otherwise
        /// returns the SkipIf result, or false when SkipIf is unset. Both expressions are evaluated
        /// when present, and bool.Parse throws FormatException unless the evaluator returns True or
        /// False. Example: If=false and SkipIf=false give true.
        /// </summary>
        internal static bool IsSkipped(this RequestItem requestItem, ProcessingContext context, IValueManager customManager)
        {
            var allowed = true;
            if (!string.IsNullOrEmpty(requestItem.If))
                allowed = bool.Parse(context.ExpressionEvaluator.ParseExpression(requestItem.If, true, customManager));

            bool skipped = false;
            if (!string.IsNullOrEmpty(requestItem.SkipIf))
                skipped = bool.Parse(context.ExpressionEvaluator.ParseExpression(requestItem.SkipIf, true, customManager));
                
            return allowed ? skipped : true;
        }

        internal static bool HasContent(this RequestObject requestObject)
        {
            return (requestObject.Arrays != null && requestObject.Arrays.Any())
              || (requestObject.Objects != null && requestObject.Objects.Any())
              || (requestObject.Values != null && requestObject.Values.Any());
        }

        internal static string Evaluate(this RequestValue value, ProcessingContext context, IValueManager customManager)
        {
            var result = value.Value;
            // A Passes value of zero or less still runs one pass. Each pass parses the previous
            // output again, so Passes=2 evaluates an expression whose result is itself an
            // expression.
            var passes = value.Passes > 0 ? value.Passes : 1;
            while (passes-- > 0)
            {
                result = context.ExpressionEvaluator.ParseExpression(result, false, customManager);
            }

            return result;
        }
    }
}
