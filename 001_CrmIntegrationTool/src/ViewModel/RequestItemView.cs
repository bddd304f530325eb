/*
 * Base of the request body views: Key, If and SkipIf read and write the wrapped RequestItem
 * directly, and each setter raises OnPropertyChanged only when the new value differs, so assigning
 * the current value again notifies nobody. Subclasses pass the same item to this constructor and
 * keep their own typed reference for their extra members.
 */
using System.ComponentModel;
using System.Drawing.Design;
using CrmIntegration;
using CrmIntegrationTool.Converters;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Base of the views of a request or command body node: the key it is written under and the
    /// conditions that include or skip it.
    /// </summary>
    public abstract class RequestItemView : BaseView
    {
        private readonly RequestItem _requestItem;

        protected RequestItemView(BaseView parent, RequestItem requestItem) : base(parent, requestItem)
        {
            _requestItem = requestItem;
        }

        public string Key
        {
            get => _requestItem.Key;
            set
            {
                // Ordinal string comparison: null and empty string differ, so changing one to the
                // other counts as a change.
                if (_requestItem.Key != value)
                {
                    _requestItem.Key = value;
                    OnPropertyChanged(nameof(Key));
                }
            }
        }

        /// <summary>
        /// If and SkipIf hold expressions, edited with the expression editor.
        /// </summary>
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string If
        {
            get => _requestItem.If;
            set
            {
                if (_requestItem.If != value)
                {
                    _requestItem.If = value;
                    OnPropertyChanged(nameof(If));
                }
            }
        }

        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string SkipIf
        {
            get => _requestItem.SkipIf;
            set
            {
                if (_requestItem.SkipIf != value)
                {
                    _requestItem.SkipIf = value;
                    OnPropertyChanged(nameof(SkipIf));
                }
            }
        }
    }
}
