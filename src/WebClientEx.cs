/*
 * WebClient whose requests use a configurable timeout in milliseconds, defaulting to 60000.
 */
using System;
using System.Net;

namespace Installer
{
    /// <summary>
    /// 扩展WebClient控件以支持超时设置
    /// </summary>
    public class WebClientEx : WebClient
    {
        int timeout = 60000;
        /// <summary>
        /// 请求超时时间，单位毫秒
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        protected override System.Net.WebRequest GetWebRequest(Uri address)
        {
            System.Net.WebRequest r = base.GetWebRequest(address);
            // WebClient builds each request through GetWebRequest, so the timeout set here applies
            // to DownloadFile calls.
            r.Timeout = Timeout;
            return r;
        }
    }
}
