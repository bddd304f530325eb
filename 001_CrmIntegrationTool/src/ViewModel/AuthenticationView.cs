/*
 * Wraps a ProtocolAuthentication so its fields can be edited through component-model attributes.
 * Type decides which of the two string properties may be written. Value and Scenario both read and
 * write the first slot of the authentication's Values array. Each setter raises a change
 * notification through the base view only when the stored value actually differs.
 */
using System;
using System.ComponentModel;
using CrmIntegrationTool.Converters;
using System.Drawing.Design;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    class AuthenticationView : BaseView
    {
        private readonly ProtocolAuthentication _authentication;

        /// <summary>
        /// The same authentication object goes to the base view and is kept here, so edits made
        /// through this view change it in place.
        /// </summary>
        public AuthenticationView(BaseView parent, ProtocolAuthentication authentication)
            : base(parent, authentication)
        {
            _authentication = authentication;
        }
        
        public CrmIntegration.AuthenticationType Type 
        {
            get => _authentication.Type;
            set
            {
                // Skipping equal values keeps listeners from being notified when nothing changed.
                if (_authentication.Type != value)
                {
                    _authentication.Type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        [Category("Basic")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string Value
        {
            get 
            {
                // No stored values reads as an empty string rather than throwing on an empty or
                // null array.
                if (!IsValueInited()) return string.Empty;
                return _authentication.Values[0]; 
            }
            set 
            {
                // Writing while Type is not Basic throws before anything is stored.
                if (Type != CrmIntegration.AuthenticationType.Basic) throw new FieldAccessException();
                // The first write creates a one-element array, so index 0 below is always valid.
                if (!IsValueInited()) _authentication.Values = new string[1];
                if (_authentication.Values[0] != value)
                {
                    _authentication.Values[0] = value;
                    OnPropertyChanged("Value");
                }          
            }
        }

        private bool IsValueInited()
        {
            return (_authentication.Values != null && _authentication.Values.Length > 0);
        }

        [Category("Scenario")]
        [TypeConverter(typeof(ScenarioIdStringConverter))]
        public string Scenario
        {
            get
            {
                if (!IsValueInited()) return string.Empty;
                return _authentication.Values[0]; 
            }
            set 
            {
                // Same slot as Value, but only writable when Type is Scenario.
                if (Type != CrmIntegration.AuthenticationType.Scenario) throw new FieldAccessException();
                if (!IsValueInited()) _authentication.Values = new string[1];
                if (_authentication.Values[0] != value)
                {
                    _authentication.Values[0] = value;
                    OnPropertyChanged("Scenario");
                }
            }
        }

        public override string ToString()
        {
            return "Authentication";
        }
    }
}
