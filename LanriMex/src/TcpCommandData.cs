/*
 * Holds one decoded packet header, as filled in by Tools.getTcpHeader.
 */
namespace LanriMex
{
    /// <summary>
    /// 数据包头：命令号、正文长度、扩展信息
    /// </summary>
    public class TcpCommandData
    {
        public int command;
        public int packlength;
        public string extinfo;
    }
}
