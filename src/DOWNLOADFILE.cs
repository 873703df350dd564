/*
 * Carries the settings and outcome of one file download between callers and
 * DownloadHelper.DownLoadFile. That method reads DownLoadUrl, SavePath and FileMd5, and writes
 * back DownLoadCount, DownloadSize and DownLoadResult, mutating the instance it is given. The
 * remaining properties are plain storage with no checks.
 */
namespace Installer
{
    public class DOWNLOADFILE
    {
        /// <summary>
        /// Counts attempts made by DownLoadFile; it is reset to 0 only when the attempt limit is
        /// exceeded, not after a success.
        /// </summary>
        private int downLoadCount;
        /// <summary>
        /// 下载次数
        /// </summary>
        public int DownLoadCount
        {
            get { return downLoadCount; }
            set { downLoadCount = value; }
        }

        private string downLoadUrl;
        /// <summary>
        /// 下载链接
        /// </summary>
        public string DownLoadUrl
        {
            get { return downLoadUrl; }
            set { downLoadUrl = value; }
        }

        /// <summary>
        /// Compared with an ordinal, case-sensitive != against the lowercase hex string from
        /// FileHelper.GetMD5HashFromFile, so it must be 32 lowercase hex characters to match.
        /// </summary>
        private string fileMd5;
        /// <summary>
        /// 文件Md5
        /// </summary>
        public string FileMd5
        {
            get { return fileMd5; }
            set { fileMd5 = value; }
        }

        /// <summary>
        /// Starts as true, so a fresh instance reports success until DownLoadFile gives up on it.
        /// </summary>
        private bool downLoadResult = true;
        /// <summary>
        /// 下载结果
        /// </summary>
        public bool DownLoadResult
        {
            get { return downLoadResult; }
            set { downLoadResult = value; }
        }

        /// <summary>
        /// Set to the saved file's length in bytes after a verified download, and back to 0 on
        /// final failure.
        /// </summary>
        private long downloadSize;
        /// <summary>
        /// 下载到的文件大小
        /// </summary>
        public long DownloadSize
        {
            get { return downloadSize; }
            set { downloadSize = value; }
        }

        private string fileName;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private string fileOriginalName;
        /// <summary>
        /// 文件原始名称
        /// </summary>
        public string FileOriginalName
        {
            get { return fileOriginalName; }
            set { fileOriginalName = value; }
        }

        /// <summary>
        /// Full target path handed to WebClient.DownloadFile, which writes over any existing file
        /// there.
        /// </summary>
        private string savePath;
        /// <summary>
        /// 保存路径
        /// </summary>
        public string SavePath
        {
            get { return savePath; }
            set { savePath = value; }
        }
        private string installPath;
        /// <summary>
        /// 安装路径
        /// </summary>
        public string InstallPath
        {
            get { return installPath; }
            set { installPath = value; }
        }

        private string fileOriginalMd5;//压缩包下的原始dll的MD5
        /// <summary>
        /// 压缩包下的原始dll的MD5
        /// </summary>
        public string FileOriginalMd5
        {
            get { return fileOriginalMd5; }
            set { fileOriginalMd5 = value; }
        }

        private long fileSize;
        /// <summary>
        /// 压缩包大小
        /// </summary>
        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }
    }
}
