/*
 * Drives a one-button installer window. A click hands the work to a thread-pool task, which asks
 * appVersion_latest for the latest Windows package and downloads it to the temp folder with
 * DownloadHelper. The task then checks free disk space, unzips the package into the chosen folder
 * and deletes the zip. Progress goes through ShowStatus, and every outcome ends in Finish. Both
 * marshal onto the UI thread with Dispatcher.Invoke, because the task must not touch controls.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Installer
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑：选择目录，查询最新版本，下载，检查磁盘空间，解压
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // The default target is <Program Files>\CloudBuildingSOHO.
            txtInstallPath.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "CloudBuildingSOHO");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is no longer down, so that case is ignored.
                DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void BtnMin_CCImageButtonClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void BtnClose_CCImageButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnInstall_CCButtonClick(object sender, RoutedEventArgs e)
        {
            string installPath = txtInstallPath.Text.Trim();
            if (string.IsNullOrEmpty(installPath))
            {
                ShowMessage((string)FindResource("MsgEmptyFolder"));
                return;
            }
            // The button is re-enabled only inside Finish, so every exit from Install must pass
            // through Finish, or the window stays unusable.
            btnInstall.IsEnabled = false;
            // The task is not awaited; Install catches its own exceptions and reports them through
            // Finish.
            Task.Run(() => Install(installPath));
        }

        /// <summary>
        /// 安装流程，在后台线程运行
        /// </summary>
        /// <param name="installPath">安装目录</param>
        private void Install(string installPath)
        {
            try
            {
                ShowStatus("StatusQuerying");
                appVersion_latest latest = new appVersion_latest();
                latest.platform = "windows";
                latest.tenantId = Properties.Settings.Default.TenantId;
                HTTPRESULT result = null;
                // The callback stores the reply. If it has not run by the time GetDownloadDetail
                // returns, result is still null and the query counts as failed.
                latest.GetDownloadDetail(r => result = r);
                if (result == null || result.code != 200 || result.data == null)
                {
                    Finish("MsgQueryFailed", result == null ? null : result.msg);
                    return;
                }

                DOWNLOADFILE df = new DOWNLOADFILE();
                df.DownLoadUrl = result.data.downloadPath;
                df.FileMd5 = result.data.platMd5;
                df.FileName = Path.GetFileName(new Uri(df.DownLoadUrl).LocalPath);
                df.SavePath = Path.Combine(Path.GetTempPath(), df.FileName);
                df.InstallPath = installPath;
                ShowStatus("StatusDownloading");
                if (!new DownloadHelper().DownLoadFile(df))
                {
                    Finish("MsgDownloadFailed", null);
                    return;
                }

                ShowStatus("StatusCheckingSpace");
                // GetFullPath resolves a relative folder first, so GetPathRoot yields a drive
                // root; C:\Program Files\X gives C:\. The threshold is the downloaded size, which
                // this method does not set.
                if (FileHelper.GetHardDiskFreeSpace(Path.GetPathRoot(Path.GetFullPath(df.InstallPath))) < df.DownloadSize)
                {
                    Finish("MsgNoSpace", null);
                    return;
                }

                ShowStatus("StatusUnpacking");
                using (ZipArchive zip = ZipFile.OpenRead(df.SavePath))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // 目录项（以 / 结尾）只建目录，文件项覆盖旧文件
                        string target = Path.Combine(df.InstallPath, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        // A directory entry has an empty Name, so it only gets the directory
                        // created above.
                        if (entry.Name.Length > 0)
                        {
                            entry.ExtractToFile(target, true);
                        }
                    }
                }
                // The temp zip is deleted only after a full unzip; every failure path leaves it in
                // place.
                File.Delete(df.SavePath);
                // The installed version fills the {0} placeholder of the status text.
                ShowStatus("StatusInstalled", result.data.version);
                Finish("MsgInstallDone", null);
            }
            catch (Exception ex)
            {
                // This catches exceptions from any step above, including zip and file I/O, and
                // shows their message.
                Finish("MsgInstallFailed", ex.Message);
            }
        }

        private void ShowStatus(string key, params object[] args)
        {
            // Invoke blocks the worker until the text is set, so the statuses appear in call
            // order.
            Dispatcher.Invoke(() => txtStatus.Text = string.Format((string)FindResource(key), args));
        }

        /// <summary>
        /// 结束安装：恢复按钮并提示结果
        /// </summary>
        private void Finish(string key, string detail)
        {
            // This runs on the UI thread and holds the worker until the modal box is closed, since
            // ShowDialog returns only then.
            Dispatcher.Invoke(() =>
            {
                btnInstall.IsEnabled = true;
                string msg = (string)FindResource(key);
                // The detail, such as the server msg or an exception message, goes on a second
                // line when present.
                ShowMessage(string.IsNullOrEmpty(detail) ? msg : msg + Environment.NewLine + detail);
            });
        }

        private void ShowMessage(string msg)
        {
            MsgBox msgBox = new MsgBox(msg, (string)FindResource("MsgBoxTitle"));
            // The owner keeps the dialog above this window.
            msgBox.Owner = this;
            msgBox.ShowDialog();
        }
    }
}
