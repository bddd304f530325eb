using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CrmIntegrationTool.Converters;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Forms
{
    /// <summary>
    /// Edits an expression with the variables it may use listed beside it: a double click inserts
    /// the variable at the cursor. The watermark shows in gray while the expression is empty.
    /// </summary>
    public class ExpressionBuilderForm : Form
    {
        private List<ExpressionVariable> _variables = new List<ExpressionVariable>();

        private TextBox expressionTextBox;
        private Label watermarkLabel;
        private ListBox variablesListBox;
        private Label descriptionLabel;
        private FlowLayoutPanel buttonsPanel;
        private Button okButton;
        private Button cancelButton;

        public ExpressionBuilderForm()
        {
            InitializeComponent();
        }

        public string Expression
        {
            get => expressionTextBox.Text;
            set => expressionTextBox.Text = value;
        }

        public string Watermark
        {
            get => watermarkLabel.Text;
            set
            {
                watermarkLabel.Text = value;
                UpdateWatermark();
            }
        }

        public List<ExpressionVariable> Variables
        {
            get => _variables;
            set
            {
                _variables = value ?? new List<ExpressionVariable>();
                variablesListBox.Items.Clear();
                foreach (var variable in _variables)
                    variablesListBox.Items.Add(variable);
            }
        }

        /// <summary>
        /// Offers the variables of the view and of every view above it.
        /// </summary>
        public void SetView(BaseView view)
        {
            Variables = view.GetAllExpressionVariables();
        }

        private void UpdateWatermark()
        {
            watermarkLabel.Visible = expressionTextBox.Text.Length == 0 && !string.IsNullOrEmpty(watermarkLabel.Text);
        }

        private void VariablesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            descriptionLabel.Text = variablesListBox.SelectedItem is ExpressionVariable variable ? variable.Description : string.Empty;
        }

        private void VariablesListBox_DoubleClick(object sender, EventArgs e)
        {
            if (variablesListBox.SelectedItem is ExpressionVariable variable)
            {
                expressionTextBox.SelectedText = variable.ToString();
                expressionTextBox.Focus();
            }
        }

        private void InitializeComponent()
        {
            expressionTextBox = new TextBox();
            watermarkLabel = new Label();
            variablesListBox = new ListBox();
            descriptionLabel = new Label();
            buttonsPanel = new FlowLayoutPanel();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            expressionTextBox.Dock = DockStyle.Fill;
            expressionTextBox.Multiline = true;
            expressionTextBox.ScrollBars = ScrollBars.Vertical;
            expressionTextBox.Font = new Font(FontFamily.GenericMonospace, 10F);
            expressionTextBox.Name = "expressionTextBox";
            expressionTextBox.TextChanged += (o, e) => UpdateWatermark();
            expressionTextBox.Controls.Add(watermarkLabel);

            watermarkLabel.AutoSize = true;
            watermarkLabel.Location = new Point(2, 2);
            watermarkLabel.ForeColor = Color.Gray;
            watermarkLabel.Visible = false;
            watermarkLabel.Name = "watermarkLabel";
            watermarkLabel.Click += (o, e) => expressionTextBox.Focus();

            variablesListBox.Dock = DockStyle.Left;
            variablesListBox.Width = 240;
            variablesListBox.Name = "variablesListBox";
            variablesListBox.SelectedIndexChanged += VariablesListBox_SelectedIndexChanged;
            variablesListBox.DoubleClick += VariablesListBox_DoubleClick;

            descriptionLabel.Dock = DockStyle.Bottom;
            descriptionLabel.Height = 48;
            descriptionLabel.Padding = new Padding(3);
            descriptionLabel.Name = "descriptionLabel";

            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";

            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.Height = 34;
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(760, 420);
            // Added in reverse docking order: the text box fills what the others leave.
            Controls.Add(expressionTextBox);
            Controls.Add(variablesListBox);
            Controls.Add(descriptionLabel);
            Controls.Add(buttonsPanel);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ExpressionBuilderForm";
            Text = "Expression Builder";
            ResumeLayout(false);
        }
    }
}
