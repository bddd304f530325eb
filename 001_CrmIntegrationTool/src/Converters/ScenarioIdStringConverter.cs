using System.ComponentModel;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Converters
{
    /// <summary>
    /// Offers the ids of the template's scenarios.
    /// </summary>
    internal class ScenarioIdStringConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => false;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(((TemplateView)((BaseView)context.Instance).Root).GetScenarioNames());
        }
    }
}
