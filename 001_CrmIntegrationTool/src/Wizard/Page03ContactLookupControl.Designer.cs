namespace CrmIntegrationTool.Wizard
{
    partial class Page03ContactLookupControl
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
            this.components = new System.ComponentModel.Container();
            this.lblLookupByNumberApiUrl = new System.Windows.Forms.Label();
            this.txtLookupByNumberApiUrl = new System.Windows.Forms.TextBox();
            this.blockedZonePanel = new System.Windows.Forms.Panel();
            this.lblLookupByNumberApiUrlValidation = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.txtLookupByEmailApiUrl = new System.Windows.Forms.TextBox();
            this.lblLookupByEmailApiUrl = new System.Windows.Forms.Label();
            this.lookupByNumberApiUrlExpressionButton = new System.Windows.Forms.Button();
            this.lookupByEmailApiUrlExpressionButton = new System.Windows.Forms.Button();
            this.lblLookupByEmailApiUrlValidation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLookupByNumberApiUrl
            // 
            this.lblLookupByNumberApiUrl.AutoSize = true;
            this.lblLookupByNumberApiUrl.Location = new System.Drawing.Point(58, 140);
            this.lblLookupByNumberApiUrl.Name = "lblLookupByNumberApiUrl";
            this.lblLookupByNumberApiUrl.Size = new System.Drawing.Size(235, 20);
            this.lblLookupByNumberApiUrl.TabIndex = 0;
            this.lblLookupByNumberApiUrl.Text = "Lookup by Number API URL (GET):";
            this.toolTip.SetToolTip(this.lblLookupByNumberApiUrl, "The URL that will query the CRM system for contact match.");
            // 
            // txtLookupByNumberApiUrl
            // 
            this.txtLookupByNumberApiUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLookupByNumberApiUrl.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtLookupByNumberApiUrl.Location = new System.Drawing.Point(61, 165);
            this.txtLookupByNumberApiUrl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtLookupByNumberApiUrl.Name = "txtLookupByNumberApiUrl";
            this.txtLookupByNumberApiUrl.Size = new System.Drawing.Size(789, 27);
            this.txtLookupByNumberApiUrl.TabIndex = 1;
            this.txtLookupByNumberApiUrl.Text = DefaultApiForNumberUrl;
            this.toolTip.SetToolTip(this.txtLookupByNumberApiUrl, "The URL that will query the CRM system for contact match.");
            this.txtLookupByNumberApiUrl.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtLookupByNumberApiUrl.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtLookupByNumberApiUrl.Validating += new System.ComponentModel.CancelEventHandler(this.TxtApiUrl_Validating);
            // 
            // blockedZonePanel
            // 
            this.blockedZonePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockedZonePanel.BackColor = System.Drawing.SystemColors.Window;
            this.blockedZonePanel.Location = new System.Drawing.Point(0, 0);
            this.blockedZonePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.blockedZonePanel.Name = "blockedZonePanel";
            this.blockedZonePanel.Size = new System.Drawing.Size(952, 91);
            this.blockedZonePanel.TabIndex = 8;
            this.blockedZonePanel.Visible = false;
            // 
            // lblLookupByNumberApiUrlValidation
            // 
            this.lblLookupByNumberApiUrlValidation.AutoSize = true;
            this.lblLookupByNumberApiUrlValidation.ForeColor = System.Drawing.Color.Red;
            this.lblLookupByNumberApiUrlValidation.Location = new System.Drawing.Point(58, 201);
            this.lblLookupByNumberApiUrlValidation.Name = "lblLookupByNumberApiUrlValidation";
            this.lblLookupByNumberApiUrlValidation.Size = new System.Drawing.Size(270, 20);
            this.lblLookupByNumberApiUrlValidation.TabIndex = 3;
            this.lblLookupByNumberApiUrlValidation.Text = "The field should be formatted as a URL.";
            this.lblLookupByNumberApiUrlValidation.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 60000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // txtLookupByEmailApiUrl
            // 
            this.txtLookupByEmailApiUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLookupByEmailApiUrl.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtLookupByEmailApiUrl.Location = new System.Drawing.Point(61, 256);
            this.txtLookupByEmailApiUrl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtLookupByEmailApiUrl.Name = "txtLookupByEmailApiUrl";
            this.txtLookupByEmailApiUrl.Size = new System.Drawing.Size(789, 27);
            this.txtLookupByEmailApiUrl.TabIndex = 5;
            this.txtLookupByEmailApiUrl.Text = DefaultApiForEmailUrl;
            this.toolTip.SetToolTip(this.txtLookupByEmailApiUrl, "The URL that will query the CRM system for contact match.");
            this.txtLookupByEmailApiUrl.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtLookupByEmailApiUrl.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtLookupByEmailApiUrl.Validating += new System.ComponentModel.CancelEventHandler(this.TxtApiUrl_Validating);
            // 
            // lblLookupByEmailApiUrl
            // 
            this.lblLookupByEmailApiUrl.AutoSize = true;
            this.lblLookupByEmailApiUrl.Location = new System.Drawing.Point(58, 231);
            this.lblLookupByEmailApiUrl.Name = "lblLookupByEmailApiUrl";
            this.lblLookupByEmailApiUrl.Size = new System.Drawing.Size(218, 20);
            this.lblLookupByEmailApiUrl.TabIndex = 4;
            this.lblLookupByEmailApiUrl.Text = "Lookup by Email API URL (GET):";
            this.toolTip.SetToolTip(this.lblLookupByEmailApiUrl, "The URL that will query the CRM system for contact match.");
            // 
            // lookupByNumberApiUrlExpressionButton
            // 
            this.lookupByNumberApiUrlExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lookupByNumberApiUrlExpressionButton.Location = new System.Drawing.Point(856, 165);
            this.lookupByNumberApiUrlExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookupByNumberApiUrlExpressionButton.Name = "lookupByNumberApiUrlExpressionButton";
            this.lookupByNumberApiUrlExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.lookupByNumberApiUrlExpressionButton.TabIndex = 2;
            this.lookupByNumberApiUrlExpressionButton.Text = "...";
            this.lookupByNumberApiUrlExpressionButton.UseVisualStyleBackColor = true;
            this.lookupByNumberApiUrlExpressionButton.Click += new System.EventHandler(this.ApiUrlExpressionButton_Click);
            // 
            // lookupByEmailApiUrlExpressionButton
            // 
            this.lookupByEmailApiUrlExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lookupByEmailApiUrlExpressionButton.Location = new System.Drawing.Point(856, 256);
            this.lookupByEmailApiUrlExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookupByEmailApiUrlExpressionButton.Name = "lookupByEmailApiUrlExpressionButton";
            this.lookupByEmailApiUrlExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.lookupByEmailApiUrlExpressionButton.TabIndex = 6;
            this.lookupByEmailApiUrlExpressionButton.Text = "...";
            this.lookupByEmailApiUrlExpressionButton.UseVisualStyleBackColor = true;
            this.lookupByEmailApiUrlExpressionButton.Click += new System.EventHandler(this.ApiUrlExpressionButton_Click);
            // 
            // lblLookupByEmailApiUrlValidation
            // 
            this.lblLookupByEmailApiUrlValidation.AutoSize = true;
            this.lblLookupByEmailApiUrlValidation.ForeColor = System.Drawing.Color.Red;
            this.lblLookupByEmailApiUrlValidation.Location = new System.Drawing.Point(58, 292);
            this.lblLookupByEmailApiUrlValidation.Name = "lblLookupByEmailApiUrlValidation";
            this.lblLookupByEmailApiUrlValidation.Size = new System.Drawing.Size(270, 20);
            this.lblLookupByEmailApiUrlValidation.TabIndex = 7;
            this.lblLookupByEmailApiUrlValidation.Text = "The field should be formatted as a URL.";
            this.lblLookupByEmailApiUrlValidation.Visible = false;
            // 
            // Page03ContactLookupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lookupByEmailApiUrlExpressionButton);
            this.Controls.Add(this.lblLookupByEmailApiUrlValidation);
            this.Controls.Add(this.txtLookupByEmailApiUrl);
            this.Controls.Add(this.lblLookupByEmailApiUrl);
            this.Controls.Add(this.lookupByNumberApiUrlExpressionButton);
            this.Controls.Add(this.lblLookupByNumberApiUrlValidation);
            this.Controls.Add(this.blockedZonePanel);
            this.Controls.Add(this.txtLookupByNumberApiUrl);
            this.Controls.Add(this.lblLookupByNumberApiUrl);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Page03ContactLookupControl";
            this.Size = new System.Drawing.Size(952, 751);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLookupByNumberApiUrl;
        private System.Windows.Forms.TextBox txtLookupByNumberApiUrl;
        private System.Windows.Forms.Panel blockedZonePanel;
        private System.Windows.Forms.Label lblLookupByNumberApiUrlValidation;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button lookupByNumberApiUrlExpressionButton;
        private System.Windows.Forms.Button lookupByEmailApiUrlExpressionButton;
        private System.Windows.Forms.Label lblLookupByEmailApiUrlValidation;
        private System.Windows.Forms.TextBox txtLookupByEmailApiUrl;
        private System.Windows.Forms.Label lblLookupByEmailApiUrl;
    }
}
