/*
 * Contract for objects that supply a Windows Forms user control as their panel.
 */
using System.Windows.Forms;

namespace CrmIntegrationTool.ViewModel
{
    interface IUiPanelProvider
    {
        UserControl GetPanel();
    }
}
