/*
 * One collection view over either a group's Rules or a variable's Filter. Only the first
 * constructor sets _group, so PropertiesCollection reads and writes the group when it is set and
 * the variable's filter otherwise. Both constructors set their fields before calling Init.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Collection node of matching rules: either one rule group of a scenario, or the filter of a
    /// scenario variable, shown under the given name.
    /// </summary>
    class RuleGroupView : BaseCollectionView<MatchingRule, RuleView>
    {
        private readonly MatchingRuleGroup _group;
        private readonly ScenarioVariable _variable;
        private readonly string _name;

        public RuleGroupView(BaseView parent, MatchingRuleGroup group) : base(parent, group)
        {
            _group = group;
            // Every group node gets this same label; the variable constructor takes its label from
            // the caller.
            _name = "Group";
            Init();
        }

        public RuleGroupView(BaseView parent, ScenarioVariable variable, string name) : base(parent, variable)
        {
            _variable = variable;
            _name = name;
            Init();
        }

        protected override MatchingRule[] PropertiesCollection
        {
            get => _group != null ? _group.Rules : _variable.Filter;
            set
            {
                if (_group != null)
                    _group.Rules = value;
                else
                    _variable.Filter = value;
            }
        }

        /// <summary>
        /// The requested type is ignored: every new item is an empty rule.
        /// </summary>
        protected override MatchingRule CreateItem(Type type)
        {
            return new MatchingRule();
        }

        protected override RuleView CreateView(MatchingRule item)
        {
            return new RuleView(this, item);
        }

        /// <summary>
        /// Exposes the base Items so the collection editor can edit the rules.
        /// </summary>
        [Editor(typeof(CollectionViewEditor), typeof(UITypeEditor))]
        public List<RuleView> Rules => Items;

        public override string ToString()
        {
            return _name;
        }
    }
}
