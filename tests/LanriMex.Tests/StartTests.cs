/*
 * Runs the program's entry point with the Client fixture. It checks that start-up creates the run
 * folder under the fake Documents folder and a yjtrestemp folder in temp, and shows the login
 * window titled 登录.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanriMex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainMakesTheFoldersAndShowsTheLoginWindow()
        {
            using (Client client = new Client())
            {
                string shown = null;
                // Deleting the run folder shows that start-up creates it again.
                Directory.Delete(AppSetter.DefaultRunPath);
                Timer timer = new Timer();
                timer.Interval = 50;
                // The entry point keeps running until the login window closes, so a timer closes
                // the window once it is visible and records its title.
                timer.Tick += delegate
                {
                    if (AppSetter.logonform != null && AppSetter.logonform.Visible)
                    {
                        shown = AppSetter.logonform.Text;
                        AppSetter.logonform.Close();
                    }
                };
                timer.Start();
                AppSetter.logonform = null;
                typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
                timer.Dispose();
                Assert.Equal("登录", shown);
                // The run path is built from the Personal registry value that Client set.
                Assert.Equal(client.Personal + "\\LanriMex", AppSetter.DefaultRunPath);
                Assert.True(Directory.Exists(Path.Combine(client.Personal, "LanriMex")));
                Assert.True(Directory.Exists(Path.Combine(client.Temp, "yjtrestemp")));
            }
        }
    }
}
