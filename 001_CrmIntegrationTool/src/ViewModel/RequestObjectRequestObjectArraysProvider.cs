/*
 * Lets a view collection, such as RequestArraysView, read and replace the Arrays of a
 * RequestObject.
 */
namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides the <see cref="RequestArray"/> elements of a <see cref="RequestObject"/>.
    /// </summary>
    public class RequestObjectRequestObjectArraysProvider : CollectionProvider<CrmIntegration.RequestObject, CrmIntegration.RequestArray>
    {

        public RequestObjectRequestObjectArraysProvider(CrmIntegration.RequestObject source) : base(source)
        {
        }

        /// <summary>
        /// Both accessors go straight to _source.Arrays, so assigning a value replaces that array
        /// on the source object.
        /// </summary>
        public override CrmIntegration.RequestArray[] Collection
        {
            get
            {
                return _source.Arrays;
            }
            set
            {
                _source.Arrays = value;
            }
        }
    }
}
