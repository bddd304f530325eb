/*
 * Lists a scenario's variables as a collection node. The base collection reads and writes the
 * scenario's Variables array through PropertiesCollection, wraps each item in a VariableView, and
 * gets new items from CreateItem.
 */
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    internal class VariablesView : BaseCollectionView<ScenarioVariable, VariableView>
    {
        private readonly ProtocolScenario _scenario;

        public VariablesView(BaseView parent, ProtocolScenario scenario) : base(parent, scenario)
        {
            _scenario = scenario;
            // Init runs after _scenario is assigned, so any override that Init reaches already
            // sees the scenario.
            Init();
        }

        protected override ScenarioVariable[] PropertiesCollection
        {
            get => _scenario.Variables;
            set => _scenario.Variables = value;
        }

        /// <summary>
        /// The requested type is ignored, and every added item is a plain ScenarioVariable.
        /// </summary>
        protected override ScenarioVariable CreateItem(System.Type type)
        {
            return new ScenarioVariable();
        }

        protected override VariableView CreateView(ScenarioVariable item)
        {
            return new VariableView(this, item);
        }

        public override string ToString()
        {
            return "Variables";
        }
    }
}
