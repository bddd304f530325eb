/*
 * Keeps one typed value per template parameter, shows them as extra grid rows beside Number and
 * MaxCompareLength, and runs a debug lookup with them. Values rebuilds its list from the
 * template's parameters on every read, reusing earlier value objects by name. GetProperties wraps
 * each value in a descriptor that reads and writes that object. LookupByNumber hands the same list
 * to an options storage, records the run into a new session and adds a session view as a child;
 * Remove takes one away, and both then raise OnChildrenChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel.Debug
{
    /// <summary>
    /// Node under the template holding a value for each template parameter, typed in the property
    /// grid for debug runs. Each run's session is added as a child.
    /// </summary>
    internal class ParameterValuesView : BaseView, ICustomTypeDescriptor
    {
        private readonly CrmIntegrationTemplate _template;
        private readonly List<BaseView> _children = new List<BaseView>();
        private readonly List<ViewAction> _actions;
        /// <summary>
        /// Not readonly: each read of Values replaces this list with a rebuilt one.
        /// </summary>
        private List<ParameterValue> _values = new List<ParameterValue>();

        public ParameterValuesView(BaseView parent, CrmIntegrationTemplate template) : base(parent, template)
        {
            _template = template;
            // The action takes the processor factory from the first open MainForm; First throws if
            // none is open.
            _actions = new List<ViewAction>
            {
                new ViewAction("Lookup by Number", async view => await LookupByNumber(Application.OpenForms.OfType<MainForm>().First().ProcessorFactory))
            };
        }

        public override string ToString() => "Parameter Values";

        public override List<BaseView> Children => _children;

        public override List<ViewAction> Actions => _actions;

        [Category("Debug")]
        [Description("The phone number that Lookup by Number searches for.")]
        public string Number { get; set; }

        [Category("Debug")]
        [Description("How many trailing digits of a phone number are compared.")]
        public int MaxCompareLength { get; set; }

        /// <summary>
        /// Follows the template's parameters, which the editor can change: values are kept by
        /// name, and a new parameter starts from its default.
        /// </summary>
        [Browsable(false)]
        public List<ParameterValue> Values
        {
            get
            {
                // Example: parameters A and B, list holding A="x" and C="y": the result is the
                // same A object still holding "x", a new B set to B's default, and C is dropped.
                // With duplicate names in the old list the first match wins.
                _values = _template.Parameters.Select(p => _values.FirstOrDefault(v => v.Name == p.Name) ?? new ParameterValue(p.Name) { Value = p.Default }).ToList();
                // Index i lines up with the template parameter because Select keeps order; titles
                // are set on every read so a retitled parameter shows its new description.
                for (int i = 0; i < _values.Count; i++)
                    _values[i].SetTitle(_template.Parameters[i].Title);
                return _values;
            }
        }

        /// <summary>
        /// Looks Number up with the typed values through a processor of the given factory, and
        /// adds the recorded session under this node.
        /// </summary>
        internal async Task<DebugSessionView> LookupByNumber(CrmProcessorStandaloneFactory factory)
        {
            var session = new DebugSession();
            // Reading Values here first brings the list in line with the template; the storage
            // gets that same list, so SetValue calls during the run change or add entries in it.
            var processor = factory.CreateCrmProcessor(_template, new ParameterValuesOptionsStorage(Values, MaxCompareLength));
            // Attached before the lookup so the whole call is recorded into session.
            processor.AttachDebugger(new CrmProcessorDebugger(session));
            // If the lookup throws, the exception leaves here and no session view is added.
            await processor.GetContactInfo(Number, InteractionTypes.InboundCall);

            var view = new DebugSessionView(this, session);
            _children.Add(view);
            OnChildrenChanged();
            return view;
        }

        /// <summary>
        /// List.Remove returns false for a view that is not a child; the change is raised anyway.
        /// </summary>
        public void Remove(BaseView view)
        {
            _children.Remove(view);
            OnChildrenChanged();
        }

        #region ICustomTypeDescriptor: the grid shows one row per parameter value

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Passing true skips this type's own descriptor, so the call returns the reflected
            // properties instead of recursing back here. The attribute filter applies only to
            // those; the parameter rows are always appended.
            var properties = TypeDescriptor.GetProperties(this, attributes, true).Cast<PropertyDescriptor>();
            return new PropertyDescriptorCollection(properties.Concat(Values.Select(v => new ParameterValueDescriptor(v))).ToArray());
        }

        public PropertyDescriptorCollection GetProperties() => GetProperties(null);
        public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        public string GetClassName() => TypeDescriptor.GetClassName(this, true);
        public string GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);
        public EventDescriptor GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        public PropertyDescriptor GetDefaultProperty() => TypeDescriptor.GetDefaultProperty(this, true);
        public object GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);
        public EventDescriptorCollection GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
        public object GetPropertyOwner(PropertyDescriptor pd) => this;

        /// <summary>
        /// A row named after the parameter and described by its title; it ignores the component
        /// passed in and works on the captured value object, which stays current because Values
        /// keeps objects by name.
        /// </summary>
        private class ParameterValueDescriptor : PropertyDescriptor
        {
            private readonly ParameterValue _value;

            public ParameterValueDescriptor(ParameterValue value)
                : base(value.Name, new Attribute[] { new CategoryAttribute("Parameter Values"), new DescriptionAttribute(value.Title) })
            {
                _value = value;
            }

            public override Type ComponentType => typeof(ParameterValuesView);
            public override bool IsReadOnly => false;
            public override Type PropertyType => typeof(string);
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => _value.Value;
            public override void SetValue(object component, object value) => _value.Value = (string)value;
        }

        #endregion
    }
}
