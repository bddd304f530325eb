/*
 * Contract for a panel that is handed a scenario view through SetScenario.
 */
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Panels
{
    interface IScenarioPanel
    {
        void SetScenario(ScenarioView view);
    }
}
