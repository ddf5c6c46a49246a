/*
 * Fetches a URL either as decoded text or as raw bytes written to a local file.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace Fetion_SDK_Demo
{
    internal class GetWebHtml
    {
        /// <summary>
        /// 获取远程的源码
        /// </summary>
        public static string GetHtml(string url, bool isUTF_8)
        {
            try
            {
                string encodingName = "gb2312";//GB2312文件编码
                if (isUTF_8) encodingName = "utf-8";//UTF-8文件编码
                WebClient MyWebClient = new WebClient();
                Stream MyStream = MyWebClient.OpenRead(url);
                // The caller picks the decoding: UTF-8 when isUTF_8 is true and GB2312 otherwise,
                // with no check of the response's own charset.
                StreamReader sr = new StreamReader(MyStream, Encoding.GetEncoding(encodingName));
                return sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Failures come back as text made of a fixed prefix and the exception details, so
                // callers can only tell them from page content by that prefix.
                return "获取失败" + ex.ToString();
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="SFileUrl">下载文件地址</param>
        /// <param name="sFileSavePath">下载后的存放地址</param>
        public static void DownloadFile(string SFileUrl, string sFileSavePath)
        {
            //从SFileUrl地址抓取文件，存储在sFileSavePath路径上面

            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(SFileUrl);
            httpWebRequest.Method = "GET";
            httpWebRequest.ContentType = "text/plain";
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            Stream stream = httpWebResponse.GetResponseStream();
            // File.Create truncates any existing file at this path.
            FileStream fileStream = File.Create(sFileSavePath);
            byte[] bytes = new byte[iBufferSize];
            int size = 0;
            // Read may return fewer bytes than the buffer holds, so only size bytes are written on
            // each pass, and a result of zero ends the loop.
            while ((size = stream.Read(bytes, 0, iBufferSize)) > 0)
                fileStream.Write(bytes, 0, size);
            fileStream.Close();
            stream.Close();
        }

        static int iBufferSize = 1024000; //1M
    }
}
