using System.ComponentModel;
using System.Windows.Forms;

namespace CrmIntegrationTool.Wizard
{
    partial class Page06ChatJournalingControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label lblApiUrl;
        private TextBox txtApiUrl;

        private Panel blockedZonePanel;
        private Label lblApiUrlValidation;
        private ToolTip toolTip;
        private Label lblRequestDataValidation;
        private TextBox txtRequestData;
        private Label lblRequestData;
        private CheckBox chkEnableChatJournaling;
        private Button requestDataExpressionButton;
        private Button apiUrlExpressionButton;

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
            this.chkEnableChatJournaling = new System.Windows.Forms.CheckBox();
            this.lblRequestDataValidation = new System.Windows.Forms.Label();
            this.requestDataExpressionButton = new System.Windows.Forms.Button();
            this.apiUrlExpressionButton = new System.Windows.Forms.Button();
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
            this.toolTip.SetToolTip(this.lblApiUrl, "The URL that will create chat journaling record for the chat session to the CRM s" +
        "ystem.");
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
            this.toolTip.SetToolTip(this.txtApiUrl, "The URL that will create chat journaling record for the chat session to the CRM s" +
        "ystem.");
            this.txtApiUrl.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtApiUrl.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtApiUrl.Validating += new System.ComponentModel.CancelEventHandler(this.TxtApiUrl_Validating);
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
            this.blockedZonePanel.TabIndex = 25;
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
            this.toolTip.SetToolTip(this.txtRequestData, "The data to send in the POST request to create the chat activity in the CRM syste" +
        "m.");
            this.txtRequestData.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtRequestData.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtRequestData.Validating += new System.ComponentModel.CancelEventHandler(this.TxtRequestData_Validating);
            // 
            // lblRequestData
            // 
            this.lblRequestData.AutoSize = true;
            this.lblRequestData.Location = new System.Drawing.Point(58, 271);
            this.lblRequestData.Name = "lblRequestData";
            this.lblRequestData.Size = new System.Drawing.Size(101, 20);
            this.lblRequestData.TabIndex = 5;
            this.lblRequestData.Text = "Request Data:";
            this.toolTip.SetToolTip(this.lblRequestData, "The data to send in the POST request to create the chat activity in the CRM syste" +
        "m.");
            // 
            // chkEnableChatJournaling
            // 
            this.chkEnableChatJournaling.AutoSize = true;
            this.chkEnableChatJournaling.Checked = true;
            this.chkEnableChatJournaling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableChatJournaling.Location = new System.Drawing.Point(61, 140);
            this.chkEnableChatJournaling.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkEnableChatJournaling.Name = "chkEnableChatJournaling";
            this.chkEnableChatJournaling.Size = new System.Drawing.Size(182, 24);
            this.chkEnableChatJournaling.TabIndex = 0;
            this.chkEnableChatJournaling.Text = "Enable Chat Journaling";
            this.toolTip.SetToolTip(this.chkEnableChatJournaling, "Report chats in the CRM system");
            this.chkEnableChatJournaling.UseVisualStyleBackColor = true;
            this.chkEnableChatJournaling.CheckedChanged += new System.EventHandler(this.ChkEnableChatJournaling_CheckedChanged);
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
            this.requestDataExpressionButton.Click += new System.EventHandler(this.RequestDataExpressionButton_Click);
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
            this.apiUrlExpressionButton.Click += new System.EventHandler(this.ApiUrlExpressionButton_Click);
            // 
            // Page06ChatJournalingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.requestDataExpressionButton);
            this.Controls.Add(this.apiUrlExpressionButton);
            this.Controls.Add(this.chkEnableChatJournaling);
            this.Controls.Add(this.lblRequestDataValidation);
            this.Controls.Add(this.txtRequestData);
            this.Controls.Add(this.lblRequestData);
            this.Controls.Add(this.lblApiUrlValidation);
            this.Controls.Add(this.blockedZonePanel);
            this.Controls.Add(this.txtApiUrl);
            this.Controls.Add(this.lblApiUrl);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Page06ChatJournalingControl";
            this.Size = new System.Drawing.Size(952, 751);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
