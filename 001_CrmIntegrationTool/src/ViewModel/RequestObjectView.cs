using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Represents a <see cref="RequestObject"/>: its values, nested objects and arrays are edited
    /// through one collection view each.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class RequestObjectView : RequestItemView
    {
        private readonly RequestObject _requestObject;
        private readonly RequestValuesView _valuesView;
        private readonly RequestObjectsView _objectsView;
        private readonly RequestArraysView _arraysView;

        public RequestObjectView(BaseView parent, RequestObject requestObject) : base(parent, requestObject)
        {
            _requestObject = requestObject;
            // The field names hold the property names, so the collection editor finds the view
            // behind each list.
            _valuesView = new RequestValuesView(this, new RequestObjectRequestValuesProvider(_requestObject));
            _objectsView = new RequestObjectsView(this, new RequestObjectRequestObjectsProvider(_requestObject));
            _arraysView = new RequestArraysView(this, new RequestObjectRequestObjectArraysProvider(_requestObject));
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(_requestObject.Key) ? @"Object" : @"Object - " + _requestObject.Key;
        }

        /// <summary>
        /// Not shown in the template tree; listed so a clone copies the whole body.
        /// </summary>
        public override List<BaseView> Children => new List<BaseView> { _valuesView, _objectsView, _arraysView };

        [Editor(typeof(CollectionViewEditor), typeof(UITypeEditor))]
        public List<RequestValueView> Values => _valuesView.Items;

        [Editor(typeof(CollectionViewEditor), typeof(UITypeEditor))]
        public List<RequestObjectView> Objects => _objectsView.Items;

        [Editor(typeof(CollectionViewEditor), typeof(UITypeEditor))]
        public List<RequestArrayView> Arrays => _arraysView.Items;
    }
}
