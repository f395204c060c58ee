/*
 * Checks the network settings dialog NetConfigForm, which each test opens through Open after
 * setting a new MainForm as AppSetter.mainform. btnSave writes scinfo.txt, updates AppSetter, adds
 * or removes the Run entry for autorun and then disposes the form. With an empty account and
 * offline login off, it shows a message and stays open instead. Once State is past Logged, saving
 * changes only the file. Reopening the dialog reads the saved password and autorun setting back.
 */
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
    public class NetConfigTests
    {
        private static NetConfigForm Open()
        {
            AppSetter.mainform = new MainForm();
            NetConfigForm form = new NetConfigForm();
            form.Show();
            return form;
        }

        [Fact]
        public void SaveWritesTheFileAppSetterAndTheRunEntry()
        {
            using (Client client = new Client())
            {
                NetConfigForm form = Open();
                // A new run folder has no saved password.
                Assert.Equal("", form.txtConPwd.Text);
                form.txtConName.Text = "teacher";
                form.txtConPwd.Text = "123456";
                form.txtServerAddress.Text = "127.0.0.1";
                form.txtPort.Text = "9000";
                form.ckbAutoLogin.Checked = true;
                ((CheckBox)form.Controls["ckbOffLineLogin"]).Checked = false;
                ((CheckBox)form.Controls["ckbAutoRun"]).Checked = true;
                Client.Click(form, "btnSave");
                string pwd = Tools.EncryptEx("123456", "11011011");
                // The first flag follows auto login. The last becomes 1 when offline login is
                // checked, as the second test shows.
                Assert.Equal("teacher;" + pwd + ";127.0.0.1;9000;1;0;0", client.ScInfo);
                Assert.Equal("teacher", AppSetter.UserLoginName);
                Assert.Equal(pwd, AppSetter.UserPassWord);
                Assert.Equal(9000, AppSetter.TcpPort);
                Assert.True(AppSetter.IsAutoLogin);
                Assert.False(AppSetter.IsOffLineLogin);
                Assert.NotNull(Client.RunKey());
                Assert.True(form.IsDisposed);

                form = Open();
                // The saved password comes back decrypted, and autorun is read back as checked.
                Assert.Equal("123456", form.txtConPwd.Text);
                Assert.True(((CheckBox)form.Controls["ckbAutoRun"]).Checked);
                ((CheckBox)form.Controls["ckbAutoRun"]).Checked = false;
                Client.Click(form, "btnSave");
                // Unchecking autorun and saving removes the Run entry.
                Assert.Null(Client.RunKey());
            }
        }

        [Fact]
        public void EmptyAccountIsRefusedUnlessStandalone()
        {
            using (Client client = new Client())
            {
                AppSetter.IsOffLineLogin = false;
                NetConfigForm form = Open();
                form.txtConPwd.Text = "123456";
                Client.Click(form, "btnSave");
                // The message box may appear after the click returns.
                Assert.True(Client.Wait(() => client.Messages.Count > 0));
                Assert.Equal("帐号不能为空!", client.Messages[0]);
                Assert.False(form.IsDisposed);
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(AppSetter.DefaultRunPath, "scinfo.txt")));

                ((CheckBox)form.Controls["ckbOffLineLogin"]).Checked = true;
                Client.Click(form, "btnSave");
                // With offline login checked, an empty account is accepted. The empty server is
                // saved as is, along with the 8080 port set by Client.
                Assert.Equal(";" + Tools.EncryptEx("123456", "11011011") + ";;8080;0;0;1", client.ScInfo);
            }
        }

        [Fact]
        public void AfterLoginOnlyTheFileChanges()
        {
            using (Client client = new Client())
            {
                // With State past Logged, saving writes the file but leaves AppSetter's login name
                // as Client reset it.
                AppSetter.State = DataState.Logged + 1;
                NetConfigForm form = Open();
                form.txtConName.Text = "parent";
                Client.Click(form, "btnSave");
                Assert.StartsWith("parent;", client.ScInfo);
                Assert.Equal("", AppSetter.UserLoginName);
            }
        }
    }
}
