/*
 * Collection of RequestArrayViews over any RequestArray array exposed by an ICollectionProvider,
 * such as the Arrays of a RequestObject through RequestObjectRequestObjectArraysProvider.
 */
using System;
using System.Drawing.Design;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Provides access to a collection of <see cref="RequestArrayView"/>.
    /// </summary>
    class RequestArraysView : BaseCollectionView<CrmIntegration.RequestArray, RequestArrayView>
    {
        private ICollectionProvider<CrmIntegration.RequestArray> _provider;

        public RequestArraysView(BaseView parent, ICollectionProvider<CrmIntegration.RequestArray> provider) : base(parent, provider)
        {
            _provider = provider;
            // Runs after _provider is set, because PropertiesCollection reads and writes through
            // it.
            Init();
        }

        protected override CrmIntegration.RequestArray[] PropertiesCollection
        {
            // A null array from the provider is treated as empty by the base collection.
            get => _provider.Collection;
            set => _provider.Collection = value;
        }
        /// <summary>
        /// Each new item is a blank RequestArray, whatever type is passed.
        /// </summary>
        protected override CrmIntegration.RequestArray CreateItem(Type type)
        {
            return new CrmIntegration.RequestArray();
        }

        protected override RequestArrayView CreateView(CrmIntegration.RequestArray item)
        {
            return new RequestArrayView(this, item);
        }

        public override string ToString()
        {
            return "Array Collection";
        }
    }
}
