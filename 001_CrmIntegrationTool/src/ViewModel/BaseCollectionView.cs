/*
 * Keeps a list of child views in the same order as a subclass's array of model items, which it
 * reaches through PropertiesCollection. Add, Remove, Up, Down and ResetItems change both lists
 * together. Each assigns the resulting array back through the setter and then calls
 * OnChildrenChanged. A subclass constructor must first set the fields its PropertiesCollection
 * uses and then call Init, which makes one view for each existing item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrmIntegrationTool.ViewModel
{
    abstract class BaseCollectionView<TItem, TView> : BaseView, IBaseCollectionView where TItem : class where TView : BaseView
    {
        /// <summary>
        /// Read once from the base Actions at construction, with Add put first; the Actions
        /// override returns this list.
        /// </summary>
        private readonly List<ViewAction> _actions;

        protected BaseCollectionView(BaseView parent, object o) : base(parent, o)
        {
            _items = new List<TView>();

            _actions = base.Actions;

            // add action to create a new item
            _actions.Insert(0, new ViewAction("Add", (BaseView view) =>
            {
                this.New();
            }));
        }

        /// <summary>
        /// Kept apart from the constructor because the subclass fields that PropertiesCollection
        /// uses are set only after this base constructor returns; a null array gives no views.
        /// </summary>
        protected void Init()
        {
            if (this.PropertiesCollection != null)
                _items.AddRange(this.PropertiesCollection.Select(i => CreateView(i)));
        }

        public override List<BaseView> Children => _items.Cast<BaseView>().ToList();

        protected abstract TItem[] PropertiesCollection { get; set; }
        protected readonly List<TView> _items;

        [System.ComponentModel.Browsable(false)]
        public List<TView> Items
        {
            get { return _items; }
        }

        protected abstract TItem CreateItem(Type type);
        protected abstract TView CreateView(TItem item);

        public BaseView New(Type type = null)
        {
            TItem item = CreateItem(type);

            return Add(item);
        }

        /// <summary>
        /// A null array counts as empty. A three-item array is resized to four, the item goes at
        /// index 3 and its view is appended, so view and item positions stay equal.
        /// </summary>
        public BaseView Add(TItem item)
        {
            TItem[] items = this.PropertiesCollection ?? new TItem[0];

            Array.Resize<TItem>(ref items, items.Length + 1);

            items[items.Length - 1] = item;

            this.PropertiesCollection = items;

            TView node = this.CreateView(item);

            _items.Add(node);

            this.OnChildrenChanged();

            return node;
        }

        /// <summary>
        /// Drops every array entry that is the same reference as view.Object; an array left with no
        /// entries is stored as null, which Add and Init treat as empty.
        /// </summary>
        public void Remove(BaseView view)
        {
            _items.Remove((TView)view);
            PropertiesCollection = PropertiesCollection.Where(p => p != view.Object).ToArray();
            if (!PropertiesCollection.Any())
            {
                PropertiesCollection = null;
            }

            this.OnChildrenChanged();
        }

        public void Up(BaseView baseView)
        {
            // With [A, B, C], Up on B gives [B, A, C] in both lists. Up on A changes nothing,
            // since the swap gets index -1 and only returns a copy.
            int index = _items.IndexOf((TView)baseView);
            if (index > 0)
            {
                _items.RemoveAt(index);
                _items.Insert(index - 1, (TView)baseView);
            }

            int itemIndex = Array.IndexOf(this.PropertiesCollection, baseView.Object);
            PropertiesCollection = SwapCollectionItems(itemIndex, itemIndex - 1);
            this.OnChildrenChanged();
        }

        public void Down(BaseView baseView)
        {
            int index = _items.IndexOf((TView)baseView);
            if (index < _items.Count - 1)
            {
                _items.RemoveAt(index);
                _items.Insert(index + 1, (TView)baseView);
            }

            int itemIndex = Array.IndexOf(this.PropertiesCollection, baseView.Object);
            PropertiesCollection = SwapCollectionItems(itemIndex, itemIndex + 1);
            this.OnChildrenChanged();
        }

        /// <summary>
        /// Every view must be a TView; the array is rebuilt from each view's Object in the given
        /// order.
        /// </summary>
        public void ResetItems(List<BaseView> baseViews)
        {
            _items.Clear();
            _items.AddRange(baseViews.Cast<TView>());

            PropertiesCollection = baseViews.Select(baseView => baseView.Object).Cast<TItem>().ToArray();

            this.OnChildrenChanged();
        }

        public override List<ViewAction> Actions => _actions;

        protected internal override void CloneTo(BaseView destination)
        {
            base.CloneTo(destination);

            if (destination is IBaseCollectionView)
            {
                foreach (var item in this.Children)
                {
                    // Each child is copied into a new item that the destination makes with New, so
                    // the copies keep this order.
                    var itemDestination = ((IBaseCollectionView)destination).New(typeof(TItem));
                    item.CloneTo(itemDestination);
                }
            }
        }

        private TItem[] SwapCollectionItems(int startIndex, int destinationIndex)
        {
            // Out-of-range indices return an unchanged copy. Otherwise the two entries are swapped
            // in the current array, and a copy is returned for the caller to assign back.
            if (startIndex < 0 || startIndex > PropertiesCollection.Length - 1 || destinationIndex < 0 || destinationIndex > PropertiesCollection.Length - 1)
                return PropertiesCollection.ToArray();

            var destinationItem = PropertiesCollection[destinationIndex];
            PropertiesCollection[destinationIndex] = PropertiesCollection[startIndex];
            PropertiesCollection[startIndex] = destinationItem;
            return PropertiesCollection.ToArray();
        }
    }
}
