namespace CrmIntegrationTool.ViewModel
{
    public interface ICollectionProvider<T>
    {
        /// <summary>
        /// The whole array is read or replaced at once, not edited element by element.
        /// </summary>
        T[] Collection { get; set; }
    }
}
