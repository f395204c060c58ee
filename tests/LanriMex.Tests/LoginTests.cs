using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
    public class LoginTests
    {
        private static void ServerSettings(Server server)
        {
            AppSetter.ServerIp = "127.0.0.1";
            AppSetter.TcpPort = server.Port;
            AppSetter.IsOffLineLogin = false;
        }

        [Fact]
        public void SettingsFromTheLoginWindowTakeEffectAndLastToTheNextStart()
        {
            using (Client client = new Client())
            {
                // The timer hands the settings dialog to this handler. It checks the default port,
                // changes the settings and presses button1 to save them.
                client.OnForm = f =>
                {
                    UserLoginConfigForm config = f as UserLoginConfigForm;
                    Assert.Equal("8080", config.txtTcpPort.Text);
                    config.txtServerDomain.Text = "school.example";
                    config.txtTcpPort.Text = "9090";
                    config.ckbOffLineLogin.Checked = false;
                    config.ckbAutoRun.Checked = true;
                    Client.Click(config, "button1");
                };
                Form1 form = new Form1();
                form.Show();
                Client.Click(form, "btnConfig");
                Assert.Equal("school.example", AppSetter.ServerIp);
                Assert.Equal(9090, AppSetter.TcpPort);
                Assert.False(AppSetter.IsOffLineLogin);
                // Turning on autorun writes the running program's path as the Run entry.
                Assert.Equal(Application.ExecutablePath, Client.RunKey());

                // Clearing AppSetter and building a new Form1 shows that the settings were saved
                // and are loaded again at start.
                AppSetter.ServerIp = string.Empty;
                AppSetter.IsOffLineLogin = true;
                new Form1();
                Assert.Equal("school.example", AppSetter.ServerIp);
                Assert.Equal(9090, AppSetter.TcpPort);
                Assert.False(AppSetter.IsOffLineLogin);
            }
        }

        [Fact]
        public void SettingsAfterAFailedLoginKeepThePasswordForTheNextStart()
        {
            using (Client client = new Client())
            {
                AppSetter.ServerIp = "127.0.0.1";
                // No Server uses port 18099, so the login cannot reach a server.
                AppSetter.TcpPort = 18099;
                AppSetter.IsOffLineLogin = false;
                // Any modal dialog, here the settings dialog, is closed by pressing its button1.
                client.OnForm = f => Client.Click(f, "button1");
                Form1 form = client.Login("teacher", "123456");
                Client.Click(form, "btnConfig");
                // The next start shows the account and password that were typed before the failed
                // login.
                Form1 next = new Form1();
                Assert.Equal("teacher", next.txtUserName.Text);
                Assert.Equal("123456", next.txtPassWord.Text);
            }
        }

        [Fact]
        public void LoginThroughTheServerFillsAppSetterAndOpensTheMainWindow()
        {
            using (Client client = new Client())
            using (Server server = new Server())
            {
                ServerSettings(server);
                Form1 form = client.Login("teacher", "123456");
                Assert.Equal(DataState.Logged, AppSetter.State);
                Assert.Equal("1001", AppSetter.UserPid);
                Assert.Equal("王老师", AppSetter.UserNickName);
                Assert.Equal("http://127.0.0.1/school/", AppSetter.SchoolUrl);
                Assert.Equal("http://127.0.0.1/office/", AppSetter.OfficeUrl);
                Assert.Equal("3", AppSetter.ClassId);
                Assert.True(AppSetter.mainform.Visible);
                Assert.False(form.Visible);
                // The folder named after the user id appears later, so the test waits for it.
                Assert.True(Client.Wait(() => Directory.Exists(Path.Combine(AppSetter.DefaultRunPath, "1001"))));
                // scinfo.txt holds the account, the password encrypted with the key shown, the
                // server, the port and three flags, separated by semicolons.
                Assert.Equal("teacher;" + Tools.EncryptEx("123456", "11011011") + ";127.0.0.1;" + server.Port + ";0;0;0", client.ScInfo);
                Assert.Empty(client.Messages);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndTheConnectionClosed()
        {
            using (Client client = new Client())
            using (Server server = new Server())
            {
                ServerSettings(server);
                client.Login("teacher", "000000");
                // A refused login leaves State at -1, opens no main window, stops the connection
                // and saves nothing.
                Assert.Equal(-1, AppSetter.State);
                Assert.Null(AppSetter.mainform);
                Assert.False(AppSetter.tcpprocess.RunningTag);
                // The message box may appear after the click returns, so the test waits for it.
                Assert.True(Client.Wait(() => client.Messages.Count > 0));
                Assert.Equal("帐号或密码错误！", client.Messages[0]);
                Assert.False(File.Exists(Path.Combine(AppSetter.DefaultRunPath, "scinfo.txt")));
            }
        }

        [Fact]
        public void ConnectErrorIsShownNotThrown()
        {
            using (Client client = new Client())
            {
                AppSetter.ServerIp = "127.0.0.1";
                AppSetter.TcpPort = 18099;
                AppSetter.IsOffLineLogin = false;
                client.Login("teacher", "123456");
                Assert.True(Client.Wait(() => client.Messages.Count > 0));
                // The connection error is shown in a message box, followed by the error code the
                // connection reports.
                Assert.StartsWith("无法连接服务器：error:TcpProcess:001", client.Messages[0]);
                Assert.Null(AppSetter.mainform);
            }
        }

        [Fact]
        public void StandaloneLoginOpensTheMainWindowWithoutAServer()
        {
            using (Client client = new Client())
            {
                client.Login("teacher", "123456");
                Assert.True(AppSetter.mainform.Visible);
                Assert.Null(AppSetter.tcpprocess);
                // Standalone login keeps the password encrypted with the main window's key, not
                // the fixed key used for scinfo.txt.
                Assert.Equal("123456", Tools.DecryptEx(AppSetter.UserPassWord, AppSetter.mainform.key));
            }
        }

        [Fact]
        public void ClosingTheMainWindowClosesTheConnection()
        {
            using (Client client = new Client())
            using (Server server = new Server())
            {
                ServerSettings(server);
                client.Login("teacher", "123456");
                // Closing the main window stops the connection at once; the server logs the
                // disconnect shortly after.
                AppSetter.mainform.Close();
                Assert.False(AppSetter.tcpprocess.RunningTag);
                Assert.True(Client.Wait(() => server.Has("连接断开")));
            }
        }

        [Fact]
        public void ServerDroppingTheConnectionClosesIt()
        {
            using (Client client = new Client())
            using (Server server = new Server())
            {
                ServerSettings(server);
                client.Login("teacher", "123456");
                // Killing the server process drops the connection from the other end. The client
                // notices in the background and changes isServerThreadNormal from 1, as Client set
                // it, to 2.
                server.Dispose();
                Assert.True(Client.Wait(() => !AppSetter.tcpprocess.RunningTag));
                Assert.Equal(2, AppSetter.isServerThreadNormal);
            }
        }
    }
}
