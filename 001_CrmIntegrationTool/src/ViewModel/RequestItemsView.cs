using System;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides access to the mixed values, objects and arrays of a <see cref="RequestArray"/>.
    /// </summary>
    class RequestItemsView : BaseCollectionView<RequestItem, RequestItemView>
    {
        private ICollectionProvider<RequestItem> _provider;

        public RequestItemsView(BaseView parent, ICollectionProvider<RequestItem> provider) : base(parent, provider)
        {
            _provider = provider;
            Init();
        }

        protected override RequestItem[] PropertiesCollection
        {
            get => _provider.Collection;
            set => _provider.Collection = value;
        }

        /// <summary>
        /// The editor asks with the view type it offers, a clone with the model type; anything else
        /// gets a value.
        /// </summary>
        protected override RequestItem CreateItem(Type type)
        {
            type = type?.UnderlyingSystemType;
            if (type == typeof(RequestObjectView) || type == typeof(RequestObject))
                return new RequestObject();
            if (type == typeof(RequestArrayView) || type == typeof(RequestArray))
                return new RequestArray();
            return new RequestValue();
        }

        protected override RequestItemView CreateView(RequestItem item)
        {
            if (item is RequestObject requestObject)
                return new RequestObjectView(this, requestObject);
            if (item is RequestArray requestArray)
                return new RequestArrayView(this, requestArray);
            return new RequestValueView(this, (RequestValue)item);
        }

        public override string ToString()
        {
            return "Item Collection";
        }
    }
}
