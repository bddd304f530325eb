using System.ComponentModel;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Converters
{
    /// <summary>
    /// Offers the names of the template's other parameters as the parent of the edited parameter.
    /// </summary>
    internal class PossibleParentParameterIdStringConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => false;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var parameter = (ParameterView)context.Instance;
            return new StandardValuesCollection(((TemplateView)parameter.Root).GetPossibleParentParameterNames(parameter.Name));
        }
    }
}
