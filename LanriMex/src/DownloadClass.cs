/*
 * Downloads StrUrl into StrFileName with a WebClient and reports the outcome as a bool instead of
 * throwing.
 */
using System;
using System.Net;

namespace LanriMex
{
    /// <summary>
    /// 从 StrUrl 下载文件，保存为 StrFileName
    /// </summary>
    public class DownloadClass
    {
        public string StrUrl = string.Empty;
        public string StrFileName = string.Empty;

        //下载成功返回 true
        public bool DownloadFile()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Both fields must be set before the call. With the empty defaults the
                    // download throws, and the method returns false.
                    client.DownloadFile(StrUrl, StrFileName);
                }
                return true;
            }
            catch (Exception e)
            {
                Tools.Trace("下载失败：" + StrUrl + " " + e.Message);
                // Any exception is logged together with the URL and turned into false.
                return false;
            }
        }
    }
}
