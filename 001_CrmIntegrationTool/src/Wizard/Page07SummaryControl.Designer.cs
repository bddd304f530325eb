namespace CrmIntegrationTool.Wizard
{
    partial class Page07SummaryControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page07SummaryControl));
            this.lblSummary = new System.Windows.Forms.Label();
            this.backgroundPicture = new System.Windows.Forms.PictureBox();
            this.lblSummaryDescription = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSummary
            // 
            this.lblSummary.Font = new System.Drawing.Font("Verdana", 13.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblSummary.Location = new System.Drawing.Point(349, 62);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(404, 82);
            this.lblSummary.TabIndex = 6;
            this.lblSummary.Text = "Summary";
            // 
            // backgroundPicture
            // 
            this.backgroundPicture.BackgroundImage = global::CrmIntegrationTool.Properties.Resources.WizardImage;
            this.backgroundPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.backgroundPicture.Image = global::CrmIntegrationTool.Properties.Resources.WizardImage;
            this.backgroundPicture.Location = new System.Drawing.Point(0, 0);
            this.backgroundPicture.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.backgroundPicture.Name = "backgroundPicture";
            this.backgroundPicture.Size = new System.Drawing.Size(308, 751);
            this.backgroundPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backgroundPicture.TabIndex = 5;
            this.backgroundPicture.TabStop = false;
            // 
            // lblSummaryDescription
            // 
            this.lblSummaryDescription.LinkArea = new System.Windows.Forms.LinkArea(139, 20);
            this.lblSummaryDescription.Location = new System.Drawing.Point(354, 179);
            this.lblSummaryDescription.Name = "lblSummaryDescription";
            this.lblSummaryDescription.Size = new System.Drawing.Size(477, 391);
            this.lblSummaryDescription.TabIndex = 17;
            this.lblSummaryDescription.TabStop = true;
            this.lblSummaryDescription.Text = resources.GetString("lblSummaryDescription.Text");
            this.lblSummaryDescription.UseCompatibleTextRendering = true;
            this.lblSummaryDescription.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblSummaryDescription_LinkClicked);
            // 
            // Page07SummaryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblSummaryDescription);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.backgroundPicture);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Page07SummaryControl";
            this.Size = new System.Drawing.Size(952, 751);
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox backgroundPicture;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.LinkLabel lblSummaryDescription;
    }
}
