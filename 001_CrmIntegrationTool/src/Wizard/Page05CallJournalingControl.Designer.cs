namespace CrmIntegrationTool.Wizard
{
    partial class Page05CallJournalingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblApiUrl = new System.Windows.Forms.Label();
            this.txtApiUrl = new System.Windows.Forms.TextBox();
            this.blockedZonePanel = new System.Windows.Forms.Panel();
            this.lblApiUrlValidation = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.txtRequestDataInbound = new System.Windows.Forms.TextBox();
            this.lblRequestDataInbound = new System.Windows.Forms.Label();
            this.chkEnableCallJournaling = new System.Windows.Forms.CheckBox();
            this.txtRequestDataMissed = new System.Windows.Forms.TextBox();
            this.lblRequestDataMissed = new System.Windows.Forms.Label();
            this.txtRequestDataNotanswered = new System.Windows.Forms.TextBox();
            this.lblRequestDataNotanswered = new System.Windows.Forms.Label();
            this.txtRequestDataOutbound = new System.Windows.Forms.TextBox();
            this.lblRequestDataOutbound = new System.Windows.Forms.Label();
            this.lblRequestDataInboundValidation = new System.Windows.Forms.Label();
            this.requestDataInboundExpressionButton = new System.Windows.Forms.Button();
            this.apiUrlExpressionButton = new System.Windows.Forms.Button();
            this.requestDataMissedExpressionButton = new System.Windows.Forms.Button();
            this.lblRequestDataMissedValidation = new System.Windows.Forms.Label();
            this.requestDataNotansweredExpressionButton = new System.Windows.Forms.Button();
            this.lblRequestDataNotansweredValidation = new System.Windows.Forms.Label();
            this.requestDataOutboundExpressionButton = new System.Windows.Forms.Button();
            this.lblRequestDataOutboundValidation = new System.Windows.Forms.Label();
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
            this.toolTip.SetToolTip(this.lblApiUrl, "The URL that will create call journaling record for the external call to the CRM system.");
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
            this.toolTip.SetToolTip(this.txtApiUrl, "The URL that will create call journaling record for the external call to the CRM system.");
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
            // txtRequestDataInbound
            // 
            this.txtRequestDataInbound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRequestDataInbound.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtRequestDataInbound.Location = new System.Drawing.Point(61, 296);
            this.txtRequestDataInbound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRequestDataInbound.Name = "txtRequestDataInbound";
            this.txtRequestDataInbound.Size = new System.Drawing.Size(350, 27);
            this.txtRequestDataInbound.TabIndex = 6;
            this.txtRequestDataInbound.Text = DefaultRequestDataJson;
            this.toolTip.SetToolTip(this.txtRequestDataInbound, "The data to send in the POST request to create the call activity in the CRM system, for inbound answered calls.");
            this.txtRequestDataInbound.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtRequestDataInbound.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtRequestDataInbound.Validating += new System.ComponentModel.CancelEventHandler(this.TxtRequestDataInbound_Validating);
            // 
            // lblRequestDataInbound
            // 
            this.lblRequestDataInbound.AutoSize = true;
            this.lblRequestDataInbound.Location = new System.Drawing.Point(58, 271);
            this.lblRequestDataInbound.Name = "lblRequestDataInbound";
            this.lblRequestDataInbound.Size = new System.Drawing.Size(283, 20);
            this.lblRequestDataInbound.TabIndex = 5;
            this.lblRequestDataInbound.Text = "Request Data for inbound answered calls:";
            this.toolTip.SetToolTip(this.lblRequestDataInbound, "The data to send in the POST request to create the call activity in the CRM system, for inbound answered calls.");
            // 
            // chkEnableCallJournaling
            // 
            this.chkEnableCallJournaling.AutoSize = true;
            this.chkEnableCallJournaling.Checked = true;
            this.chkEnableCallJournaling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableCallJournaling.Location = new System.Drawing.Point(61, 140);
            this.chkEnableCallJournaling.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkEnableCallJournaling.Name = "chkEnableCallJournaling";
            this.chkEnableCallJournaling.Size = new System.Drawing.Size(177, 24);
            this.chkEnableCallJournaling.TabIndex = 0;
            this.chkEnableCallJournaling.Text = "Enable Call Journaling";
            this.toolTip.SetToolTip(this.chkEnableCallJournaling, "Report external calls in the CRM system");
            this.chkEnableCallJournaling.UseVisualStyleBackColor = true;
            this.chkEnableCallJournaling.CheckedChanged += new System.EventHandler(this.ChkEnableCallJournaling_CheckedChanged);
            // 
            // txtRequestDataMissed
            // 
            this.txtRequestDataMissed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRequestDataMissed.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtRequestDataMissed.Location = new System.Drawing.Point(61, 388);
            this.txtRequestDataMissed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRequestDataMissed.Name = "txtRequestDataMissed";
            this.txtRequestDataMissed.Size = new System.Drawing.Size(350, 27);
            this.txtRequestDataMissed.TabIndex = 14;
            this.txtRequestDataMissed.Text = DefaultRequestDataJson;
            this.toolTip.SetToolTip(this.txtRequestDataMissed, "The data to send in the POST request to create the call activity in the CRM system, for inbound missed calls.");
            this.txtRequestDataMissed.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtRequestDataMissed.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtRequestDataMissed.Validating += new System.ComponentModel.CancelEventHandler(this.TxtRequestDataMissed_Validating);
            // 
            // lblRequestDataMissed
            // 
            this.lblRequestDataMissed.AutoSize = true;
            this.lblRequestDataMissed.Location = new System.Drawing.Point(58, 362);
            this.lblRequestDataMissed.Name = "lblRequestDataMissed";
            this.lblRequestDataMissed.Size = new System.Drawing.Size(266, 20);
            this.lblRequestDataMissed.TabIndex = 13;
            this.lblRequestDataMissed.Text = "Request Data for inbound missed calls:";
            this.toolTip.SetToolTip(this.lblRequestDataMissed, "The data to send in the POST request to create the call activity in the CRM system, for inbound missed calls.");
            // 
            // txtRequestDataNotanswered
            // 
            this.txtRequestDataNotanswered.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRequestDataNotanswered.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtRequestDataNotanswered.Location = new System.Drawing.Point(500, 388);
            this.txtRequestDataNotanswered.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRequestDataNotanswered.Name = "txtRequestDataNotanswered";
            this.txtRequestDataNotanswered.Size = new System.Drawing.Size(350, 27);
            this.txtRequestDataNotanswered.TabIndex = 18;
            this.txtRequestDataNotanswered.Text = DefaultRequestDataJson;
            this.toolTip.SetToolTip(this.txtRequestDataNotanswered, "The data to send in the POST request to create the call activity in the CRM system, for outbound not answered calls.");
            this.txtRequestDataNotanswered.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtRequestDataNotanswered.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtRequestDataNotanswered.Validating += new System.ComponentModel.CancelEventHandler(this.TxtRequestDataNotanswered_Validating);
            // 
            // lblRequestDataNotanswered
            // 
            this.lblRequestDataNotanswered.AutoSize = true;
            this.lblRequestDataNotanswered.Location = new System.Drawing.Point(497, 362);
            this.lblRequestDataNotanswered.Name = "lblRequestDataNotanswered";
            this.lblRequestDataNotanswered.Size = new System.Drawing.Size(319, 20);
            this.lblRequestDataNotanswered.TabIndex = 17;
            this.lblRequestDataNotanswered.Text = "Request Data for outbound not answered calls:";
            this.toolTip.SetToolTip(this.lblRequestDataNotanswered, "The data to send in the POST request to create the call activity in the CRM system, for outbound not answered calls.");
            // 
            // txtRequestDataOutbound
            // 
            this.txtRequestDataOutbound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRequestDataOutbound.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtRequestDataOutbound.Location = new System.Drawing.Point(500, 296);
            this.txtRequestDataOutbound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRequestDataOutbound.Name = "txtRequestDataOutbound";
            this.txtRequestDataOutbound.Size = new System.Drawing.Size(350, 27);
            this.txtRequestDataOutbound.TabIndex = 10;
            this.txtRequestDataOutbound.Text = DefaultRequestDataJson;
            this.toolTip.SetToolTip(this.txtRequestDataOutbound, "The data to send in the POST request to create the call activity in the CRM system, for outbound answered calls.");
            this.txtRequestDataOutbound.Enter += new System.EventHandler(this.TxtWatermark_Enter);
            this.txtRequestDataOutbound.Leave += new System.EventHandler(this.TxtWatermark_Leave);
            this.txtRequestDataOutbound.Validating += new System.ComponentModel.CancelEventHandler(this.TxtRequestDataOutbound_Validating);
            // 
            // lblRequestDataOutbound
            // 
            this.lblRequestDataOutbound.AutoSize = true;
            this.lblRequestDataOutbound.Location = new System.Drawing.Point(497, 271);
            this.lblRequestDataOutbound.Name = "lblRequestDataOutbound";
            this.lblRequestDataOutbound.Size = new System.Drawing.Size(293, 20);
            this.lblRequestDataOutbound.TabIndex = 9;
            this.lblRequestDataOutbound.Text = "Request Data for outbound answered calls:";
            this.toolTip.SetToolTip(this.lblRequestDataOutbound, "The data to send in the POST request to create the call activity in the CRM system, for outbound answered calls.");
            // 
            // lblRequestDataInboundValidation
            // 
            this.lblRequestDataInboundValidation.AutoSize = true;
            this.lblRequestDataInboundValidation.ForeColor = System.Drawing.Color.Red;
            this.lblRequestDataInboundValidation.Location = new System.Drawing.Point(58, 332);
            this.lblRequestDataInboundValidation.Name = "lblRequestDataInboundValidation";
            this.lblRequestDataInboundValidation.Size = new System.Drawing.Size(267, 20);
            this.lblRequestDataInboundValidation.TabIndex = 8;
            this.lblRequestDataInboundValidation.Text = "The field should be formatted as JSON.";
            this.lblRequestDataInboundValidation.Visible = false;
            // 
            // requestDataInboundExpressionButton
            // 
            this.requestDataInboundExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.requestDataInboundExpressionButton.Location = new System.Drawing.Point(417, 296);
            this.requestDataInboundExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.requestDataInboundExpressionButton.Name = "requestDataInboundExpressionButton";
            this.requestDataInboundExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.requestDataInboundExpressionButton.TabIndex = 7;
            this.requestDataInboundExpressionButton.Text = "...";
            this.requestDataInboundExpressionButton.UseVisualStyleBackColor = true;
            this.requestDataInboundExpressionButton.Click += new System.EventHandler(this.RequestDataInboundExpressionButton_Click);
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
            // requestDataMissedExpressionButton
            // 
            this.requestDataMissedExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.requestDataMissedExpressionButton.Location = new System.Drawing.Point(417, 388);
            this.requestDataMissedExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.requestDataMissedExpressionButton.Name = "requestDataMissedExpressionButton";
            this.requestDataMissedExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.requestDataMissedExpressionButton.TabIndex = 15;
            this.requestDataMissedExpressionButton.Text = "...";
            this.requestDataMissedExpressionButton.UseVisualStyleBackColor = true;
            this.requestDataMissedExpressionButton.Click += new System.EventHandler(this.RequestDataMissedExpressionButton_Click);
            // 
            // lblRequestDataMissedValidation
            // 
            this.lblRequestDataMissedValidation.AutoSize = true;
            this.lblRequestDataMissedValidation.ForeColor = System.Drawing.Color.Red;
            this.lblRequestDataMissedValidation.Location = new System.Drawing.Point(58, 424);
            this.lblRequestDataMissedValidation.Name = "lblRequestDataMissedValidation";
            this.lblRequestDataMissedValidation.Size = new System.Drawing.Size(267, 20);
            this.lblRequestDataMissedValidation.TabIndex = 16;
            this.lblRequestDataMissedValidation.Text = "The field should be formatted as JSON.";
            this.lblRequestDataMissedValidation.Visible = false;
            // 
            // requestDataNotansweredExpressionButton
            // 
            this.requestDataNotansweredExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.requestDataNotansweredExpressionButton.Location = new System.Drawing.Point(856, 388);
            this.requestDataNotansweredExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.requestDataNotansweredExpressionButton.Name = "requestDataNotansweredExpressionButton";
            this.requestDataNotansweredExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.requestDataNotansweredExpressionButton.TabIndex = 19;
            this.requestDataNotansweredExpressionButton.Text = "...";
            this.requestDataNotansweredExpressionButton.UseVisualStyleBackColor = true;
            this.requestDataNotansweredExpressionButton.Click += new System.EventHandler(this.RequestDataNotansweredExpressionButton_Click);
            // 
            // lblRequestDataNotansweredValidation
            // 
            this.lblRequestDataNotansweredValidation.AutoSize = true;
            this.lblRequestDataNotansweredValidation.ForeColor = System.Drawing.Color.Red;
            this.lblRequestDataNotansweredValidation.Location = new System.Drawing.Point(497, 424);
            this.lblRequestDataNotansweredValidation.Name = "lblRequestDataNotansweredValidation";
            this.lblRequestDataNotansweredValidation.Size = new System.Drawing.Size(267, 20);
            this.lblRequestDataNotansweredValidation.TabIndex = 20;
            this.lblRequestDataNotansweredValidation.Text = "The field should be formatted as JSON.";
            this.lblRequestDataNotansweredValidation.Visible = false;
            // 
            // requestDataOutboundExpressionButton
            // 
            this.requestDataOutboundExpressionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.requestDataOutboundExpressionButton.Location = new System.Drawing.Point(856, 296);
            this.requestDataOutboundExpressionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.requestDataOutboundExpressionButton.Name = "requestDataOutboundExpressionButton";
            this.requestDataOutboundExpressionButton.Size = new System.Drawing.Size(29, 30);
            this.requestDataOutboundExpressionButton.TabIndex = 11;
            this.requestDataOutboundExpressionButton.Text = "...";
            this.requestDataOutboundExpressionButton.UseVisualStyleBackColor = true;
            this.requestDataOutboundExpressionButton.Click += new System.EventHandler(this.RequestDataOutboundExpressionButton_Click);
            // 
            // lblRequestDataOutboundValidation
            // 
            this.lblRequestDataOutboundValidation.AutoSize = true;
            this.lblRequestDataOutboundValidation.ForeColor = System.Drawing.Color.Red;
            this.lblRequestDataOutboundValidation.Location = new System.Drawing.Point(497, 332);
            this.lblRequestDataOutboundValidation.Name = "lblRequestDataOutboundValidation";
            this.lblRequestDataOutboundValidation.Size = new System.Drawing.Size(267, 20);
            this.lblRequestDataOutboundValidation.TabIndex = 12;
            this.lblRequestDataOutboundValidation.Text = "The field should be formatted as JSON.";
            this.lblRequestDataOutboundValidation.Visible = false;
            // 
            // Page05CallJournalingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.requestDataNotansweredExpressionButton);
            this.Controls.Add(this.lblRequestDataNotansweredValidation);
            this.Controls.Add(this.txtRequestDataNotanswered);
            this.Controls.Add(this.lblRequestDataNotanswered);
            this.Controls.Add(this.requestDataOutboundExpressionButton);
            this.Controls.Add(this.lblRequestDataOutboundValidation);
            this.Controls.Add(this.txtRequestDataOutbound);
            this.Controls.Add(this.lblRequestDataOutbound);
            this.Controls.Add(this.requestDataMissedExpressionButton);
            this.Controls.Add(this.lblRequestDataMissedValidation);
            this.Controls.Add(this.txtRequestDataMissed);
            this.Controls.Add(this.lblRequestDataMissed);
            this.Controls.Add(this.requestDataInboundExpressionButton);
            this.Controls.Add(this.apiUrlExpressionButton);
            this.Controls.Add(this.chkEnableCallJournaling);
            this.Controls.Add(this.lblRequestDataInboundValidation);
            this.Controls.Add(this.txtRequestDataInbound);
            this.Controls.Add(this.lblRequestDataInbound);
            this.Controls.Add(this.lblApiUrlValidation);
            this.Controls.Add(this.blockedZonePanel);
            this.Controls.Add(this.txtApiUrl);
            this.Controls.Add(this.lblApiUrl);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Page05CallJournalingControl";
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
        private System.Windows.Forms.Label lblRequestDataInboundValidation;
        private System.Windows.Forms.TextBox txtRequestDataInbound;
        private System.Windows.Forms.Label lblRequestDataInbound;
        private System.Windows.Forms.CheckBox chkEnableCallJournaling;
        private System.Windows.Forms.Button requestDataInboundExpressionButton;
        private System.Windows.Forms.Button apiUrlExpressionButton;
        private System.Windows.Forms.Button requestDataMissedExpressionButton;
        private System.Windows.Forms.Label lblRequestDataMissedValidation;
        private System.Windows.Forms.TextBox txtRequestDataMissed;
        private System.Windows.Forms.Label lblRequestDataMissed;
        private System.Windows.Forms.Button requestDataNotansweredExpressionButton;
        private System.Windows.Forms.Label lblRequestDataNotansweredValidation;
        private System.Windows.Forms.TextBox txtRequestDataNotanswered;
        private System.Windows.Forms.Label lblRequestDataNotanswered;
        private System.Windows.Forms.Button requestDataOutboundExpressionButton;
        private System.Windows.Forms.Label lblRequestDataOutboundValidation;
        private System.Windows.Forms.TextBox txtRequestDataOutbound;
        private System.Windows.Forms.Label lblRequestDataOutbound;
    }
}
