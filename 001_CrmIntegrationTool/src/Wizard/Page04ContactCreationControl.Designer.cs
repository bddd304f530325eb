namespace CrmIntegrationTool.Wizard
{
    partial class Page04ContactCreationControl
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
            this.lblApiUrl = new System.Windows.Forms.Label();
            this.txtApiUrl = new System.Windows.Forms.TextBox();
            this.blockedZonePanel = new System.Windows.Forms.Panel();
            this.lblApiUrlValidation = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.txtRequestData = new System.Windows.Forms.TextBox();
            this.lblRequestData = new System.Windows.Forms.Label();
            this.chkEnableContactCreation = new System.Windows.Forms.CheckBox();
            this.lblRequestDataValidation = new System.Windows.Forms.Label();
            this.apiUrlExpressionButton = new System.Windows.Forms.Button();
            this.requestDataExpressionButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblApiUrl
            // 
            this.lblApiUrl.AutoSize = true;
            this.lblApiUrl.Location = new System.Drawing.Point(58, 180);
            this.lblApiUrl.Name = "lblApiUrl";
            this.lblApiUrl.Size = new System.Drawing.Size(113, 20);
            this.lblApiUrl.TabIndex = 1;
            this.lblApiUrl.Text = "API URL (POST):";
            this.toolTip.SetToolTip(this.lblApiUrl, "The URL that will create an unknown number to the CRM system.");
            // 
            // txtApiUrl
            // 
            this.txtApiUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApiUrl.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtApiUrl.Location = new System.Drawing.Point(61, 205);
            this.txtApiUrl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtApiUrl.Name = "txtApiUrl";
            this.txtApiUrl.Size = new System.Drawing.Size(789, 27);
            this.txtApiUrl.TabIndex = 2;
            this.txtApiUrl.Text = DefaultApiUrl;
            this.toolTip.SetToolTip(this.txtApiUrl, "The URL that will create an unknown number to the CRM system.");
            this.txtApiUrl.Enter += this.TxtWatermark_Enter;
            this.txtApiUrl.Leave += this.TxtWatermark_Leave;
            this.txtApiUrl.Validating += this.TxtApiUrl_Validating;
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
            this.blockedZonePanel.TabIndex = 17;
            this.blockedZonePanel.Visible = false;
            // 
            // lblApiUrlValidation
            // 
            this.lblApiUrlValidation.AutoSize = true;
            this.lblApiUrlValidation.ForeColor = System.Drawing.Color.Red;
            this.lblApiUrlValidation.Location = new System.Drawing.Point(58, 241);
            this.lblApiUrlValidation.Name = "lblApiUrlValidation";
            this.lblApiUrlValidation.Size = new System.Drawing.Size(270, 20);
            this.lblApiUrlValidation.TabIndex = 4;
            this.lblApiUrlValidation.Text = "The field should be formatted as a URL.";
            this.lblApiUrlValidation.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 60000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // txtRequestData
            // 
            this.txtRequestData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRequestData.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtRequestData.Location = new System.Drawing.Point(61, 296);
            this.txtRequestData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRequestData.Name = "txtRequestData";
            this.txtRequestData.Size = new System.Drawing.Size(789, 27);
            this.txtRequestData.TabIndex = 6;
            this.txtRequestData.Text = DefaultRequestDataJson;
            this.toolTip.SetToolTip(this.txtRequestData, "The data to send in the POST request to create a contact in the CRM system.");
            this.txtRequestData.Enter += this.TxtWatermark_Enter;
            this.txtRequestData.Leave += this.TxtWatermark_Leave;
            this.txtRequestData.Validating += this.TxtRequestData_Validating;
            // 
            // lblRequestData
            // 
            this.lblRequestData.AutoSize = true;
            this.lblRequestData.Location = new System.Drawing.Point(58, 271);
            this.lblRequestData.Name = "lblRequestData";
            this.lblRequestData.Size = new System.Drawing.Size(101, 20);
            this.lblRequestData.TabIndex = 5;
            this.lblRequestData.Text = "Request Data:";
            this.toolTip.SetToolTip(this.lblRequestData, "The data to send in the POST request to create a contact in the CRM system.");
            // 
            // chkEnableContactCreation
            // 
            this.chkEnableContactCreation.AutoSize = true;
            this.chkEnableContactCreation.Checked = true;
            this.chkEnableContactCreation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableContactCreation.Location = new System.Drawing.Point(61, 140);
            this.chkEnableContactCreation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkEnableContactCreation.Name = "chkEnableContactCreation";
            this.chkEnableContactCreation.Size = new System.Drawing.Size(191, 24);
            this.chkEnableContactCreation.TabIndex = 0;
            this.chkEnableContactCreation.Text = "Enable Contact Creation";
            this.toolTip.SetToolTip(this.chkEnableContactCreation, "Create new contacts in the CRM when a call is received from an unknown number.");
            this.chkEnableContactCreation.UseVisualStyleBackColor = true;
            this.chkEnableContactCreation.CheckedChanged += this.ChkEnableContactCreation_CheckedChanged;
            // 
            // lblRequestDataValidation
            // 
            this.lblRequestDataValidation.AutoSize = true;
            this.lblRequestDataValidation.ForeColor = System.Drawing.Color.Red;
            this.lblRequestDataValidation.Location = new System.Drawing.Point(58, 332);
            this.lblRequestDataValidation.Name = "lblRequestDataValidation";
            this.lblRequestDataValidation.Size = new System.Drawing.Size(267, 20);
            this.lblRequestDataValidation.TabIndex = 8;
            this.lblRequestDataValidation.Text = "The field should be formatted as JSON.";
            this.lblRequestDataValidation.Visible = false;
            // 
            // apiUrlExpressionButton
            // 
            this.apiUrlExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.apiUrlExpressionButton.Location = new System.Drawing.Point(856, 205);
            this.apiUrlExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.apiUrlExpressionButton.Name = "apiUrlExpressionButton";
            this.apiUrlExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.apiUrlExpressionButton.TabIndex = 3;
            this.apiUrlExpressionButton.Text = "...";
            this.apiUrlExpressionButton.UseVisualStyleBackColor = true;
            this.apiUrlExpressionButton.Click += this.ApiUrlExpressionButton_Click;
            // 
            // requestDataExpressionButton
            // 
            this.requestDataExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.requestDataExpressionButton.Location = new System.Drawing.Point(856, 296);
            this.requestDataExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.requestDataExpressionButton.Name = "requestDataExpressionButton";
            this.requestDataExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.requestDataExpressionButton.TabIndex = 7;
            this.requestDataExpressionButton.Text = "...";
            this.requestDataExpressionButton.UseVisualStyleBackColor = true;
            this.requestDataExpressionButton.Click += this.RequestDataExpressionButton_Click;
            // 
            // Page04ContactCreationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.requestDataExpressionButton);
            this.Controls.Add(this.apiUrlExpressionButton);
            this.Controls.Add(this.chkEnableContactCreation);
            this.Controls.Add(this.lblRequestDataValidation);
            this.Controls.Add(this.txtRequestData);
            this.Controls.Add(this.lblRequestData);
            this.Controls.Add(this.lblApiUrlValidation);
            this.Controls.Add(this.blockedZonePanel);
            this.Controls.Add(this.txtApiUrl);
            this.Controls.Add(this.lblApiUrl);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Page04ContactCreationControl";
            this.Size = new System.Drawing.Size(952, 751);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label lblApiUrl;
        private System.Windows.Forms.TextBox txtApiUrl;
        private System.Windows.Forms.Panel blockedZonePanel;
        private System.Windows.Forms.Label lblApiUrlValidation;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblRequestDataValidation;
        private System.Windows.Forms.TextBox txtRequestData;
        private System.Windows.Forms.Label lblRequestData;
        private System.Windows.Forms.CheckBox chkEnableContactCreation;
        private System.Windows.Forms.Button apiUrlExpressionButton;
        private System.Windows.Forms.Button requestDataExpressionButton;
    }
}
