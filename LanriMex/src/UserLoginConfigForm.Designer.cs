namespace LanriMex
{
    partial class UserLoginConfigForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserLoginConfigForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtTcpPort = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtServerDomain = new System.Windows.Forms.TextBox();
            this.ckbAutoRun = new System.Windows.Forms.CheckBox();
            this.ckbOffLineLogin = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(32, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 14);
            this.label1.TabIndex = 0;
            this.label1.Tag = "";
            this.label1.Text = "学校服务器端口:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtTcpPort
            // 
            this.txtTcpPort.Location = new System.Drawing.Point(147, 74);
            this.txtTcpPort.Name = "txtTcpPort";
            this.txtTcpPort.Size = new System.Drawing.Size(55, 21);
            this.txtTcpPort.TabIndex = 2;
            this.txtTcpPort.Text = "8080";
            this.txtTcpPort.TextChanged += new System.EventHandler(this.txtTcpPort_TextChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(117, 136);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "学校应用平台地址:";
            // 
            // txtServerDomain
            // 
            this.txtServerDomain.Location = new System.Drawing.Point(148, 28);
            this.txtServerDomain.Name = "txtServerDomain";
            this.txtServerDomain.Size = new System.Drawing.Size(161, 21);
            this.txtServerDomain.TabIndex = 6;
            // 
            // ckbAutoRun
            // 
            this.ckbAutoRun.AutoSize = true;
            this.ckbAutoRun.Font = new System.Drawing.Font("宋体", 10.5F);
            this.ckbAutoRun.Location = new System.Drawing.Point(155, 109);
            this.ckbAutoRun.Name = "ckbAutoRun";
            this.ckbAutoRun.Size = new System.Drawing.Size(124, 18);
            this.ckbAutoRun.TabIndex = 7;
            this.ckbAutoRun.Text = "开机启动幼教通";
            this.ckbAutoRun.UseVisualStyleBackColor = true;
            // 
            // ckbOffLineLogin
            // 
            this.ckbOffLineLogin.AutoSize = true;
            this.ckbOffLineLogin.Font = new System.Drawing.Font("宋体", 10.5F);
            this.ckbOffLineLogin.Location = new System.Drawing.Point(36, 109);
            this.ckbOffLineLogin.Name = "ckbOffLineLogin";
            this.ckbOffLineLogin.Size = new System.Drawing.Size(82, 18);
            this.ckbOffLineLogin.TabIndex = 8;
            this.ckbOffLineLogin.Text = "独立运行";
            this.ckbOffLineLogin.UseVisualStyleBackColor = true;
            // 
            // UserLoginConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 168);
            this.Controls.Add(this.ckbOffLineLogin);
            this.Controls.Add(this.ckbAutoRun);
            this.Controls.Add(this.txtServerDomain);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtTcpPort);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UserLoginConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录配置";
            this.Load += new System.EventHandler(this.UserLoginConfigForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtTcpPort;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtServerDomain;
        public System.Windows.Forms.CheckBox ckbAutoRun;
        public System.Windows.Forms.CheckBox ckbOffLineLogin;
    }
}
