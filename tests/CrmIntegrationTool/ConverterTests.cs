/*
 * Checks that the editor's property-grid converters offer values drawn from the template being
 * edited. Each case reads TemplateEditorTests.Template, appends an unnamed scenario, finds the
 * view whose text matches, and asks the converter for its standard values through a Context that
 * carries only that view.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CrmIntegration;
using CrmIntegrationTool.Converters;
using CrmIntegrationTool.ViewModel;
using Xunit;

namespace Tests.CrmIntegrationTool
{
    public class ConverterTests
    {
        /// <summary>
        /// What the property grid hands a converter: the edited view.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            /// <summary>
            /// Every other member returns null or does nothing, so a converter can rely only on
            /// Instance.
            /// </summary>
            public Context(object instance) => Instance = instance;
            public object Instance { get; }
            public IContainer Container => null;
            public PropertyDescriptor PropertyDescriptor => null;
            public object GetService(Type serviceType) => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
        }

        /// <summary>
        /// The values are not exclusive, so the grid still accepts typed text. Trace: ApiKey's
        /// possible parents leave out ApiKey itself, giving only Domain, and the unnamed scenario
        /// is missing from the scenario ids.
        /// </summary>
        [Theory]
        [InlineData(typeof(OutputTypeStringConverter), "Lookup", "Bearer,BearerExpiration,HeaderName,HeaderValue,RefreshToken,Result,FirstName,LastName,Email,CompanyName,ContactUrl,PhoneMobile,PhoneMobile2,PhoneHome,PhoneHome2,PhoneBusiness,PhoneBusiness2,PhoneOther,FaxBusiness,FaxHome,Pager,PhotoUrl,EntityId,EntityType")]
        [InlineData(typeof(PossibleParentParameterIdStringConverter), "ApiKey (API key)", "Domain")]
        [InlineData(typeof(ScenarioIdStringConverter), "First", "Lookup,LookupByEmail")]
        public void StandardValuesComeFromTheTemplate(Type converterType, string viewText, string values)
        {
            CrmIntegrationTemplate template;
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TemplateEditorTests.Template)))
                template = CrmTemplateFuncs.Read(stream);
            // An unnamed scenario is not offered.
            template.Scenarios = template.Scenarios.Concat(new[] { new ProtocolScenario() }).ToArray();
            var root = new TemplateView(template);
            var view = Find(root, viewText);

            var converter = (TypeConverter)Activator.CreateInstance(converterType);
            var context = new Context(view);

            Assert.True(converter.GetStandardValuesSupported(context));
            Assert.False(converter.GetStandardValuesExclusive(context));
            Assert.Equal(values, string.Join(",", converter.GetStandardValues(context).Cast<string>()));
        }

        /// <summary>
        /// Depth-first search on ToString: the first match wins, and the result is null if nothing
        /// matches.
        /// </summary>
        private static BaseView Find(BaseView view, string text) =>
            view.ToString() == text ? view : view.Children.Select(c => Find(c, text)).FirstOrDefault(v => v != null);
    }
}
