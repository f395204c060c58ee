/*
 * Connects a TCP socket to the configured server, publishes this object and its stream through
 * AppSetter, and starts a background thread that reads packets from the server in a loop. Each
 * packet header from Tools.getTcpHeader is dispatched on its command; command 1000 goes to Login.
 * Login parses the header's extra info into AppSetter, rewrites the settings file, may download
 * and run an update and end the process, then waits for the main window. Any read failure sets
 * isServerThreadNormal to 2 and calls Close, which clears RunningTag so the loop stops.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Threading;

/***********************************************
 * 功能描述：主窗体处理客户端连接与接收服务端的数据包
 * ********************************************/

namespace LanriMex
{
    public class TcpProcess
    {
        /// <summary>
        /// Header of the packet being handled; the read loop sets it and Login reads its packlength
        /// and extinfo.
        /// </summary>
        private TcpCommandData cd;
        private Socket serverSocket;
        /// <summary>
        /// 16384-byte buffer shared by header and payload reads, paired with recvLength.
        /// </summary>
        private byte[] recvBytes;
        private int recvLength;
        /// <summary>
        /// Loop condition for SocketRecieving; Close sets it false, so the reader exits at its next
        /// check.
        /// </summary>
        public bool RunningTag = true;
        public Thread readThread;
        public NetworkStream serverclientStream;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TcpProcess()
        {
            try
            {
                recvBytes = new Byte[16384];
               
                serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Timeouts of 0 make sends and receives block without limit, so the reader waits
                // until data arrives or the socket is closed.
                serverSocket.SendTimeout = 0;
                serverSocket.ReceiveTimeout = 0;
                serverSocket.ReceiveBufferSize = AppSetter.TCPBUFFERSIZE;
                serverSocket.SendBufferSize = AppSetter.TCPBUFFERSIZE;
                serverSocket.Connect(AppSetter.ServerIp, AppSetter.TcpPort);
                AppSetter.tcpprocess = this;
                serverclientStream = new NetworkStream(serverSocket);

                //提供父窗口读写发送数据
                AppSetter.serverSocketStream = serverclientStream;
                
                Tools.Trace("客户端IP信息" + serverSocket.LocalEndPoint.ToString());
                
                // Started last, once the stream exists, since the reader uses serverclientStream
                // from its first call.
                readThread = new Thread(new ThreadStart(SocketRecieving));                //接受服务器端异步消息线程
                readThread.Start();


              
            }
            catch (Exception e)
            {
                // On any failure the partly built socket is closed and the error is rethrown with
                // a prefix; only the original message text is carried over.
                this.Close();
                throw new Exception("error:TcpProcess:001" + e.Message);

            }

        }

        public void Close()
        {
             Tools.Trace("正在关头TCPPROCESS SOCKET...");
            try
            {
                // A null socket means it is already closed; the finally block still clears
                // RunningTag.
                if (serverSocket == null)
                {
                    return;
                }
                // Shutdown is attempted only while connected; exceptions from either call are
                // swallowed.
                if (serverSocket.Connected) 
                {
                    serverSocket.Shutdown(SocketShutdown.Both);
                }
                serverSocket.Close();
                serverSocket = null;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                RunningTag = false;
                serverSocket = null;
            }

        }


