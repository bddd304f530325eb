using System;
using System.Drawing;
using System.Windows.Forms;
using CrmIntegration;

namespace CrmIntegrationTool.Forms
{
    /// <summary>
    /// Edits a new matching rule that the caller has prefilled; Rule holds the result after OK.
    /// </summary>
    public class NewRuleForm : Form
    {
        private readonly TextBox txtPath = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox comboMatchingType = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DataSource = Enum.GetValues(typeof(MatchingType)) };
        private readonly TextBox txtEthalon = new TextBox { Dock = DockStyle.Fill };

        public NewRuleForm()
        {
            Text = "New Rule";
            FormLayout.Build(this, ("Path:", txtPath), ("Matching type:", comboMatchingType), ("Ethalon:", txtEthalon));
            Load += (sender, e) =>
            {
                txtPath.Text = Rule.Path;
                comboMatchingType.SelectedItem = Rule.MatchingType;
                txtEthalon.Text = Rule.Ethalon;
            };
            FormClosing += (sender, e) =>
            {
                if (DialogResult != DialogResult.OK)
                    return;
                Rule.Path = txtPath.Text;
                Rule.MatchingType = (MatchingType)comboMatchingType.SelectedItem;
                Rule.Ethalon = txtEthalon.Text;
            };
        }

        public MatchingRule Rule { get; } = new MatchingRule();
    }

    /// <summary>
    /// Lays out a small dialog: one labelled field a row, then OK and Cancel.
    /// </summary>
    internal static class FormLayout
    {
        internal static void Build(Form form, params (string Label, Control Field)[] rows)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var row in rows)
            {
                table.Controls.Add(new Label { Text = row.Label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(row.Field);
            }

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { cancel, ok });

            form.Controls.Add(table);
            form.Controls.Add(buttons);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(480, 60 + rows.Length * 30);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
