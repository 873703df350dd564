/*
 * Static helpers for disk free space and MD5 hashing. DownloadHelper verifies downloads with
 * GetMD5HashFromFile, and appVersion_latest signs requests with GetMd5Hash. Both hash methods
 * return lowercase hex, which those callers compare or send as text.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Installer
{
    public class FileHelper
    {
        /// <summary>
        /// 获取指定硬盘的可用空间
        /// </summary>
        /// <param name="str_HardDiskName"></param>
        /// <returns></returns>
        public static long GetHardDiskFreeSpace(string str_HardDiskName)
        {
            // Returns 0 when no drive name matches; drive names carry a trailing backslash, as in
            // C:\, so the argument needs it too, while case is ignored.
            long freeSpace = 0;
            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo d in drives)
            {
                if (d.Name.ToLower() == str_HardDiskName.ToLower())
                {
                    // TotalFreeSpace counts all free bytes on the volume, without applying
                    // per-user quotas.
                    freeSpace = d.TotalFreeSpace; break;
                }
            }
            return freeSpace;
        }

        /// <summary>
        /// 从字符串生成MD5散列
        /// </summary>
        /// <param name="source">传入要加密的字符串</param>
        /// <returns>MD5加密后字符串</returns>
        public static string GetMd5Hash(string source)
        {
            StringBuilder sb = new StringBuilder();
            using (MD5CryptoServiceProvider md5Hash = new MD5CryptoServiceProvider())
            {
                try
                {
                    //从字符串中取得Hash描述
                    Byte[] data = md5Hash.ComputeHash(System.Text.Encoding.Default.GetBytes(source));

                    //释放资源
                    md5Hash.Clear();

                    for (int i = 0; i < data.Length; i++)
                    {
                        sb.Append(data[i].ToString("X2"));
                    }
                }
                catch (Exception)
                {
                }
            }
            // Uppercase X2 digits are lowered here, giving 32 lowercase hex characters; if hashing
            // threw, the empty catch leaves an empty string.
            return sb.ToString().ToLower();
        }

        /// <summary>
        /// 计算文件的MD5校验
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static string GetMD5HashFromFile(string filePath)
        {
            try
            {
                // FileMode.Open throws when the file is missing; the catch rethrows, so callers
                // such as DownLoadFile see the error and retry.
                System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
