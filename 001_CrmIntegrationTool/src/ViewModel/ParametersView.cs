/*
 * ParametersView lists the template's ProtocolParameter array, read and replaced through
 * CrmIntegrationTemplate.Parameters, and makes one ParameterView for each parameter. ParameterView
 * exposes the fields of one parameter as property-grid properties. Each setter writes to the
 * parameter only when the new value differs and then raises OnPropertyChanged with its own
 * property name, so assigning the same value raises nothing.
 */
using System;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    class ParametersView : BaseCollectionView<ProtocolParameter, ParameterView>
    {
        private readonly CrmIntegrationTemplate _template;

        public ParametersView(BaseView parent, CrmIntegrationTemplate template) : base(parent, template)
        {
            _template = template;
            // Runs after _template is assigned, because PropertiesCollection reads it.
            Init();
        }

        protected override ProtocolParameter[] PropertiesCollection
        {
            get { return _template.Parameters; }
            set { _template.Parameters = value; }
        }

        /// <summary>
        /// Returns a new ProtocolParameter whatever type is passed.
        /// </summary>
        protected override ProtocolParameter CreateItem(Type type)
        {
            return new ProtocolParameter();
        }

        protected override ParameterView CreateView(ProtocolParameter item)
        {
            return new ParameterView(this, item);
        }
        public override string ToString()
        {
            return "Parameters";
        }
    }

    /// <summary>
    /// Holds one ProtocolParameter for its whole life; every property reads and writes it directly.
    /// </summary>
    class ParameterView : BaseView
    {
        private readonly ProtocolParameter _parameter;

        public ParameterView(BaseView parent, ProtocolParameter parameter) : base(parent, parameter)
        {
            _parameter = parameter;
        }
        public override string ToString()
        {
            // Shows the name and then the title, so Name "token" with Title "Access token" gives
            // "token (Access token)"; a null part joins as empty text.
            return _parameter.Name + " (" + _parameter.Title + ")";
        }

        public string Title
        {
            get
            {
                return _parameter.Title;
            }
            set
            {
                if (_parameter.Title != value)
                {
                    _parameter.Title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        /// <summary>
        /// Shown in the grid as Parent; PossibleParentParameterIdStringConverter supplies the
        /// choices, and the chosen string is stored in _parameter.Parent.
        /// </summary>
        [System.ComponentModel.DisplayName("Parent")]
        [System.ComponentModel.TypeConverter(typeof(Converters.PossibleParentParameterIdStringConverter))]
        public string ParentParameter
        {
            get
            {
                return _parameter.Parent;
            }
            set
            {
                if (_parameter.Parent != value)
                {
                    _parameter.Parent = value;
                    // Raised with the property name ParentParameter, not with the display name
                    // Parent.
                    OnPropertyChanged(nameof(ParentParameter));
                }
            }
        }

        /// <summary>
        /// Name and Title together make up the ToString text.
        /// </summary>
        public string Name
        {
            get
            {
                return _parameter.Name;
            }
            set
            {
                if (_parameter.Name != value)
                {
                    _parameter.Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public string Default
        {
            get
            {
                return _parameter.Default;
            }
            set
            {
                if (_parameter.Default != value)
                {
                    _parameter.Default = value;
                    OnPropertyChanged(nameof(Default));
                }
            }
        }
        public ParameterType Type
        {
            get
            {
                return _parameter.Type;
            }
            set
            {
                if (_parameter.Type != value)
                {
                    _parameter.Type = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }
        /// <summary>
        /// Holds the parameter's EditorType value and has nothing to do with the Editor attribute
        /// used on other properties.
        /// </summary>
        public EditorType Editor
        {
            get
            {
                return _parameter.Editor;
            }
            set
            {
                if (_parameter.Editor != value)
                {
                    _parameter.Editor = value;
                    OnPropertyChanged(nameof(Editor));
                }
            }
        }
        /// <summary>
        /// Maps to ListValuesText; apart from ParentParameter, this is the only property here whose
        /// name differs from the model's.
        /// </summary>
        public string ListValues
        {
            get
            {
                return _parameter.ListValuesText;
            }
            set
            {
                if (_parameter.ListValuesText != value)
                {
                    _parameter.ListValuesText = value;
                    OnPropertyChanged(nameof(ListValues));
                }
            }
        }

        /// <summary>
        /// The three OAuth properties are grouped under one grid category, and the two request
        /// fields are edited with ExpressionEditor.
        /// </summary>
        [System.ComponentModel.Category("OAuth")]
        [System.ComponentModel.Editor(typeof(Converters.ExpressionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string RequestUrl
        {
            get
            {
                return _parameter.RequestUrl;
            }
            set
            {
                if (_parameter.RequestUrl != value)
                {
                    _parameter.RequestUrl = value;
                    OnPropertyChanged(nameof(RequestUrl));
                }
            }
        }

        [System.ComponentModel.Category("OAuth")]
        [System.ComponentModel.Editor(typeof(Converters.ExpressionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string RequestUrlParameters
        {
            get
            {
                return _parameter.RequestUrlParameters;
            }
            set
            {
                if (_parameter.RequestUrlParameters != value)
                {
                    _parameter.RequestUrlParameters = value;
                    OnPropertyChanged(nameof(RequestUrlParameters));
                }
            }
        }

        /// <summary>
        /// Choices come from ScenarioIdStringConverter, and the chosen string is stored unchanged
        /// in ResponseScenario.
        /// </summary>
        [System.ComponentModel.Category("OAuth")]
        [System.ComponentModel.TypeConverter(typeof(Converters.ScenarioIdStringConverter))]
        public string ResponseScenario
        {
            get
            {
                return _parameter.ResponseScenario;
            }
            set
            {
                if (_parameter.ResponseScenario != value)
                {
                    _parameter.ResponseScenario = value;
                    OnPropertyChanged(nameof(ResponseScenario));
                }
            }
        }
    }
}
