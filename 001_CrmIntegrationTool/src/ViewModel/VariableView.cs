/*
 * Exposes one ScenarioVariable to the property grid. Key, LookupValue and Path forward to the
 * variable, raising a change notification only when the value differs. The Filter rules are held
 * by a RuleGroupView child created once in the constructor, and Filter returns that view's Items.
 * The rule group appears as a tree child only while the variable already has filter entries.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    public class VariableView : BaseView
    {
        private readonly ScenarioVariable _scenarioVariable;

        private readonly RuleGroupView _ruleGroupView;

        private readonly List<BaseView> _children;

        public VariableView(BaseView parent, ScenarioVariable scenarioVariable) : base(parent, scenarioVariable)
        {
            _scenarioVariable = scenarioVariable;

            // The same RuleGroupView backs both Filter and the children list, so edits through
            // either one reach the same rules.
            _ruleGroupView = new RuleGroupView(this, _scenarioVariable, "Filter");

            _children = new List<BaseView>(new BaseView[]
            {
                _ruleGroupView
            });
        }

        public override string ToString()
        {
            // A null name becomes "" so the tree never shows a null label.
            return _scenarioVariable.Name ?? "";
        }

        /// <summary>
        /// Key reads and writes the variable's Name, so renaming it here also changes the ToString
        /// label.
        /// </summary>
        public string Key
        {
            get => _scenarioVariable.Name;
            set
            {
                if (_scenarioVariable.Name != value)
                {
                    _scenarioVariable.Name = value;
                    OnPropertyChanged(nameof(Key));
                }
            }
        }

        public string LookupValue
        {
            get => _scenarioVariable.LookupValue;
            set
            {
                if (_scenarioVariable.LookupValue != value)
                {
                    _scenarioVariable.LookupValue = value;
                    OnPropertyChanged(nameof(LookupValue));
                }
            }
        }

        public string Path
        {
            get => _scenarioVariable.Path;
            set
            {
                if (_scenarioVariable.Path != value)
                {
                    _scenarioVariable.PathAttribute = value;
                    OnPropertyChanged(nameof(Path));
                }
            }
        }

        [Browsable(false)]
        internal RuleGroupView RuleGroupView
        {
            get { return _ruleGroupView; }
        }

        /// <summary>
        /// The grid edits this list with CollectionViewEditor, and because it is the rule group's
        /// own Items list, changes go through that view.
        /// </summary>
        [Editor(typeof(CollectionViewEditor), typeof(UITypeEditor))]
        public List<RuleView> Filter => _ruleGroupView.Items;

        /// <summary>
        /// When Filter is null, ?. yields null and the comparison is false, so the base children
        /// are used. Example: Filter length 0 or null gives base.Children, and length 2 gives the
        /// single rule group node.
        /// </summary>
        public override List<BaseView> Children => _scenarioVariable.Filter?.Length > 0 ? _children : base.Children;
    }
}
