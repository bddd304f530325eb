/*
 * Wraps one MatchingRule: Path, Type and Ethalon forward to the model and raise OnPropertyChanged
 * only on a change. ToString joins the three with spaces and trims the ends, so a rule with Path
 * "status" and a null Ethalon reads as the path and the type name with no trailing space.
 */
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// One matching rule: the value at Path is compared with Ethalon as MatchingType says.
    /// </summary>
    public class RuleView : BaseView
    {
        private readonly MatchingRule _rule;

        public RuleView(BaseView parent, MatchingRule rule) : base(parent, rule)
        {
            _rule = rule;
        }

        public override string ToString()
        {
            return $"{_rule.Path} {_rule.MatchingType} {_rule.Ethalon}".Trim();
        }

        public string Path
        {
            get => _rule.Path;
            set
            {
                if (_rule.Path != value)
                {
                    _rule.Path = value;
                    OnPropertyChanged(nameof(Path));
                }
            }
        }

        /// <summary>
        /// The grid name Type maps to the model's MatchingType, and the change notice uses Type.
        /// </summary>
        public MatchingType Type
        {
            get => _rule.MatchingType;
            set
            {
                if (_rule.MatchingType != value)
                {
                    _rule.MatchingType = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        public string Ethalon
        {
            get => _rule.Ethalon;
            set
            {
                if (_rule.Ethalon != value)
                {
                    _rule.Ethalon = value;
                    OnPropertyChanged(nameof(Ethalon));
                }
            }
        }
    }
}
