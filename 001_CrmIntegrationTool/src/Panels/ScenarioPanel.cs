using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool.Controls;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Panels
{
    /// <summary>
    /// Shows the long texts of a scenario's type, each in a TextBoxEx whose edits go straight into
    /// the view: the URL and message of a request, the connection and statement of a query, the
    /// connection and command of a NoSQL command.
    /// </summary>
    internal class ScenarioPanel : UserControl, IScenarioPanel
    {
        private ScenarioView _view;
        private TableLayoutPanel table;

        public ScenarioPanel()
        {
            InitializeComponent();
        }

        public void SetScenario(ScenarioView view)
        {
            _view = view;
            table.Controls.Clear();
            table.RowStyles.Clear();

            switch (view.Type)
            {
                case ScenarioType.REST:
                    AddRow("URL", 0, () => _view.Url, v => _view.Url = v);
                    AddRow("Message", 100, () => _view.Message, v => _view.Message = v);
                    break;
                case ScenarioType.SQLDatabase:
                    AddRow("Connection string", 0, () => _view.QueryConnectionString, v => _view.QueryConnectionString = v);
                    AddRow("Statement", 100, () => _view.Statement, v => _view.Statement = v);
                    break;
                case ScenarioType.NoSQLDatabase:
                    AddRow("Connection string", 0, () => _view.CommandConnectionString, v => _view.CommandConnectionString = v);
                    AddRow("Command", 100, () => _view.Command, v => _view.Command = v);
                    break;
            }
        }

        /// <summary>
        /// A zero height keeps the box one line high; the others share the rest of the panel.
        /// </summary>
        private void AddRow(string title, float height, Func<string> get, Action<string> set)
        {
            var box = new TextBoxEx { View = _view, Value = get(), Dock = DockStyle.Fill };
            // The box's own text box reports every change, typed or built in the expression dialog.
            box.Controls.OfType<TextBox>().Single().TextChanged += (o, args) => set(box.Value);

            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = title, AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            table.RowStyles.Add(height > 0 ? new RowStyle(SizeType.Percent, height) : new RowStyle(SizeType.Absolute, 26));
            table.Controls.Add(box);
        }

        private void InitializeComponent()
        {
            table = new TableLayoutPanel();
            SuspendLayout();

            table.ColumnCount = 1;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.Dock = DockStyle.Fill;
            table.Name = "table";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(table);
            Name = "ScenarioPanel";
            Size = new Size(400, 400);
            ResumeLayout(false);
        }
    }
}
