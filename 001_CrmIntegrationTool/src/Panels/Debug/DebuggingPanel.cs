using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrmIntegrationTool.Controls;
using CrmIntegrationTool.ViewModel;
using CrmIntegrationTool.ViewModel.Debug;
using Newtonsoft.Json;

namespace CrmIntegrationTool.Panels.Debug
{
    /// <summary>
    /// Shows one debug session: its times, result and exception, then a tab per scenario run with
    /// the request, the response text and the response as a tree that rules and variables can be
    /// added from.
    /// </summary>
    public class DebuggingPanel : UserControl
    {
        private readonly TextBox txtSession = NewTextBox();
        private readonly TabControl tabScenarios = new TabControl { Dock = DockStyle.Fill };

        public DebuggingPanel()
        {
            txtSession.Dock = DockStyle.Top;
            txtSession.Height = 160;
            Controls.Add(tabScenarios);
            Controls.Add(txtSession);
        }

        private static TextBox NewTextBox() => new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9F) };

        public void SetData(TemplateView templateView, DebugSession session)
        {
            var text = new StringBuilder();
            text.AppendLine($"Started:  {session.StartTime}");
            text.AppendLine($"Finished: {session.EndTime}");
            if (session.Result != null)
            {
                text.AppendLine($"Result:   {session.Result.Count} contact(s)");
                foreach (var result in session.Result)
                    text.AppendLine("  " + JsonConvert.SerializeObject(result, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            }
            if (session.HasException)
                text.AppendLine("Exception: " + session.ExceptionText);
            txtSession.Text = text.ToString();

            tabScenarios.TabPages.Clear();
            foreach (var scenarioSession in session.ScenarioSessions)
            {
                var page = new TabPage(string.IsNullOrEmpty(scenarioSession.Scenario.Id) ? "Default" : scenarioSession.Scenario.Id);
                var split = new SplitContainer { Dock = DockStyle.Fill };
                var txtScenario = NewTextBox();
                txtScenario.Dock = DockStyle.Fill;
                txtScenario.Text = GetScenarioText(scenarioSession);
                split.Panel1.Controls.Add(txtScenario);
                split.Panel2.Controls.Add(new ResponseTree
                {
                    Dock = DockStyle.Fill,
                    TemplateView = templateView,
                    Scenario = scenarioSession.Scenario,
                    Variables = scenarioSession.Variables,
                    Representation = scenarioSession.Response,
                });
                page.Controls.Add(split);
                tabScenarios.TabPages.Add(page);
            }
        }

        private static string GetScenarioText(ScenarioSession session)
        {
            var text = new StringBuilder();
            text.AppendLine($"Started:  {session.StartTime}");
            text.AppendLine($"Finished: {session.EndTime}");
            text.AppendLine("Request:  " + session.RequestText);
            if (session.RequestForm != null)
                text.AppendLine(string.Join(Environment.NewLine, session.RequestForm.Select(p => $"  {p.Key} = {p.Value}")));
            if (session.RequestMessage != null)
                text.AppendLine("Message:  " + session.RequestMessage);
            text.AppendLine("Response:");
            text.AppendLine(session.ResponseText);
            foreach (var variable in session.Variables.SelectMany(v => v.Variables))
                text.AppendLine($"  [{variable.VariableName}] = {variable.Value}");
            return text.ToString();
        }
    }
}
