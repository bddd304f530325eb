/*
 * Wraps a domain object in a node of a view tree, with a link to its parent and a list of named
 * actions. Nodes whose parent is a collection view get Clone, Delete, "-", Up and Down actions
 * that call back into that collection. Each property change marks the node dirty, and that flag
 * travels up to the root, while clearing the flag travels down through the children. Cloning
 * copies writable properties by reflection and then recurses into children of matching type, and
 * FindForObject searches the tree for the node that wraps a given object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CrmIntegrationTool.Annotations;

namespace CrmIntegrationTool.ViewModel
{
    public abstract class BaseView : System.ComponentModel.INotifyPropertyChanged
    {
        private readonly BaseView _parent;
        private readonly object _object;
        private readonly List<ViewAction> _actions;
        private bool _dirty = false;

        protected BaseView(BaseView parent, object o)
        {
            _object = o;
            _parent = parent;
            _actions = new List<ViewAction>();

            // Row actions are added only when the parent implements IBaseCollectionView; any other
            // parent leaves the action list empty.
            var collection = parent as IBaseCollectionView;
            if (collection != null)
            {
                // Clone copies this view into whatever view collection.New(null) returns, so that
                // view must have exactly the same runtime type or CloneTo throws.
                _actions.Add(new ViewAction("Clone", view =>
                {
                    this.CloneTo(collection.New(null));
                }));
                _actions.Add(new ViewAction("Delete", view =>
                {
                    if (MessageBox.Show("Do you want to remove the record?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        collection.Remove(this);
                    }
                }));
                _actions.Add(new ViewAction("-", view => { }));
                _actions.Add(new ViewAction("Up", view =>
                {
                    collection.Up(this);
                }));
                _actions.Add(new ViewAction("Down", view =>
                {
                    collection.Down(this);
                }));
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsDirty => _dirty;

        [System.ComponentModel.Browsable(false)]
        public BaseView Root
        {
            get
            {
                // Follows parent links upward until it reaches the node that has no parent.
                if (_parent == null) return this;
                return _parent.Root;
            }
        }

        /// <summary>
        /// Clones current object into the destination object.
        /// </summary>
        /// <param name="destination"></param>
        protected internal virtual void CloneTo(BaseView destination)
        {
            // Types must match exactly, so a destination that derives from this view's type is
            // also rejected.
            if (GetType() != destination.GetType())
                throw new Exception("Impossible to clone objects of different types.");

            var props = GetType().GetProperties();
            foreach (var prop in props)
            {
                // Read-only properties are skipped, and values are assigned as they are, so
                // reference-type values end up shared by the source and the destination.
                if (prop.CanWrite)
                {
                    prop.SetValue(destination, prop.GetValue(this));
                }
            }

            foreach (var child in this.Children)
            {
                // Each child is copied into the first destination child of the same type, and
                // source children with no same-typed counterpart are skipped.
                var d = destination.Children.FirstOrDefault(c => c.GetType() == child.GetType());
                if (d != null)
                {
                    child.CloneTo(d);
                    continue;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public object Object => _object;
        [System.ComponentModel.Browsable(false)]
        public virtual List<BaseView> Children => new List<BaseView>();

        [System.ComponentModel.Browsable(false)]
        public virtual List<ViewAction> Actions => _actions;
        [System.ComponentModel.Browsable(false)]
        public BaseView Parent => _parent;

        /// <summary>
        /// Event fired when any property is changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event fired when dirty flag of the class changes.
        /// </summary>
        public event EventHandler IsSetDirty;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Any property change, including a change to Children, marks this node and all of its
            // ancestors dirty before listeners hear of it.
            SetDirty(true);
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Event to notify that the children of the view has changed.
        /// </summary>
        protected void OnChildrenChanged()
        {
            OnPropertyChanged(nameof(Children));
        }

        private void OnSetDirty()
        {
            IsSetDirty?.Invoke(this, new EventArgs());
        }

        public void SetDirty(bool dirty)
        {
            // IsSetDirty fires on every node reached, even when the flag already had that value.
            // For a grandchild, SetDirty(true) sets the grandchild, its parent and the root, while
            // SetDirty(false) on the root clears all three going downward.
            _dirty = dirty;
            OnSetDirty();
            if (dirty)
            {
                _parent?.SetDirty(dirty);
            }
            else
            {
                foreach (var item in Children)
                {
                    item.SetDirty(dirty);
                }
            }
        }

        public BaseView FindForObject(object o)
        {
            // Matches by reference with a depth-first search, so the node itself is checked first
            // and the first matching descendant wins.
            if (this.Object == o)
                return this;
            foreach (var item in this.Children)
            {
                var m = item.FindForObject(o);
                if (m != null)
                    return m;
            }
            return null;
        }
    }
}
