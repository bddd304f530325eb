/*
 * Lets a view collection read and replace the Headers of a ScenarioRequest, which are
 * RequestValues.
 */
namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides the header <see cref="RequestValue"/> elements of a <see cref="ScenarioRequest"/>.
    /// </summary>
    public class ScenarioRequestValuesProvider : CollectionProvider<CrmIntegration.ScenarioRequest, CrmIntegration.RequestValue>
    {

        public ScenarioRequestValuesProvider(CrmIntegration.ScenarioRequest source) : base(source)
        {
        }

        /// <summary>
        /// Maps Collection to Headers rather than to a Values array, so header entries are edited
        /// as ordinary RequestValues.
        /// </summary>
        public override CrmIntegration.RequestValue[] Collection
        {
            get
            {
                return _source.Headers;
            }
            set
            {
                _source.Headers = value;
            }
        }

    }
}
