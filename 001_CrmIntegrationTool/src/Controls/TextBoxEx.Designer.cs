using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CrmIntegrationTool.Controls
{
    partial class TextBoxEx
    {
        private IContainer components;
        private TextBox textBox;
        private Button expressionButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox = new TextBox();
            this.expressionButton = new Button();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Location = new Point(0, 0);
            this.textBox.Margin = new Padding(5);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Size = new Size(615, 26);
            this.textBox.TabIndex = 0;
            // 
            // expressionButton
            // 
            this.expressionButton.Dock = DockStyle.Right;
            this.expressionButton.Location = new Point(615, 0);
            this.expressionButton.Margin = new Padding(5);
            this.expressionButton.Name = "expressionButton";
            this.expressionButton.Size = new Size(29, 26);
            this.expressionButton.TabIndex = 1;
            this.expressionButton.Text = "...";
            this.expressionButton.UseVisualStyleBackColor = true;
            this.expressionButton.Click += new System.EventHandler(this.ExpressionButton_Click);
            // 
            // TextBoxEx
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.expressionButton);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "TextBoxEx";
            this.Size = new Size(644, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
