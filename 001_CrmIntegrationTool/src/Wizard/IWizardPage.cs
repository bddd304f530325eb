/*
 * Contract for a wizard step: focus, validation before advancing, pages to skip, and template
 * updates.
 */
using CrmIntegration;

namespace CrmIntegrationTool.Wizard
{
    interface IWizardPage
    {
        void FocusFirstControl();
        bool ValidateBeforeMovingToNext();
        int GetPagesToSkip();
        void UpdateTemplate(CrmIntegrationTemplate template);
    }
}
