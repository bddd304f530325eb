using System.ComponentModel;

namespace CrmIntegrationTool.Wizard
{
    partial class Page02AuthenticationControl
    {
        private IContainer components = null;

        private System.Windows.Forms.Label lblMethod;
        private System.Windows.Forms.ComboBox comboAuthentication;
        private System.Windows.Forms.Panel panelOAuth2;
        private System.Windows.Forms.Label lblAdditionalQueryString;
        private System.Windows.Forms.Label lblScope;
        private System.Windows.Forms.Label lblTokenEndpoint;
        private System.Windows.Forms.TextBox txtAdditionalQueryString;
        private System.Windows.Forms.TextBox txtScope;
        private System.Windows.Forms.TextBox txtTokenEndpoint;
        private System.Windows.Forms.TextBox txtAuthEndpoint;
        private System.Windows.Forms.Label lblAuthEndpoint;
        private System.Windows.Forms.Panel panelBasic;
        private System.Windows.Forms.RadioButton rbApiKey;
        private System.Windows.Forms.RadioButton rbUserPassword;
        private System.Windows.Forms.Panel blockedZonePanel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblAuthEndpointValidation;
        private System.Windows.Forms.Label lblTokenEndpointValidation;
        private System.Windows.Forms.Label lblNameValidation;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;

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
            this.lblMethod = new System.Windows.Forms.Label();
            this.comboAuthentication = new System.Windows.Forms.ComboBox();
            this.panelOAuth2 = new System.Windows.Forms.Panel();
            this.lblTokenEndpointValidation = new System.Windows.Forms.Label();
            this.lblAuthEndpointValidation = new System.Windows.Forms.Label();
            this.lblAdditionalQueryString = new System.Windows.Forms.Label();
            this.lblScope = new System.Windows.Forms.Label();
            this.lblTokenEndpoint = new System.Windows.Forms.Label();
            this.txtAdditionalQueryString = new System.Windows.Forms.TextBox();
            this.txtScope = new System.Windows.Forms.TextBox();
            this.txtTokenEndpoint = new System.Windows.Forms.TextBox();
            this.txtAuthEndpoint = new System.Windows.Forms.TextBox();
            this.lblAuthEndpoint = new System.Windows.Forms.Label();
            this.panelBasic = new System.Windows.Forms.Panel();
            this.rbApiKey = new System.Windows.Forms.RadioButton();
            this.rbUserPassword = new System.Windows.Forms.RadioButton();
            this.blockedZonePanel = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblNameValidation = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.panelOAuth2.SuspendLayout();
            this.panelBasic.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMethod
            // 
            this.lblMethod.AutoSize = true;
            this.lblMethod.Location = new System.Drawing.Point(58, 231);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(165, 20);
            this.lblMethod.TabIndex = 3;
            this.lblMethod.Text = "Authentication Method:";
            this.toolTip.SetToolTip(this.lblMethod, "Authentication method used by CRM");
            // 
            // comboAuthentication
            // 
            this.comboAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAuthentication.FormattingEnabled = true;
            this.comboAuthentication.Items.AddRange(new object[] {
            "None",
            "Basic",
            "OAuth2"});
            this.comboAuthentication.Location = new System.Drawing.Point(61, 256);
            this.comboAuthentication.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboAuthentication.Name = "comboAuthentication";
            this.comboAuthentication.Size = new System.Drawing.Size(401, 28);
            this.comboAuthentication.TabIndex = 4;
            this.toolTip.SetToolTip(this.comboAuthentication, "Authentication method used by CRM");
            this.comboAuthentication.SelectedIndexChanged += ComboAuthentication_SelectedIndexChanged;
            // 
            // panelOAuth2
            // 
            this.panelOAuth2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOAuth2.Controls.Add(this.lblTokenEndpointValidation);
            this.panelOAuth2.Controls.Add(this.lblAuthEndpointValidation);
            this.panelOAuth2.Controls.Add(this.lblAdditionalQueryString);
            this.panelOAuth2.Controls.Add(this.lblScope);
            this.panelOAuth2.Controls.Add(this.lblTokenEndpoint);
            this.panelOAuth2.Controls.Add(this.txtAdditionalQueryString);
            this.panelOAuth2.Controls.Add(this.txtScope);
            this.panelOAuth2.Controls.Add(this.txtTokenEndpoint);
            this.panelOAuth2.Controls.Add(this.txtAuthEndpoint);
            this.panelOAuth2.Controls.Add(this.lblAuthEndpoint);
            this.panelOAuth2.Location = new System.Drawing.Point(58, 313);
            this.panelOAuth2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelOAuth2.Name = "panelOAuth2";
            this.panelOAuth2.Size = new System.Drawing.Size(827, 366);
            this.panelOAuth2.TabIndex = 5;
            // 
            // lblTokenEndpointValidation
            // 
            this.lblTokenEndpointValidation.AutoSize = true;
            this.lblTokenEndpointValidation.ForeColor = System.Drawing.Color.Red;
            this.lblTokenEndpointValidation.Location = new System.Drawing.Point(0, 148);
            this.lblTokenEndpointValidation.Name = "lblTokenEndpointValidation";
            this.lblTokenEndpointValidation.Size = new System.Drawing.Size(398, 20);
            this.lblTokenEndpointValidation.TabIndex = 5;
            this.lblTokenEndpointValidation.Text = "The field should be formatted as URL with HTTPS protocol.";
            this.lblTokenEndpointValidation.Visible = false;
            // 
            // lblAuthEndpointValidation
            // 
            this.lblAuthEndpointValidation.AutoSize = true;
            this.lblAuthEndpointValidation.ForeColor = System.Drawing.Color.Red;
            this.lblAuthEndpointValidation.Location = new System.Drawing.Point(0, 56);
            this.lblAuthEndpointValidation.Name = "lblAuthEndpointValidation";
            this.lblAuthEndpointValidation.Size = new System.Drawing.Size(398, 20);
            this.lblAuthEndpointValidation.TabIndex = 2;
            this.lblAuthEndpointValidation.Text = "The field should be formatted as URL with HTTPS protocol.";
            this.lblAuthEndpointValidation.Visible = false;
            // 
            // lblAdditionalQueryString
            // 
            this.lblAdditionalQueryString.AutoSize = true;
            this.lblAdditionalQueryString.Location = new System.Drawing.Point(0, 274);
            this.lblAdditionalQueryString.Name = "lblAdditionalQueryString";
            this.lblAdditionalQueryString.Size = new System.Drawing.Size(240, 20);
            this.lblAdditionalQueryString.TabIndex = 8;
            this.lblAdditionalQueryString.Text = "Additional Query String (Optional):";
            this.toolTip.SetToolTip(this.lblAdditionalQueryString, "Query string parameters required for the authentication.");
            // 
            // lblScope
            // 
            this.lblScope.AutoSize = true;
            this.lblScope.Location = new System.Drawing.Point(0, 182);
            this.lblScope.Name = "lblScope";
            this.lblScope.Size = new System.Drawing.Size(125, 20);
            this.lblScope.TabIndex = 6;
            this.lblScope.Text = "Scope (Optional):";
            this.toolTip.SetToolTip(this.lblScope, "Requested scope to be granted by the authorization server. Please refer to CRM OAuth2 documentation.");
            // 
            // lblTokenEndpoint
            // 
            this.lblTokenEndpoint.AutoSize = true;
            this.lblTokenEndpoint.Location = new System.Drawing.Point(0, 91);
            this.lblTokenEndpoint.Name = "lblTokenEndpoint";
            this.lblTokenEndpoint.Size = new System.Drawing.Size(115, 20);
            this.lblTokenEndpoint.TabIndex = 3;
            this.lblTokenEndpoint.Text = "Token Endpoint:";
            this.toolTip.SetToolTip(this.lblTokenEndpoint, "OAuth2 authentication server token endpoint. Most of the URL’s end with “/oauth2/token”. Please refer to CRM OAuth2 documentation.");
            // 
            // txtAdditionalQueryString
            // 
            this.txtAdditionalQueryString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalQueryString.Location = new System.Drawing.Point(3, 299);
            this.txtAdditionalQueryString.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAdditionalQueryString.Name = "txtAdditionalQueryString";
            this.txtAdditionalQueryString.Size = new System.Drawing.Size(809, 27);
            this.txtAdditionalQueryString.TabIndex = 9;
            this.toolTip.SetToolTip(this.txtAdditionalQueryString, "Query string parameters required for the authentication.");
            this.txtAdditionalQueryString.Enter += new System.EventHandler(this.TxtBox_Enter);
            // 
            // txtScope
            // 
            this.txtScope.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScope.Location = new System.Drawing.Point(3, 208);
            this.txtScope.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtScope.Name = "txtScope";
            this.txtScope.Size = new System.Drawing.Size(809, 27);
            this.txtScope.TabIndex = 7;
            this.toolTip.SetToolTip(this.txtScope, "Requested scope to be granted by the authorization server. Please refer to CRM OAuth2 documentation.");
            this.txtScope.Enter += new System.EventHandler(this.TxtBox_Enter);
            // 
            // txtTokenEndpoint
            // 
            this.txtTokenEndpoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTokenEndpoint.ForeColor = System.Drawing.Color.Gray;
            this.txtTokenEndpoint.Location = new System.Drawing.Point(3, 116);
            this.txtTokenEndpoint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTokenEndpoint.Name = "txtTokenEndpoint";
            this.txtTokenEndpoint.Size = new System.Drawing.Size(809, 27);
            this.txtTokenEndpoint.TabIndex = 4;
            this.txtTokenEndpoint.Text = DefaultTokenEndpoint;
            this.toolTip.SetToolTip(this.txtTokenEndpoint, "OAuth2 authentication server token endpoint. Most of the URL’s end with “/oauth2/token”. Please refer to CRM OAuth2 documentation.");
            this.txtTokenEndpoint.Enter += new System.EventHandler(this.TxtEndpoint_Enter);
            this.txtTokenEndpoint.Leave += new System.EventHandler(this.TxtEndpoint_Leave);
            this.txtTokenEndpoint.Validating += new System.ComponentModel.CancelEventHandler(this.TxtTokenEndpoint_Validating);
            // 
            // txtAuthEndpoint
            // 
            this.txtAuthEndpoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAuthEndpoint.ForeColor = System.Drawing.Color.Gray;
            this.txtAuthEndpoint.Location = new System.Drawing.Point(3, 25);
            this.txtAuthEndpoint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAuthEndpoint.Name = "txtAuthEndpoint";
            this.txtAuthEndpoint.Size = new System.Drawing.Size(809, 27);
            this.txtAuthEndpoint.TabIndex = 1;
            this.txtAuthEndpoint.Text = DefaultAuthEndpoint;
            this.toolTip.SetToolTip(this.txtAuthEndpoint, "OAuth2 authentication server authorization endpoint. Most of the URL’s end with “/oauth2/auth”. Please refer to CRM OAuth2 documentation.");
            this.txtAuthEndpoint.Enter += new System.EventHandler(this.TxtEndpoint_Enter);
            this.txtAuthEndpoint.Leave += new System.EventHandler(this.TxtEndpoint_Leave);
            this.txtAuthEndpoint.Validating += new System.ComponentModel.CancelEventHandler(this.TxtAuthEndpoint_Validating);
            // 
            // lblAuthEndpoint
            // 
            this.lblAuthEndpoint.AutoSize = true;
            this.lblAuthEndpoint.Location = new System.Drawing.Point(0, 0);
            this.lblAuthEndpoint.Name = "lblAuthEndpoint";
            this.lblAuthEndpoint.Size = new System.Drawing.Size(166, 20);
            this.lblAuthEndpoint.TabIndex = 0;
            this.lblAuthEndpoint.Text = "Authorization Endpoint:";
            this.toolTip.SetToolTip(this.lblAuthEndpoint, "OAuth2 authentication server authorization endpoint. Most of the URL’s end with “/oauth2/auth”. Please refer to CRM OAuth2 documentation.");
            // 
            // panelBasic
            // 
            this.panelBasic.Controls.Add(this.rbApiKey);
            this.panelBasic.Controls.Add(this.rbUserPassword);
            this.panelBasic.Location = new System.Drawing.Point(61, 313);
            this.panelBasic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelBasic.Name = "panelBasic";
            this.panelBasic.Size = new System.Drawing.Size(501, 366);
            this.panelBasic.TabIndex = 6;
            // 
            // rbApiKey
            // 
            this.rbApiKey.AutoSize = true;
            this.rbApiKey.Location = new System.Drawing.Point(194, 5);
            this.rbApiKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbApiKey.Name = "rbApiKey";
            this.rbApiKey.Size = new System.Drawing.Size(80, 24);
            this.rbApiKey.TabIndex = 1;
            this.rbApiKey.TabStop = true;
            this.rbApiKey.Text = "API Key";
            this.rbApiKey.UseVisualStyleBackColor = true;
            // 
            // rbUserPassword
            // 
            this.rbUserPassword.AutoSize = true;
            this.rbUserPassword.Checked = true;
            this.rbUserPassword.Location = new System.Drawing.Point(0, 5);
            this.rbUserPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbUserPassword.Name = "rbUserPassword";
            this.rbUserPassword.Size = new System.Drawing.Size(190, 24);
            this.rbUserPassword.TabIndex = 0;
            this.rbUserPassword.TabStop = true;
            this.rbUserPassword.Text = "Username and Password";
            this.rbUserPassword.UseVisualStyleBackColor = true;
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
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 60000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // lblNameValidation
            // 
            this.lblNameValidation.AutoSize = true;
            this.lblNameValidation.ForeColor = System.Drawing.Color.Red;
            this.lblNameValidation.Location = new System.Drawing.Point(58, 201);
            this.lblNameValidation.Name = "lblNameValidation";
            this.lblNameValidation.Size = new System.Drawing.Size(530, 20);
            this.lblNameValidation.TabIndex = 2;
            this.lblNameValidation.Text = "Length 1 - 50. Use only alphanumeric characters, space, dash (-), underscore (_).";
            this.lblNameValidation.Visible = false;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(61, 165);
            this.txtName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(401, 27);
            this.txtName.TabIndex = 1;
            this.txtName.Enter += new System.EventHandler(this.TxtBox_Enter);
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtName_Validating);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(58, 140);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(118, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Template Name:";
            // 
            // Page02AuthenticationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblNameValidation);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.panelOAuth2);
            this.Controls.Add(this.panelBasic);
            this.Controls.Add(this.blockedZonePanel);
            this.Controls.Add(this.comboAuthentication);
            this.Controls.Add(this.lblMethod);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Page02AuthenticationControl";
            this.Size = new System.Drawing.Size(952, 751);
            this.panelOAuth2.ResumeLayout(false);
            this.panelOAuth2.PerformLayout();
            this.panelBasic.ResumeLayout(false);
            this.panelBasic.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
