/*
 * Collection view over a scenario's RuleGroups array: reads and writes go straight to the
 * scenario, each new item is an empty group whatever type is asked for, and each group is shown by
 * a RuleGroupView labelled "Group".
 */
using System;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// Collection node that edits a scenario's rule groups; a response matches when every rule of
    /// one group matches.
    /// </summary>
    class RuleGroupsView : BaseCollectionView<MatchingRuleGroup, RuleGroupView>
    {
        private readonly ProtocolScenario _scenario;

        public RuleGroupsView(BaseView parent, ProtocolScenario scenario) : base(parent, scenario)
        {
            _scenario = scenario;
            // PropertiesCollection dereferences _scenario, so it is assigned before Init.
            Init();
        }

        protected override MatchingRuleGroup[] PropertiesCollection
        {
            get { return _scenario.RuleGroups; }
            set { _scenario.RuleGroups = value; }
        }

        protected override MatchingRuleGroup CreateItem(Type type)
        {
            return new MatchingRuleGroup();
        }

        protected override RuleGroupView CreateView(MatchingRuleGroup item)
        {
            return new RuleGroupView(this, item);
        }

        public override string ToString()
        {
            return "Rules";
        }
    }
}
