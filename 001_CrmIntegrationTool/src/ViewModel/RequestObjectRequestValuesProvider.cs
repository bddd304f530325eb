/*
 * Lets a view collection read and replace the RequestValue array of a RequestObject.
 */
namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides the <see cref="RequestValue"/> elements of a <see cref="RequestObject"/>.
    /// </summary>
    public class RequestObjectRequestValuesProvider : CollectionProvider<CrmIntegration.RequestObject, CrmIntegration.RequestValue>
    {

        public RequestObjectRequestValuesProvider(CrmIntegration.RequestObject source) : base(source)
        {
        }

        /// <summary>
        /// Reads and assigns _source.Values directly; a null array from the getter counts as empty
        /// in the base collection view.
        /// </summary>
        public override CrmIntegration.RequestValue[] Collection
        {
            get
            {
                return _source.Values;
            }
            set
            {
                _source.Values = value;
            }
        }

    }
}
