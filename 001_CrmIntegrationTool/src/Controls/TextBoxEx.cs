/*
 * Pairs a multiline text box with a "..." button that opens an ExpressionBuilderForm, seeding it
 * with the current text and View. The edited expression is copied back into the text box only when
 * the dialog returns OK.
 */
using CrmIntegrationTool.Forms;
using System;
using System.Windows.Forms;

namespace CrmIntegrationTool.Controls
{
    public partial class TextBoxEx : UserControl
    {
        public TextBoxEx()
        {
            InitializeComponent();
        }

        public string Value
        {
            get => textBox.Text;
            set => textBox.Text = value;
        }

        public ViewModel.BaseView View { get; set; }

        private void ExpressionButton_Click(object sender, EventArgs e)
        {
            using (var form = new ExpressionBuilderForm { Expression = Value })
            {
                form.SetView(View);

                // Any other result, such as Cancel, leaves Value unchanged.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Value = form.Expression;
                }
            }
        }
    }
}
