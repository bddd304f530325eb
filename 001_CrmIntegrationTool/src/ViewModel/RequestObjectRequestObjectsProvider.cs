/*
 * Lets a view collection read and replace the child RequestObjects of a RequestObject.
 */
namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides the <see cref="RequestObject"/> elements of a <see cref="RequestObject"/>.
    /// </summary>
    public class RequestObjectRequestObjectsProvider : CollectionProvider<CrmIntegration.RequestObject, CrmIntegration.RequestObject>
    {

        public RequestObjectRequestObjectsProvider(CrmIntegration.RequestObject source) : base(source)
        {
        }

        /// <summary>
        /// Reads and assigns _source.Objects directly, so each add, remove or reorder stores a new
        /// Objects array on the source.
        /// </summary>
        public override CrmIntegration.RequestObject[] Collection
        {
            get
            {
                return _source.Objects;
            }
            set
            {
                _source.Objects = value;
            }
        }
    }
}
