/*
 * Sets up the installer at startup by routing unhandled exceptions from the UI thread and the
 * AppDomain to the remote log service, closing conflicting helper processes, choosing a language
 * resource dictionary from the OS UI culture and opening the main window. Each process clean-up
 * step sits in its own try block with an empty catch, so a failure in one never stops the others
 * or the window. The handlers rely on ThriftHelper.WriteLog, which catches its own exceptions, so
 * logging an error cannot raise another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Installer
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Handlers are registered first so that anything thrown during the clean-up, language
        /// switch or window creation below is already logged.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Application.Current.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            
            try
            {
                //关闭重复打开的热更新进程
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("CYTATOR.CloudBuildingSOHO.AutoUpdate");
                // Kills updater processes only when two or more are running, and then kills every
                // one of them; a single running instance is left alone.
                if (processes.Length > 1)
                {
                    for (int index = processes.Length - 1; index >= 0; index--)
                    {
                        processes[index].Kill();
                    }
                }
            }
            catch { }
            try
            {
                //关闭正在打开的卸载程序
                System.Diagnostics.Process[] processesU = System.Diagnostics.Process.GetProcessesByName("CYTATOR.CloudBuildingSOHO.Uninstaller");
                if (processesU.Length > 0)
                {
                    for (int index = processesU.Length - 1; index >= 0; index--)
                    {
                        processesU[index].Kill();
                    }
                }
            }
            catch { }
            try
            {
                //关闭重复打开的安装程序
                System.Diagnostics.Process[] processesC = System.Diagnostics.Process.GetProcessesByName("CYTATOR.CloudBuildingSOHO.Installer");
                // Runs only when another installer copy exists; the Id check spares the current
                // process, so with three copies running only this one is left.
                if (processesC.Length > 1)
                {
                    for (int index = processesC.Length - 1; index >= 0; index--)
                    {
                        if(processesC[index].Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                        {
                            processesC[index].Kill();
                        }
                    }
                }
            }
            catch { }
            string curLanguage = System.Globalization.CultureInfo.InstalledUICulture.Name;
            string currentPakage = "";
            if (curLanguage.ToLower() == "zh-cn")
            {
                currentPakage = "Language/cn.xaml";
            }
            else
            {
                currentPakage = "Language/en.xaml";
            }
            // Removing and re-adding the chosen dictionary moves it to the end of
            // MergedDictionaries, and WPF resolves duplicate keys from the last merged dictionary,
            // so its strings take precedence over the other language file.
            ResourceDictionary item = Application.Current.Resources.MergedDictionaries.FirstOrDefault<ResourceDictionary>(d => d.Source.OriginalString.Equals(currentPakage));
            Application.Current.Resources.MergedDictionaries.Remove(item);
            Application.Current.Resources.MergedDictionaries.Add(item);
            MainWindow winMainWindow = new MainWindow();
            winMainWindow.Show();
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception curEx;
            if (e.ExceptionObject is Exception)
            {
                curEx = e.ExceptionObject as Exception;
            }
            else
            {
                // Non-Exception throw objects are wrapped through ToString so one log call handles
                // both cases.
                curEx = new Exception(e.ExceptionObject.ToString());
            }
            ThriftHelper.WriteLog("InstallerError", 20, "errorInfo：" + curEx.Message + "stackInfo：" + curEx.StackTrace);
        }

        private void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            ThriftHelper.WriteLog("InstallerError", 20, "errorInfo：" + e.Exception.Message + "stackInfo：" + e.Exception.StackTrace);
            // Marking it handled keeps the application running after the error is logged instead
            // of letting WPF terminate it.
            e.Handled = true;
        }
    }
}
