/*
 * OutputsView shows a scenario's outputs: it reads and replaces ScenarioOutputs.Items and makes
 * one OutputView for each ScenarioOutput. Its action list adds a command for each other scenario
 * that has an Id. Each command copies every output into that scenario, removes them here and sets
 * this scenario's Next to that Id. OutputView's setters write straight to the output and raise
 * OnPropertyChanged only when the value differs.
 */
using CrmIntegration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrmIntegrationTool.ViewModel
{
    class OutputsView : BaseCollectionView<ScenarioOutput, OutputView>
    {
        private readonly ScenarioOutputs _outputs;

        public OutputsView(BaseView parent, ScenarioOutputs outputs) : base(parent, outputs)
        {
            _outputs = outputs;
            // Called after _outputs is set, because PropertiesCollection reads it.
            Init();
        }

        protected override ScenarioOutput[] PropertiesCollection
        {
            get { return _outputs.Items; }
            set { _outputs.Items = value; }
        }

        protected override ScenarioOutput CreateItem(Type type)
        {
            return new ScenarioOutput();
        }

        protected override OutputView CreateView(ScenarioOutput item)
        {
            return new OutputView(this, item);
        }

        public override string ToString()
        {
            return "Outputs";
        }

        public override List<ViewAction> Actions
        {
            get
            {
                // Copied so that the entries added below do not build up in the base list, which
                // Actions returns on every call.
                var actions = new List<ViewAction>(base.Actions);

                // Only other scenarios are listed: the parent scenario and any scenario with an
                // empty Id are left out.
                var scenarios = Root.Children.OfType<ScenariosView>().First().Children.OfType<ScenarioView>().Where(s => !string.IsNullOrEmpty(s.Id) && s != Parent).ToArray();
                if (scenarios.Any())
                {
                    // An entry named "-" with an empty callback, placed between the base actions
                    // and the move commands.
                    actions.Add(new ViewAction("-", (BaseView view) => { }));
                    foreach (var scenario in scenarios)
                    {
                        actions.Add(new ViewAction("Move to: " + scenario.Id, (BaseView view) =>
                        {
                            foreach (OutputView child in Children.OfType<OutputView>())
                            {
                                // Each output view gets a new item in the target scenario's
                                // OutputsView and copies its values into it.
                                OutputView childDestination = (OutputView)scenario.Children.OfType<OutputsView>().First().New();

                                child.CloneTo(childDestination);
                            }
                            // delete in reverse order
                            for (int i = (base.Children.Count - 1); i >= 0; i--)
                            {
                                // Children returns a new list on each call, and counting down from
                                // the last index keeps i valid as the list shrinks by one each
                                // time.
                                base.Remove(base.Children[i]);
                            }
                            ((ScenarioView)this.Parent).Next = scenario.Id;
                        }));
                    }
                }

                return actions;
            }
        }

    }

    class OutputView : BaseView
    {
        private readonly ScenarioOutput _output;

        public OutputView(BaseView parent, ScenarioOutput output) : base(parent, output)
        {
            _output = output;
        }
        public override string ToString()
        {
            // A null OutputType shows as an empty string.
            return _output.OutputType == null ? "" : _output.OutputType;
        }

        /// <summary>
        /// Choices come from OutputTypeStringConverter; assigning the current value again raises no
        /// event.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(Converters.OutputTypeStringConverter))]
        public string Type
        {
            get
            {
                return _output.OutputType;
            }
            set
            {
                if (_output.OutputType != value)
                {
                    _output.OutputType = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        public int Passes
        {
            get
            {
                return _output.Passes;
            }
            set
            {
                if (_output.Passes != value)
                {
                    _output.Passes = value;
                    OnPropertyChanged(nameof(Passes));
                }
            }
        }

        [System.ComponentModel.Editor(typeof(Converters.ExpressionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Value
        {
            get
            {
                return _output.Value;
            }
            set
            {
                if (_output.Value != value)
                {
                    _output.Value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }
    }
}
