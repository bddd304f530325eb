using System;
using System.ComponentModel;
using CrmIntegration;

namespace CrmIntegrationTool.Converters
{
    /// <summary>
    /// Offers the known output types as a list; any other text is still accepted, because an
    /// unknown output type is kept as an unparsed output.
    /// </summary>
    internal class OutputTypeStringConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => false;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Enum.GetNames(typeof(OutputType)));
        }
    }
}
