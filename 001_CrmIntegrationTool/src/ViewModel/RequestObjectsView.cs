using System;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides access to a collection of <see cref="RequestObjectView"/>.
    /// </summary>
    class RequestObjectsView : BaseCollectionView<CrmIntegration.RequestObject, RequestObjectView>
    {
        private ICollectionProvider<CrmIntegration.RequestObject> _provider;

        /// <summary>
        /// The provider decides which array property of the source receives the items.
        /// </summary>
        public RequestObjectsView(BaseView parent, ICollectionProvider<CrmIntegration.RequestObject> provider) : base(parent, provider)
        {
            _provider = provider;
            Init();
        }

        protected override CrmIntegration.RequestObject[] PropertiesCollection
        {
            get => _provider.Collection;
            set => _provider.Collection = value;
        }

        protected override CrmIntegration.RequestObject CreateItem(Type type)
        {
            return new CrmIntegration.RequestObject();
        }

        protected override RequestObjectView CreateView(CrmIntegration.RequestObject item)
        {
            return new RequestObjectView(this, item);
        }

        public override string ToString()
        {
            return "Object Collection";
        }
    }
}
