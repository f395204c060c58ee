/*
 * Keeps the settings and shared object references of one program run in static members, so the
 * login form, main form and network handler all read and write the same copy without passing it
 * around. Private fields are exposed through properties that only store and return the value, with
 * no checks, while other settings are plain public fields. Every value lives for the whole process
 * and changes only when some code assigns it, so the defaults below are what callers see until
 * then.
 */
using System.Net.Sockets;
using Microsoft.Win32;
using LtkPBaseLib;
using System.Windows.Forms;

namespace LanriMex
{
    /******************************************************************************
       AppSetter
       类用途：公共类，设置本次启动程序各种设置
     *****************************************************************************/
    public class AppSetter
    {
        /// <summary>
        /// Buffer size in bytes, 8192 being 8 KB. As a const it is copied into every assembly that
        /// uses it at build time, so changing it needs those assemblies rebuilt too.
        /// </summary>
        public const int TCPBUFFERSIZE = 8192;   // 网络通讯缓冲区大小
        public const int COMMANDHEADLENGTH = 300;//命令行转入的标志符

        //客户端与服务端的版本信息
        public static string CurrVersions = "1.0.1";

        /// <summary>
        /// Unlike the nickname, the login name is a public field with no property, so any code can
        /// change it directly.
        /// </summary>
        public static string UserLoginName = string.Empty;
        /// <summary>
        /// Starts true, so IsOffLineLogin reports offline until code sets it false. It is separate
        /// from the public IsOffLine field, which starts false, and nothing here keeps the two in
        /// step.
        /// </summary>
        private static bool _IsOffLineLogin = true;//默认离线登陆
        private static string _UserNickName = string.Empty;
        /// <summary>
        /// TcpPort falls back to 8080 until it is assigned, while ServerIp starts empty, so no
        /// server address exists before some code sets one.
        /// </summary>
        private static int _TcpPort = 8080;
        private static string _ServerIp = string.Empty;
        //应用程序当前路径
        private static string _DefaultRunPath = string.Empty;
        //程序安装路径
        private static string _SysPath = string.Empty;
        //账号密码
        private static string _UserPassWord = string.Empty;
        //是否自动登录
        private static bool _IsAutoLogin = false;
        //是否发送文件状态
        public static bool isSendingToServer = false;
        //是否播放提示音
        private static bool _CanSound = false;
        //个人简介
        private static string _SelfInfoPath = string.Empty;
        //服务端网络数据流
        public static NetworkStream serverSocketStream = null;
        //状态
        private static int _State = 0;
        /// <summary>
        /// Starts null rather than empty like the other strings, so readers must check for null
        /// before using it.
        /// </summary>
        public static string UserPid = null;
        //扩展信息
        private static string _ExpandMsg = string.Empty;
        //是否更新客户端
        public static bool IsUpdateClient = false;
        //是否允许更新
        private static bool _AllowUpdate = false;
        //主窗口句柄
        public static MainForm mainform = null;
        //登陆窗口句柄
        public static Form1 logonform = null;
        //Tcp数据报文处理对象
        public static TcpProcess tcpprocess = null;
        /// <summary>
        /// Only 0 and 1 are given a meaning; any other value is stored without checks.
        /// </summary>
        public static int isServerThreadNormal = 1;// 服务线程状态指示 0 标识出现错误，1标识正常运行
        //管理权限标记
        public static int RightTag = 0;
        public static string SchoolUrl = string.Empty;
        public static string OfficeUrl = string.Empty;
        //班级ID
        public static string ClassId = string.Empty;
        //素材路径
        public static string ResourcePath = string.Empty;

        public static string TmpSourcePath = string.Empty;
        public static bool IsOffLine = false;

        /// <summary>
        /// Null until assigned, so code that uses ReadBook before then gets a null reference.
        /// </summary>
        public static ExtraReadBook ReadBook = null;

        #region 属性区

        //是否是离线登陆，默认为是
        public static bool IsOffLineLogin
        {
            get
            {
                return _IsOffLineLogin;
            }
            set
            {
                _IsOffLineLogin = value;
            }
        }
        //昵称
        public static string UserNickName
        {
            get
            {
                return _UserNickName;
            }
            set
            {
                _UserNickName = value;
            }
        }
        //端口号
        public static int TcpPort
        {
            get
            {
                return _TcpPort;
            }
            set
            {
                _TcpPort = value;
            }
        }
        //服务端IP
        public static string ServerIp
        {
            get
            {
                return _ServerIp;
            }
            set
            {
                _ServerIp = value;
            }
        }
        //应用程序默认路径
        public static string DefaultRunPath
        {
            get 
            {
                return _DefaultRunPath;
            }
            set
            {
                _DefaultRunPath =value;
            }
        }
        //应用程序安装路径
        public static string SysPath
        {
            get
            {
                return _SysPath;
            }
            set
            {
                _SysPath = value;
            }
        }
        //登录密码
        public static string UserPassWord
        {
            get
            {
                return _UserPassWord;
            }
            set
            {
                _UserPassWord = value;
            }
        }
        //是否自动登录
        public static bool IsAutoLogin
        {
            get
            {
                return _IsAutoLogin;
            }
            set
            {
                _IsAutoLogin = value;
            }
        }
        //是否播放提示音
        public static bool CanSound
        {
            get
            {
                return _CanSound;
            }
            set
            {
                _CanSound = value;
            }
        }
        //个人简介
        public static string SelfInfoPath
        {
            get
            {
                return _SelfInfoPath;
            }
            set
            {
                _SelfInfoPath = value;
            }
        }
        //状态
        public static int State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }
        //扩展信息
        public static string ExpandMsg
        {
            get
            {
                // Qualifying with the class name reads the same static field as the unqualified
                // form used by the other properties.
                return AppSetter._ExpandMsg;
            }
            set
            {
                AppSetter._ExpandMsg = value;
            }
        }
        //是否允许更新
        public static bool AllowUpate
        {
            get
            {
                // AllowUpate returns _AllowUpdate, which is independent of the public
                // IsUpdateClient field; setting one leaves the other unchanged.
                return _AllowUpdate;
            }
            set
            {
                _AllowUpdate = value;
            }
        }
        #endregion

        #region 文件关联类
        /// <summary>
        /// 在 HKEY_CLASSES_ROOT 下注册文件类型
        /// </summary>
        /// <param name="p_Filename">打开该类文件的程序路径</param>
        /// <param name="p_FileTypeName">扩展名，如 ".ltk"</param>
        /// <param name="t_String">文件类型名</param>
        /// <param name="t_Name">文件类型说明</param>
        /// <param name="p_FileIcon">图标路径</param>
        public static void SetFileAssociations(string p_Filename, string p_FileTypeName, string t_String, string t_Name, string p_FileIcon)
        {
            RegistryKey extKey = Registry.ClassesRoot.CreateSubKey(p_FileTypeName);
            extKey.SetValue("", t_String);
            extKey.Close();
            RegistryKey typeKey = Registry.ClassesRoot.CreateSubKey(t_String);
            typeKey.SetValue("", t_Name);
            typeKey.CreateSubKey("DefaultIcon").SetValue("", p_FileIcon);
            typeKey.CreateSubKey("shell\\open\\command").SetValue("", "\"" + p_Filename + "\" \"%1\"");
            typeKey.Close();
        }
        #endregion
    }
}
