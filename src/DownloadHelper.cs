/*
 * Downloads a file to disk and verifies it by MD5, retrying through recursion on a hash mismatch
 * or any exception until the attempt limit held in the DOWNLOADFILE is used up.
 */
using System;

namespace Installer
{
    public class DownloadHelper
    {
        /// <summary>
        /// 下载指定文件
        /// </summary>
        /// <param name="df">下载文件配置项</param>
        /// <returns></returns>
        public bool DownLoadFile(DOWNLOADFILE df)
        {
            //下载失败最大次数三次
            if (df.DownLoadCount > 3)
            {
                df.DownLoadCount = 0;
                df.DownloadSize = 0;
                df.DownLoadResult = false;
                return false;
            }
            // With a fresh count of 0, successive calls raise it to 1, 2, 3 and 4, and the fifth
            // call sees 4 > 3 and returns false, so at most four downloads are tried.
            df.DownLoadCount++;
            try
            {
                using (WebClientEx web = new WebClientEx())
                {
                    //设置代理为空
                    web.Proxy = null;
                    web.DownloadFile(df.DownLoadUrl, df.SavePath);
                }
                if (FileHelper.GetMD5HashFromFile(df.SavePath) != df.FileMd5)
                {
                    return DownLoadFile(df);
                }
                
                df.DownloadSize = new System.IO.FileInfo(df.SavePath).Length;
                df.DownLoadResult = true;
                return true;
            }
            catch (Exception)
            {
                return DownLoadFile(df);
            }
        }
    }
}
