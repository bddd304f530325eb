/*
 * Collection editor whose form works directly on a view collection. Creating, deleting and
 * reordering items call New, Remove, Up and Down on the matching IBaseCollectionView, so the model
 * changes at once, and SetItems then passes the final list to ResetItems. GetCollection finds that
 * collection as the edited instance or as one of its fields. CreateCollectionForm adjusts the
 * standard form by control name and hooks its up and down buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CrmIntegrationTool.ViewModel
{
    public class CollectionViewEditor : CollectionEditor
    {
        CollectionForm _collectionForm;
        PropertyGrid _propertyGrid;
        Type _itemType;

        public CollectionViewEditor(Type type) : base(type) { _itemType = CollectionItemType; }

        /// <summary>
        /// If the instance is not a collection itself, this checks its public and non-public
        /// instance fields whose type implements IBaseCollectionView. When there are several, a
        /// single field whose name contains the property name, ignoring case, is used; for a
        /// property named Items, a field named _requestItemsView would match. Otherwise the first
        /// such field is used.
        /// </summary>
        private IBaseCollectionView GetCollection(Type itemType)
        {
            var collection = this.Context.Instance as IBaseCollectionView;

            if (collection == null)
            {
                var collectionFields = this.Context.Instance.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType.GetInterface(typeof(IBaseCollectionView).Name) != null);
                if (collectionFields.Count() > 1)
                {
                    var nameMatches = collectionFields.Where(f => f.Name.IndexOf(this.Context.PropertyDescriptor.Name, StringComparison.CurrentCultureIgnoreCase) >= 0);
                    if (nameMatches.Count() == 1)
                    {
                        collection = (IBaseCollectionView)nameMatches.First().GetValue(this.Context.Instance);
                    }
                    else
                    {
                        collection = (IBaseCollectionView)collectionFields.First().GetValue(this.Context.Instance);
                    }
                }
                else
                {
                    collection = (IBaseCollectionView)collectionFields.First().GetValue(this.Context.Instance);
                }
            }

            return collection;
        }

        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            _collectionForm = base.CreateCollectionForm();
            // Mono's form names none of its controls: there it is used as it is, and SetItems still
            // brings the final order back.
            if (_collectionForm.Controls.Find("propertyBrowser", true).Length == 0)
                return _collectionForm;
            // The form's grid shows the item selected in its list; SelectedListItem reads that
            // item from here.
            _propertyGrid = (PropertyGrid)_collectionForm.Controls.Find("propertyBrowser", true).First();

            _collectionForm.Text = "Collection Editor";
            _collectionForm.ControlBox = false;
            var cancelButton = (Button)_collectionForm.Controls.Find("cancelButton", true).First();
            ((Button)_collectionForm.Controls.Find("okButton", true).First()).Margin = new Padding(0);
            var okCancelTableLayoutPanel = (TableLayoutPanel)_collectionForm.Controls.Find("okCancelTableLayoutPanel", true).First();
            // With the title-bar controls hidden and Cancel removed, only OK is left, because
            // every edit has already reached the model; the column that held Cancel is collapsed
            // to zero width.
            okCancelTableLayoutPanel.Controls.Remove(cancelButton);
            okCancelTableLayoutPanel.Width = 95;
            okCancelTableLayoutPanel.ColumnStyles[1].SizeType = SizeType.Percent;
            okCancelTableLayoutPanel.ColumnStyles[1].Width = 0;
            ((Button)_collectionForm.Controls.Find("upButton", true).First()).Click += UpButton_Click;
            ((Button)_collectionForm.Controls.Find("downButton", true).First()).Click += DownButton_Click;
            return _collectionForm;
        }

        private object SelectedListItem
        {
            get { return _propertyGrid.SelectedObject; }
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            GetCollection(SelectedListItem.GetType()).Down((BaseView)SelectedListItem);
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            GetCollection(SelectedListItem.GetType()).Up((BaseView)SelectedListItem);
        }

        protected override object CreateInstance(Type itemType)
        {
            // The new item is added to the view list and to the model right away, before the form
            // closes.
            return GetCollection(itemType).New(itemType);
        }

        protected override void DestroyInstance(object instance)
        {
            // Removes the view and its model item immediately.
            GetCollection(instance.GetType()).Remove((BaseView)instance);
        }

        protected override object SetItems(object editValue, object[] value)
        {
            // The base call writes the form's final list into the edited value; ResetItems then
            // makes the view collection and the model follow that order.
            var list = (System.Collections.IList)base.SetItems(editValue, value);

            var baseViews = list.Cast<BaseView>().ToList();

            GetCollection(_itemType).ResetItems(baseViews);

            return list;
        }

        protected override string GetDisplayText(object value)
        {
            return value.ToString();
        }
    }
}
