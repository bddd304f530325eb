/*
 * Shows one RequestArray in the tree and keeps a RequestItemsView over its Items through
 * RequestArrayRequestItemsProvider, so that its elements can be edited as child views.
 */
using CrmIntegration;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Represents a <see cref="RequestArray"/> in the <see cref="RequestArraysView"/>.
    /// </summary>
    public class RequestArrayView : RequestItemView
    {
        private readonly RequestArray _requestArray;
        private readonly RequestItemsView _requestItemsView;

        public RequestArrayView(BaseView parent, CrmIntegration.RequestArray requestArray) : base(parent, requestArray)
        {
            _requestArray = requestArray;
            _requestItemsView = new RequestItemsView(this, new RequestArrayRequestItemsProvider(_requestArray));
        }

        public override string ToString()
        {
            // An empty or null Key gives "Array", and Key "lines" gives "Array - lines".
            return string.IsNullOrEmpty(_requestArray.Key) ? @"Array" : @"Array - " + _requestArray.Key;
        }

        /// <summary>
        /// Edited with CollectionMultipleViewEditor, which offers each concrete class in the
        /// assembly that is RequestItemView or derives from it.
        /// </summary>
        [Editor(typeof(CollectionMultipleViewEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<RequestItemView> Items => _requestItemsView.Items;
    }
}
