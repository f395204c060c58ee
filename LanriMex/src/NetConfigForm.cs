/*
 * Loads saved login, server and option values into the form's controls, and writes the user's
 * edits back when the save button is clicked. Opening the form reads shared settings from
 * AppSetter and checks the current user's Run registry key to tick the start-at-logon box. Saving
 * checks the input unless offline mode is ticked, writes every value as one line to a text file,
 * updates AppSetter, and then adds or removes the Run registry entry.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Com.Lanletia;
using DevComponents.DotNetBar;
using Microsoft.Win32;

namespace LanriMex
{
    public partial class NetConfigForm : Office2007Form
    {
        public NetConfigForm()
        {
            InitializeComponent();
            this.txtConName.Text = AppSetter.UserLoginName;
            this.txtServerAddress.Text = AppSetter.ServerIp;
            this.txtPort.Text = AppSetter.TcpPort.ToString();
            // The stored password is kept encrypted and is decrypted with the main form's key;
            // btnSave_Click encrypts with the same key, so the two must stay in step for the
            // password to round-trip.
            this.txtConPwd.Text = Tools.DecryptEx(AppSetter.UserPassWord,AppSetter.mainform.key);

            if (AppSetter.IsAutoLogin == true)
            {
                ckbAutoLogin.Checked = true;
            }

            if (AppSetter.CanSound == true)
            {
                openSound.Checked = true;
            }

            ckbOffLineLogin.Checked = AppSetter.IsOffLineLogin;

            RegistryKey regKey = Registry.CurrentUser;
            // CreateSubKey opens the per-user Run key, creating it if it is absent, so rk is not
            // null here.
            RegistryKey rk = regKey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            // The value name "LanriMex" must match the name written and deleted in btnSave_Click,
            // or this box will show the wrong state.
            if (rk.GetValue("LanriMex") != null) {
                ckbAutoRun.Checked = true;
            }       
            rk.Close();
           
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string userName = txtConName.Text.Trim();
            string pwd = txtConPwd.Text.Trim();
            string serverAddress = txtServerAddress.Text.Trim();
            int port = CTool.toInt(txtPort.Text.Trim());

            
            // The checks run only when offline mode is unticked; offline, empty fields are saved
            // as they are, so an empty name gives a line that starts with ";".
            if (!ckbOffLineLogin.Checked)
            {
                if (string.IsNullOrEmpty(userName))
                {
                     MessageBox.Show("帐号不能为空!");
                     return;
                }

                if (string.IsNullOrEmpty(pwd))
                {
                    MessageBox.Show("密码不能为空!");
                    return;
                }
                


                if (string.IsNullOrEmpty(serverAddress))
                {
                    MessageBox.Show("服务器地址不能为空，可填写学校服务器域名或IP地址!");
                    return;
                }

                if (port <= 0)
                {
                    MessageBox.Show("TCP端口为一个大于0数字!");
                    return;
                }
            }
            try
            {
                string pwdEncrypt = Tools.EncryptEx(pwd,AppSetter.mainform.key);
                if (openSound.Checked == true)
                {
                    AppSetter.CanSound = true;
                }
                else
                {
                    AppSetter.CanSound = false;
                }

                if (ckbAutoLogin.Checked == true)
                {
                    AppSetter.IsAutoLogin = true;
                }
                else
                {
                    AppSetter.IsAutoLogin = false;
                }

                AppSetter.IsOffLineLogin = ckbOffLineLogin.Checked;

                string filepath = AppSetter.DefaultRunPath + "\\" + "scinfo.txt";
                

                FileInfo file = new FileInfo(filepath);
                StreamWriter sw = file.CreateText();
                sw.WriteLine(userName + ";" + pwdEncrypt + ";" + serverAddress + ";" + port 
                    +";"+ (AppSetter.IsAutoLogin ? "1":"0")
                    +";"+ (AppSetter.CanSound ? "1":"0")
                    +";"+ (AppSetter.IsOffLineLogin ? "1":"0"));
                sw.Close();

                // The in-memory connection values change only when State is at or below Logged in
                // DataState's order; otherwise the file holds the new values while the current
                // ones stay in use.
                if (AppSetter.State <= DataState.Logged)
                {
                    AppSetter.UserLoginName = userName;
                    AppSetter.UserPassWord = pwdEncrypt;
                    AppSetter.ServerIp = serverAddress;
                    AppSetter.TcpPort = port;
                }

                try
                {
                    RegistryKey regKey = Registry.CurrentUser;
                    RegistryKey rk = regKey.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    if (ckbAutoRun.Checked == true)
                    {
                        // An entry that already exists is left alone, so its stored path is not
                        // refreshed.
                        if (rk.GetValue("LanriMex") == null)
                        {
                            string path = string.Empty;
                            RegistryKey localMachine = Registry.LocalMachine;
                            RegistryKey ltkKey = localMachine.CreateSubKey("SOFTWARE\\LanriMex");
                            // If the machine-wide Path value is missing, the Run entry is written
                            // with an empty string.
                            if (ltkKey.GetValue("Path") != null)
                            {
                                path = ltkKey.GetValue("Path") as String;
                                ltkKey.Close();
                                localMachine.Close();
                            }
                            rk.SetValue("LanriMex", path);
                        }
                    }
                    else
                    {
                        // DeleteValue with true throws when the value is absent, which this check
                        // prevents.
                        if (rk.GetValue("LanriMex") != null)
                            rk.DeleteValue("LanriMex", true);
                    }
                    rk.Close();
                    regKey.Close();
                }
                catch (Exception ex)
                {
                    // Registry errors are caught here, so the settings file stays written and the
                    // form still closes.
                    MessageBox.Show("设置开机启动失败，请检查是否有管理员权限。" + ex.Message);
                }


            }
            catch (Exception)
            {
                MessageBox.Show("配置失败，请稍后再试..");
            }
            // Reached after success or a caught failure; the validation returns above keep the
            // form open so the input can be corrected.
            this.Close();
        }
    }
}
