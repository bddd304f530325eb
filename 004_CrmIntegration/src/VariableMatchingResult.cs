/*
 * Pairs a scenario variable with the MatchingPath it was resolved against and the value found. The
 * variable's name and effective path, attribute or text, are copied at construction.
 */
namespace CrmIntegration
{
    public class VariableMatchingResult
    {
        public readonly ScenarioVariable Variable;
        public readonly MatchingPath MatchingPath;

        public string VariableName { get; private set; }

        public string Path { get; private set; }

        public object Value { get; private set; }

        public VariableMatchingResult(ScenarioVariable variable, MatchingPath matchingPath, object value)
        {
            Variable = variable;
            VariableName = variable.Name;
            Path = variable.Path;
            MatchingPath = matchingPath;
            Value = value;
        }
    }
}
