/*
 * Wraps a RequestValue: Value, Passes and Type forward to the model and raise OnPropertyChanged
 * only on a real change. ToString gives the node label, "Value" for a null or empty key and
 * otherwise the key appended, e.g. key "phone" gives "Value - phone".
 */
using System.ComponentModel;
using System.Drawing.Design;
using CrmIntegration;
using CrmIntegrationTool.Converters;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Represents a <see cref="RequestValue"/>: a key with a value expression, expanded Passes
    /// times.
    /// </summary>
    public class RequestValueView : RequestItemView
    {
        private readonly RequestValue _requestValue;

        public RequestValueView(BaseView parent, RequestValue requestValue) : base(parent, requestValue)
        {
            _requestValue = requestValue;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(_requestValue.Key) ? @"Value" : @"Value - " + _requestValue.Key;
        }

        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string Value
        {
            get => _requestValue.Value;
            set
            {
                if (_requestValue.Value != value)
                {
                    _requestValue.Value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// No range check here: zero or a negative count is written to the model as given.
        /// </summary>
        public int Passes
        {
            get => _requestValue.Passes;
            set
            {
                if (_requestValue.Passes != value)
                {
                    _requestValue.Passes = value;
                    OnPropertyChanged(nameof(Passes));
                }
            }
        }

        /// <summary>
        /// Named Type in the grid but stored as the model's ValueType; the change notice uses the
        /// name Type.
        /// </summary>
        public CrmIntegration.ValueType Type
        {
            get => _requestValue.ValueType;
            set
            {
                if (_requestValue.ValueType != value)
                {
                    _requestValue.ValueType = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }
    }
}
