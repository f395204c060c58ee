/*
 * Provides console logging, DES encryption of stored passwords, and framing for the server
 * connection. TcpSendToServer builds a fixed-size header from the command, body length and
 * extinfo, then writes header and body to AppSetter.serverSocketStream under one lock.
 * getTcpHeader and getAppInfoStr read the same layout back through ReadFull, so partial reads are
 * completed. A reader must call getTcpHeader first and then getAppInfoStr with the header's
 * packlength, since the stream carries no other delimiter.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace LanriMex
{
    /******************************************************************************
       Tools
       类用途：公共工具类：日志、密码加解密、与服务端之间的数据包读写
       数据包：包头 AppSetter.COMMANDHEADLENGTH 字节，其后为 packlength 字节的正文
       包头：0-3 字节命令号，4-7 字节正文长度（均为小端 Int32），其余为扩展信息（UTF-8 文本，不足补 0），
       扩展信息的各字段以 "[$]" 分隔
     *****************************************************************************/
    public class Tools
    {
        /// <summary>
        /// Holding this lock across both writes keeps one packet's header and body together when
        /// several threads send.
        /// </summary>
        private static object sendLock = new object();

        //输出日志
        public static void Trace(string msg)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + msg);
        }

        /// <summary>
        /// DES 加密，密钥为 8 个字符，结果为 Base64 文本
        /// </summary>
        public static string EncryptEx(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            // DES in its default CBC mode with PKCS7 padding rounds output up to 8-byte blocks.
            // For example, 5 bytes of UTF-8 text become 8 bytes, or 12 Base64 characters.
            return Convert.ToBase64String(Des(key).CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>
        /// DES 解密，空文本解密为空文本
        /// </summary>
        public static string DecryptEx(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // Text that is not valid Base64 throws a FormatException, so callers must pass text
            // produced by EncryptEx.
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Des(key).CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        private static DES Des(string key)
        {
            DES des = new DESCryptoServiceProvider();
            // The key's ASCII bytes serve as both key and IV, so the key must be exactly 8
            // characters and the same text always encrypts to the same result.
            des.Key = des.IV = Encoding.ASCII.GetBytes(key);
            return des;
        }

        /// <summary>
        /// 读一个包头，连接已断开时返回 null
        /// </summary>
        public static TcpCommandData getTcpHeader(NetworkStream stream, byte[] recvBytes, ref int recvLength)
        {
            // A result shorter than the header means the stream ended, which is treated as a
            // closed connection.
            recvLength = ReadFull(stream, recvBytes, AppSetter.COMMANDHEADLENGTH);
            if (recvLength < AppSetter.COMMANDHEADLENGTH)
            {
                return null;
            }
            TcpCommandData cd = new TcpCommandData();
            // BitConverter uses the machine's byte order, which is little-endian on x86 and x64.
            cd.command = BitConverter.ToInt32(recvBytes, 0);
            cd.packlength = BitConverter.ToInt32(recvBytes, 4);
            // Zero padding is trimmed, so a short extinfo comes back without trailing NULs.
            cd.extinfo = Encoding.UTF8.GetString(recvBytes, 8, AppSetter.COMMANDHEADLENGTH - 8).TrimEnd('\0');
            return cd;
        }

        /// <summary>
        /// 读包头之后 length 字节的正文
        /// </summary>
        public static string getAppInfoStr(NetworkStream stream, int length, byte[] recvBytes, ref int recvLength)
        {
            // recvBytes is reused when the body fits. For example, a 3000-byte body with a
            // 1024-byte buffer gets a new array, and recvBytes is left untouched.
            byte[] buffer = length <= recvBytes.Length ? recvBytes : new byte[length];
            recvLength = ReadFull(stream, buffer, length);
            // Only the bytes actually read are decoded. A body cut short by a disconnect yields a
            // shorter string and a recvLength below length.
            return Encoding.UTF8.GetString(buffer, 0, recvLength);
        }

        private static int ReadFull(NetworkStream stream, byte[] buffer, int count)
        {
            int read = 0;
            int n;
            // Read may return fewer bytes than asked, so it is repeated until count is reached or
            // it returns 0 at end of stream.
            while (read < count && (n = stream.Read(buffer, read, count - read)) > 0)
            {
                read += n;
            }
            return read;
        }

        /// <summary>
        /// 向服务端发送一个数据包
        /// </summary>
        /// <param name="command">命令号</param>
        /// <param name="isFile">为 true 时 body 是文件路径，正文为该文件的内容</param>
        /// <param name="extinfo">扩展信息</param>
        /// <param name="packlength">包头中的正文长度</param>
        /// <param name="body">正文</param>
        /// <returns>是否已发送</returns>
        public static bool TcpSendToServer(string command, bool isFile, string extinfo, string packlength, string body)
        {
            // File reading and the Int32.Parse calls happen outside the try, so their exceptions
            // reach the caller. Only failures while writing return false.
            byte[] data = isFile ? File.ReadAllBytes(body) : Encoding.UTF8.GetBytes(body);
            byte[] head = new byte[AppSetter.COMMANDHEADLENGTH];
            byte[] ext = Encoding.UTF8.GetBytes(extinfo);
            BitConverter.GetBytes(Int32.Parse(command)).CopyTo(head, 0);
            // The header length comes from packlength, not from the body, so callers must keep the
            // two consistent. The login sends "0" with an empty body.
            BitConverter.GetBytes(Int32.Parse(packlength)).CopyTo(head, 4);
            // Any extinfo longer than the header's free space is cut off at the byte limit.
            Array.Copy(ext, 0, head, 8, Math.Min(ext.Length, head.Length - 8));
            try
            {
                lock (sendLock)
                {
                    // A null stream or a closed socket throws here, and the failure is logged and
                    // returned as false.
                    AppSetter.serverSocketStream.Write(head, 0, head.Length);
                    AppSetter.serverSocketStream.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (Exception e)
            {
                Trace("发送数据包失败：" + e.Message);
                return false;
            }
        }
    }//end of class Tools
}
