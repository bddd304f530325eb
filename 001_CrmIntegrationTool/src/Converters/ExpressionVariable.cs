/*
 * Holds an expression variable's name and description. ToString wraps the name in brackets, so
 * "Total" renders as "[Total]".
 */
namespace CrmIntegrationTool.Converters
{
    public struct ExpressionVariable {
        public string Name { get; private set; }
        public string Description { get; private set; }

        public ExpressionVariable(string name, string description) {
            this.Name = name;
            this.Description = description;
        }

        public override string ToString() {
            return "[" + this.Name + "]";
        }
    }
}
