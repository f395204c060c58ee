// 替身：学校服务器不在此处。这个小服务端按 README 所写的数据包格式（与客户端的 Tools 相同）应答登录（1000），
// 帐号取自它自己的小名单；接收 1001；并以 HTTP 提供 tools/ltkyjtupdate.exe（升级程序的替身）。
// 用法：SchoolServer.exe [TCP端口，默认 8080] [HTTP端口，默认 80] [服务端版本，默认 1.0.1]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SchoolServer
{
    class Program
    {
        const int HEADLENGTH = 300;
        //帐号、密码、pid、昵称、班级ID
        static string[][] accounts = {
            new string[] { "teacher", "123456", "1001", "王老师", "3" },
            new string[] { "parent", "654321", "1002", "李家长", "5" } };
        static Version version = new Version("1.0.1");

        static void Main(string[] args)
        {
            int tcpPort = args.Length > 0 ? int.Parse(args[0]) : 8080;
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : 80;
            if (args.Length > 2)
            {
                version = new Version(args[2]);
            }
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://+:" + httpPort + "/tools/");
            http.Start();
            new Thread(() => { while (true) ServeFile(http.GetContext()); }) { IsBackground = true }.Start();
            TcpListener listener = new TcpListener(IPAddress.Any, tcpPort);
            listener.Start();
            Console.WriteLine("学校服务器替身：TCP " + tcpPort + "，HTTP " + httpPort + "，版本 " + version);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        //一个客户端连接：读包头和正文，应答登录
        static void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[HEADLENGTH];
            while (Read(stream, head))
            {
                int command = BitConverter.ToInt32(head, 0);
                string[] ext = Encoding.UTF8.GetString(head, 8, HEADLENGTH - 8).TrimEnd('\0').Split(new string[] { "[$]" }, StringSplitOptions.None);
                if (!Read(stream, new byte[BitConverter.ToInt32(head, 4)]))
                {
                    break;
                }
                Console.WriteLine("收到 " + command + (command == 1000 ? " " + ext[0] : ""));
                if (command == 1000)
                {
                    Send(stream, 1000, Login(ext, ((IPEndPoint)client.Client.LocalEndPoint).Address.ToString()));
                }
            }
            client.Close();
            Console.WriteLine("连接断开");
        }

        //登录应答：pid、昵称、结果（0 为拒绝）、学校网址、办公网址、是否升级、班级ID
        static string Login(string[] ext, string host)
        {
            foreach (string[] account in accounts)
            {
                if (ext.Length >= 3 && account[0] == ext[0] && account[1] == ext[1])
                {
                    string update = new Version(ext[2]) < version ? "1" : "0";
                    return string.Join("[$]", account[2], account[3], "1", "http://" + host + "/school/", "http://" + host + "/office/", update, account[4]);
                }
            }
            return string.Join("[$]", "", "", "0", "", "", "0", "");
        }

        static void Send(NetworkStream stream, int command, string extinfo)
        {
            byte[] head = new byte[HEADLENGTH];
            BitConverter.GetBytes(command).CopyTo(head, 0);
            Encoding.UTF8.GetBytes(extinfo).CopyTo(head, 8);
            stream.Write(head, 0, head.Length);
        }

        static bool Read(NetworkStream stream, byte[] buffer)
        {
            int read = 0;
            int n;
            while (read < buffer.Length && (n = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += n;
            }
            return read == buffer.Length;
        }

        //HTTP：/tools/ltkyjtupdate.exe
        static void ServeFile(HttpListenerContext ctx)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ltkyjtupdate.exe");
            if (ctx.Request.Url.AbsolutePath == "/tools/ltkyjtupdate.exe")
            {
                byte[] data = File.ReadAllBytes(file);
                ctx.Response.OutputStream.Write(data, 0, data.Length);
            }
            else
            {
                ctx.Response.StatusCode = 404;
            }
            ctx.Response.Close();
            Console.WriteLine("HTTP " + ctx.Request.Url.AbsolutePath + " " + ctx.Response.StatusCode);
        }
    }
}
