/*
 * Final wizard page that shows a fixed summary and a link. Its wizard-page members accept
 * everything and leave the template unchanged.
 */
using CrmIntegration;
using System.Diagnostics;
using System.Windows.Forms;

namespace CrmIntegrationTool.Wizard
{
    public partial class Page07SummaryControl : UserControl, IWizardPage
    {
        public Page07SummaryControl()
        {
            InitializeComponent();
        }

        private void LblSummaryDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the link through a hidden cmd window using "start", which passes the URL to
            // the system's default handler.
            Process.Start(new ProcessStartInfo
            {
                FileName = "cmd",
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = false,
                CreateNoWindow = true,
                Arguments = "/c start https://www.vendor.example/docs/server-side-crm-template-xml-description"
            });
        }

        public void FocusFirstControl()
        {
        }

        public bool ValidateBeforeMovingToNext()
        {
            return true;
        }

        public int GetPagesToSkip()
        {
            return 0;
        }

        public void UpdateTemplate(CrmIntegrationTemplate template)
        {
        }
    }
}
