/*
 * Shows one DebugSession as a tree node labelled with its start time. The node offers a Delete
 * action and a DebuggingPanel that displays the session.
 */
using System.Collections.Generic;
using CrmIntegrationTool.Panels.Debug;

namespace CrmIntegrationTool.ViewModel.Debug
{
    internal class DebugSessionView : BaseView, IUiPanelProvider
    {
        private readonly DebugSession _debugSession;

        private readonly List<ViewAction> _actions;


        public DebugSessionView(BaseView parent, DebugSession debugSession) : base(parent, debugSession)
        {
            _debugSession = debugSession;
            _actions = new List<ViewAction>();
            // The action casts the parent to ParameterValuesView, so this view must be created
            // under one or Delete throws InvalidCastException when run.
            _actions.Add(new ViewAction("Delete", (BaseView view) =>
            {
                ((ParameterValuesView)parent).Remove(this);
            }));
        }

        public override string ToString()
        {
            return $"{_debugSession.StartTime}";
        }

        public System.Windows.Forms.UserControl GetPanel()
        {
            var panel = new DebuggingPanel();
            // Root is cast to TemplateView, so this view must sit inside a tree rooted at a
            // TemplateView.
            panel.SetData((TemplateView)Root, _debugSession);
            return panel;
        }

        public override List<ViewAction> Actions => _actions;
    }
}
