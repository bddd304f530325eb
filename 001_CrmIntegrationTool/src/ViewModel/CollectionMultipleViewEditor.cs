/*
 * Collection editor that lets the user pick the class of a new item. The choices are every
 * concrete class in the item type's assembly that is that type or derives from it, and three
 * request view types are listed under short names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CrmIntegrationTool.ViewModel
{
    public class CollectionMultipleViewEditor : CollectionViewEditor
    {
        private readonly Type _itemType;

        public CollectionMultipleViewEditor(Type type) : base(type) { _itemType = CollectionItemType; }

        protected override Type[] CreateNewItemTypes()
        {
            var types = GetNewItemTypes(_itemType);
            // When no concrete class matches, the base editor's choice is used.
            if (types.Any())
                return types;

            return base.CreateNewItemTypes();
        }
        public Type[] GetNewItemTypes(Type type)
        {
            var classes = type.Assembly.GetTypes()
                        .Where(t =>
                                (t == type || t.IsSubclassOf(type)) && (t.IsClass && !t.IsAbstract)

                                )
                                .Select(t => new NameTypeDelegator(t));

            return classes.ToArray();
        }

        /// <summary>
        /// Wraps a type so that its Name comes from TypeNameMappings; for example, RequestArrayView
        /// is listed as "Array", and other types keep their own name.
        /// </summary>
        private class NameTypeDelegator : TypeDelegator
        {
            public NameTypeDelegator(Type delegatingType) : base(delegatingType) { }

            public override string Name
            {
                get
                {
                    if (!TypeNameMappings.ContainsKey(this.typeImpl))
                        return this.typeImpl.Name;

                    return TypeNameMappings[this.typeImpl];
                }
            }

            static Dictionary<Type, string> TypeNameMappings = new Dictionary<Type, string>() {
        {typeof(RequestObjectView),"Object"},
        {typeof(RequestArrayView),"Array"},
        {typeof(RequestValueView),"Value"}
    };

        }


    }
}
