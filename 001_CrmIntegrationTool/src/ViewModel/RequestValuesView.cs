using System;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides access to a collection of <see cref="RequestValueView"/>.
    /// </summary>
    class RequestValuesView : BaseCollectionView<CrmIntegration.RequestValue, RequestValueView>
    {
        private ICollectionProvider<CrmIntegration.RequestValue> _provider;

        /// <summary>
        /// The provider decides which array property of the source receives the items.
        /// </summary>
        public RequestValuesView(BaseView parent, ICollectionProvider<CrmIntegration.RequestValue> provider) : base(parent, provider)
        {
            _provider = provider;
            Init();
        }

        protected override CrmIntegration.RequestValue[] PropertiesCollection
        {
            get => _provider.Collection;
            set => _provider.Collection = value;
        }

        protected override CrmIntegration.RequestValue CreateItem(Type type)
        {
            return new CrmIntegration.RequestValue();
        }

        protected override RequestValueView CreateView(CrmIntegration.RequestValue item)
        {
            return new RequestValueView(this, item);
        }

        public override string ToString()
        {
            return "Value Collection";
        }
    }
}
