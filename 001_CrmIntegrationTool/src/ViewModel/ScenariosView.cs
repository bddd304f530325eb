/*
 * Binds the template's Scenarios array to the generic collection editor: the base class reads and
 * writes the array through PropertiesCollection, and it builds new items and their child views
 * through the CreateItem and CreateView overrides.
 */
using System;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Collection node that edits the template's Scenarios array through one ScenarioView per item.
    /// </summary>
    class ScenariosView : BaseCollectionView<ProtocolScenario, ScenarioView>
    {
        private readonly CrmIntegrationTemplate _template;

        public ScenariosView(BaseView parent, CrmIntegrationTemplate template) : base(parent, template)
        {
            // The field is set before Init runs, so PropertiesCollection returns the template's
            // array from its first use.
            _template = template;
            Init();
        }

        protected override ProtocolScenario[] PropertiesCollection
        {
            get { return _template.Scenarios; }
            // The whole array is assigned back to the template, so the template holds the edited
            // collection.
            set { _template.Scenarios = value; }
        }

        protected override ProtocolScenario CreateItem(Type type)
        {
            return new ProtocolScenario();
        }

        protected override ScenarioView CreateView(ProtocolScenario item)
        {
            return new ScenarioView(this, item);
        }

        public override string ToString()
        {
            return "Scenarios";
        }
    }
}
