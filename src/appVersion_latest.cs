/*
 * Requests the latest app version from the configured API and hands the parsed HTTPRESULT to a
 * callback. The platform and tenantId properties are serialized as the request body. The headers
 * carry a signature computed by FileHelper.GetMd5Hash over the other header values.
 */
using System;
using System.Collections.Generic;

namespace Installer
{
    public class appVersion_latest
    {
        public delegate void InterfaceCallBackHandler(HTTPRESULT result);

        private string _platform;

        public string platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        private int _tenantId;

        public int tenantId
        {
            get { return _tenantId; }
            set { _tenantId = value; }
        }
        
        /// <summary>
        /// App最新版本接口
        /// </summary>
        /// <param name="interfaceCallBack">回调函数</param>
        public void GetDownloadDetail(InterfaceCallBackHandler interfaceCallBack)
        {
            string url = Properties.Settings.Default.ApiUrl;
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("app_id", "YOUR_APP_ID");
            headers.Add("app_security", "YOUR_APP_SECURITY");
            headers.Add("private_key", "YOUR_PRIVATE_KEY");
            // Millisecond count derived from DateTime ticks minus a fixed offset, so calls made in
            // different milliseconds produce different signatures.
            headers.Add("timestamp", (DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond - 62135596800000).ToString());
            string signSource = "";
            // Joins headers as key=value& in the dictionary's enumeration order with a trailing &,
            // so a=1 and b=2 give a=1&b=2&; the signature header is added afterwards and is not
            // part of its own input.
            foreach (string keyTmp in headers.Keys)
            {
                signSource += (keyTmp + "=" + headers[keyTmp] + "&");
            }
            headers.Add("signature", FileHelper.GetMd5Hash(signSource));
            HttpHelper helper = new HttpHelper();
            string rslt = helper.GetHttpString(url + "appVersion/latest", "get", "UTF-8", "UTF-8", headers, Newtonsoft.Json.JsonConvert.SerializeObject(this));
            // A null or empty response is reported as code -1; when the callback is null, nothing
            // is reported at all.
            if (string.IsNullOrEmpty(rslt))
            {
                HTTPRESULT result = new HTTPRESULT();
                result.code = -1;
                if (interfaceCallBack != null)
                {
                    interfaceCallBack(result);
                }
            }
            else if (interfaceCallBack != null)
            {
                interfaceCallBack(Newtonsoft.Json.JsonConvert.DeserializeObject<HTTPRESULT>(rslt));
            }
        }
    }
}
