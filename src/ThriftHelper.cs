/*
 * Sends one log entry to the remote log server over a Thrift socket, catching every failure so
 * callers such as the unhandled-exception handlers never see an error from logging.
 */
using LogServerRealize;
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;

namespace Installer
{
    public class ThriftHelper
    {
        public static void WriteLog(string account, int errorLevel, string errorInfo)
        {
            TTransport transport = null;
            try
            {
                // The 3000 ms socket timeout bounds how long an unreachable log server can stall
                // the caller.
                transport = new TSocket(Properties.Settings.Default.LogServerHost, Properties.Settings.Default.LogServerPort, 3000); //打开，并指定超时3秒
                WriteLogService.Client client = new WriteLogService.Client(new TCompactProtocol(transport));//压缩形式的协议打包数据
                transport.Open(); //开启TCP协议
                // The three values are sent as one JSON object string, with errorLevel converted
                // to text.
                Dictionary<string, string> sendObj = new Dictionary<string, string>();
                sendObj.Add("account", account);
                sendObj.Add("errorLevel", errorLevel.ToString());
                sendObj.Add("errorInfo", errorInfo);
                client.WriteLog(Newtonsoft.Json.JsonConvert.SerializeObject(sendObj));
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (transport != null)
                {
                    transport.Close();
                }
            }
        }
    }
}
