/*
 * Login settings dialog: the constructor ticks the autorun box when the current user's Run
 * registry key holds a "LanriMex" value, and Load fills port, server address and offline flag from
 * AppSetter. Edited values are not read back here; the controls are public, so the caller can read
 * them after OK.
 */
using System;
using System.Windows.Forms;

namespace LanriMex
{
    /// <summary>
    /// 参数配置
    /// </summary>
    public partial class UserLoginConfigForm : DevComponents.DotNetBar.Office2007Form
    {
        public UserLoginConfigForm()
        {
            InitializeComponent();
            try
            {
                // CreateSubKey opens the Run key, creating it if absent; any registry error is
                // swallowed, leaving the box unchecked.
                Microsoft.Win32.RegistryKey localkey = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey myreg = localkey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (myreg.GetValue("LanriMex") != null)
                {
                    ckbAutoRun.Checked = true;
                 }
                myreg.Close();
            }
            catch { }
           
            
        }

        private void txtTcpPort_TextChanged(object sender, EventArgs e)
        {
           
        }


        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void UserLoginConfigForm_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so these AppSetter values replace the designer's
            // default port text.
            txtTcpPort.Text = AppSetter.TcpPort.ToString();
            txtServerDomain.Text = AppSetter.ServerIp;
            ckbOffLineLogin.Checked = AppSetter.IsOffLineLogin;

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }




    }
}
