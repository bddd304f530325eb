/*
 * Wraps a source object so that one of its arrays can be read and replaced through Collection;
 * each subclass chooses which array.
 */
namespace CrmIntegrationTool.ViewModel
{
    public interface ICollectionProvider<TValue>
    {
        TValue[] Collection { get; set; }
    }
    public abstract class CollectionProvider<TSource, TValue> : ICollectionProvider<TValue>
    {
        protected TSource _source;
        public abstract TValue[] Collection { get; set; }
        public TSource Source => _source;

        public CollectionProvider(TSource source)
        {
            _source = source;
        }
    }
}