        public void SocketRecieving()
        {
            while (RunningTag)
            {
                try
                {
                    // A null header is treated as a broken link: flag 2, close, and leave the
                    // loop.
                    cd = Tools.getTcpHeader(serverclientStream, recvBytes, ref recvLength);
                    if (cd == null)         // 网络有断线
                    {
                        AppSetter.isServerThreadNormal = 2;
                        Tools.Trace(" receive head error!");
                        this.Close();
                        break;
                    }
                    // Command 1010 is kept out of the trace log; every other header is logged.
                    if (cd.command != 1010)
                    {

                        Tools.Trace("接收TCP包" + cd.command + "追加长度" + cd.packlength + "扩展信息：" + cd.extinfo + ",,,," + recvLength);
                    }
                    switch (cd.command)
                    {
                        case 1000:                                                  //user   login   service;
                            Login();
                            break;
                        
                        default:

                            Tools.Trace("没有此命令!");
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Any exception in a pass is logged and handled like a broken link; Close
                    // clears RunningTag, ending the loop.
                    Tools.Trace(e.Message);
                    AppSetter.isServerThreadNormal = 2;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 玩家登录OK
        /// </summary>
        public void Login()
        {
            // The return value of getAppInfoStr is not used; all fields below come from
            // cd.extinfo.
            Tools.getAppInfoStr(serverclientStream, cd.packlength, recvBytes, ref recvLength);
            // Field indexes: 0 pid, 1 nickname, 2 login flag, 3 and 4 urls, 5 update flag, 6 class
            // id. Example "p1[$]Nick[$]1[$]s[$]o[$]0[$]c" gives UserPid "p1", ClassId "c", no
            // update. A "0" flag sets State to -1 and returns after reading only three fields.
            string[] strInfo = Com.Lanletia.CTool.splitString(cd.extinfo, "[$]");
            if (strInfo[2].Equals("0"))
            {
                AppSetter.State = -1;
                return;
            }
            try
            {
               AppSetter.State = DataState.Logged;
               AppSetter.UserPid =strInfo[0];
                //存储登录帐号信息

               AppSetter.UserNickName=strInfo[1];


                AppSetter.SchoolUrl = strInfo[3];
                AppSetter.OfficeUrl = strInfo[4];

                AppSetter.ClassId = strInfo[6];
                // Example: DefaultRunPath "D:\App" and pid "p1" give "D:\App\p1".
                AppSetter.SelfInfoPath = AppSetter.DefaultRunPath + "\\" + AppSetter.UserPid;
                String path = AppSetter.DefaultRunPath +"\\scinfo.txt"; 

                // AppSetter.UserPassWord is replaced by its EncryptEx result, and that form is
                // what gets written.
                AppSetter.UserPassWord = Tools.EncryptEx(AppSetter.UserPassWord, "11011011");

                // Both branches write the same line: login name;password;server;port;autologin
                // 1/0;sound 1/0;0. CreateText truncates the existing file; WriteLine also adds a
                // line ending.
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, AppSetter.UserLoginName + ";" + AppSetter.UserPassWord + ";" + AppSetter.ServerIp + ";" + AppSetter.TcpPort + ";"
                        + (AppSetter.IsAutoLogin ? "1" : "0") + ";" + (AppSetter.CanSound ? "1" : "0") + ";0");
                }
                else
                {
                    FileInfo file = new FileInfo(path);

                    StreamWriter sw = file.CreateText();
                    sw.WriteLine(AppSetter.UserLoginName + ";" + AppSetter.UserPassWord + ";" + AppSetter.ServerIp + ";" + AppSetter.TcpPort + ";"
                        + (AppSetter.IsAutoLogin ? "1" : "0") + ";" + (AppSetter.CanSound ? "1" : "0") + ";0");
                    sw.Close();
                }
            }
            catch (IOException)
            {
                
                // Only IOException is caught here; any other exception reaches the read loop,
                // which closes the connection.
                MessageBox.Show("写入配置文件失败，请确认是否有文件写入权限"); 
            }


            // Update flag "1": downloads the updater to the temp folder, sends 1001 to the server
            // whether or not it downloaded, runs it or falls back to Cmd.RunIE, then kills this
            // process after one second, so nothing below runs.
            if (strInfo[5].Equals("1"))
            {
                AppSetter.IsUpdateClient = true;
                DownloadClass download = new DownloadClass();
                download.StrUrl = "http://" + AppSetter.ServerIp + "/tools/ltkyjtupdate.exe";
                download.StrFileName = System.Environment.GetEnvironmentVariable("temp")+ "\\ltkyjtupdate.exe";

                if (download.DownloadFile())
                {
                    Tools.TcpSendToServer("1001",false,"", "0","");
                    try
                    {
                        Cmd.RunFile(System.Environment.GetEnvironmentVariable("temp") + "\\ltkyjtupdate.exe");
                    }
                    catch 
                    {
                        MessageBox.Show("自动升级失败，请手动下载升级包完成升级");
                        Cmd.RunIE(AppSetter.ServerIp + "\\tools\\ltkyjtupdate.exe");
                     
                       
                    }
                }
                else
                {
                    
                    Tools.TcpSendToServer("1001", false, "", "0" ,"");

                    MessageBox.Show("自动升级失败，请手动下载升级包完成升级");
                    Cmd.RunIE(AppSetter.ServerIp + "\\tools\\ltkyjtupdate.exe");
                    
                }
                System.Threading.Thread.Sleep(1000);
                
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            if (!System.IO.Directory.Exists(AppSetter.SelfInfoPath))
            {
                System.IO.Directory.CreateDirectory(AppSetter.SelfInfoPath);
                if (!System.IO.Directory.Exists(AppSetter.SelfInfoPath))
                {
                    System.IO.Directory.CreateDirectory(AppSetter.SelfInfoPath);
                  
                }
            }
           
            // Sets the status to 1, then blocks the reader thread, polling once a second until
            // AppSetter.mainform is set; no further packets are read meanwhile.
            AppSetter.isServerThreadNormal = 1;
            while (AppSetter.mainform == null) {
                Tools.Trace("等待建立主窗口");
            System.Threading.Thread.Sleep(1000);
            }

        }
       
    }
}
