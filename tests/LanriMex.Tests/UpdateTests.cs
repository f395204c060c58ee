/*
 * Runs the client as its own process against a local test server that reports version 1.0.2. It
 * then checks the server log and the temp folder to show that the client logged in, fetched the
 * updater over HTTP, sent a further message, kept the updater and ended.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace LanriMex.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void OlderClientDownloadsAndRunsTheUpdaterThenEnds()
        {
            using (Client client = new Client())
            using (Server server = new Server(80, "1.0.2"))
            {
                //自动登录的配置，客户端作为独立进程启动（升级后它结束自己）
                File.WriteAllText(Path.Combine(AppSetter.DefaultRunPath, "scinfo.txt"),
                    "teacher;" + Tools.EncryptEx("123456", "11011011") + ";127.0.0.1;" + server.Port + ";1;0;0");
                // The path is quoted so that a base directory containing spaces stays a single
                // argument to mono.
                ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Client.BaseDir, "LanriMex.exe") + "\"");
                psi.UseShellExecute = false;
                Process lanrimex = Process.Start(psi);
                // The client has to end by itself within 60 seconds before the server log is
                // checked.
                Assert.True(lanrimex.WaitForExit(60000));
                Assert.True(server.Has("收到 1000 teacher"));
                Assert.True(server.Has("HTTP /tools/ltkyjtupdate.exe 200"));
                Assert.True(server.Has("收到 1001"));
                Assert.True(File.Exists(Path.Combine(client.Temp, "ltkyjtupdate.exe")));
                Assert.True(Client.Wait(() => File.Exists(Path.Combine(client.Temp, "ltkyjtupdate.txt"))));
            }
        }
    }
}
