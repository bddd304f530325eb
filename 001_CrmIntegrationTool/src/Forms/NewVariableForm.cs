using System;
using System.Linq;
using System.Windows.Forms;
using CrmIntegration;

namespace CrmIntegrationTool.Forms
{
    /// <summary>
    /// Edits a new scenario variable that the caller has prefilled. After OK, Variable holds it and
    /// OutputType names the output to add for it, or is null for none.
    /// </summary>
    public class NewVariableForm : Form
    {
        private readonly TextBox txtName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox txtPath = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox comboOutputType = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        public NewVariableForm()
        {
            Text = "New Variable";
            comboOutputType.Items.Add("");
            comboOutputType.Items.AddRange(Enum.GetNames(typeof(CrmIntegration.OutputType)).Cast<object>().ToArray());
            comboOutputType.SelectedIndex = 0;
            FormLayout.Build(this, ("Name:", txtName), ("Path:", txtPath), ("Output:", comboOutputType));
            Load += (sender, e) =>
            {
                txtName.Text = Variable.Name;
                txtPath.Text = Variable.PathInternal;
            };
            FormClosing += (sender, e) =>
            {
                if (DialogResult != DialogResult.OK)
                    return;
                Variable.Name = txtName.Text;
                Variable.PathInternal = txtPath.Text;
                OutputType = comboOutputType.SelectedIndex > 0 ? (string)comboOutputType.SelectedItem : null;
            };
        }

        public ScenarioVariable Variable { get; } = new ScenarioVariable();

        public string OutputType { get; private set; }
    }
}
