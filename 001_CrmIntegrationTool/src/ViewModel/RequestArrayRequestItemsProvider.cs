/*
 * Lets a view collection read and replace the Items array of a RequestArray.
 */
namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides the <see cref="RequestItem"/> elements of a <see cref="RequestArray"/>.
    /// </summary>
    public class RequestArrayRequestItemsProvider : CollectionProvider<CrmIntegration.RequestArray, CrmIntegration.RequestItem>
    {

        public RequestArrayRequestItemsProvider(CrmIntegration.RequestArray source) : base(source)
        {
        }

        /// <summary>
        /// Both accessors go straight to _source.Items, so an array assigned by the view
        /// collection's Add or Remove becomes the RequestArray's new item list.
        /// </summary>
        public override CrmIntegration.RequestItem[] Collection
        {
            get
            {
                return _source.Items;
            }
            set
            {
                _source.Items = value;
            }
        }
    }
}
