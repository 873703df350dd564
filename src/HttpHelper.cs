/*
 * Sends one HTTP request through HttpWebRequest and returns the whole response body as text,
 * turning every failure into an empty string. A JSON-object parameter goes into the query string
 * for GET and into an application/json body for any other method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Installer
{
    public class HttpHelper
    {
        /// <summary>
        /// 发送HTTP请求并返回应答内容
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="method">请求方式，get 时参数放入查询字符串</param>
        /// <param name="requestEncoding">请求编码</param>
        /// <param name="responseEncoding">应答编码</param>
        /// <param name="headers">请求头</param>
        /// <param name="param">JSON 参数</param>
        /// <returns>应答内容，失败返回空字符串</returns>
        public string GetHttpString(string url, string method, string requestEncoding, string responseEncoding, Dictionary<string, string> headers, string param)
        {
            try
            {
                bool isGet = method.ToLower() == "get";
                if (isGet && !string.IsNullOrEmpty(param))
                {
                    url += (url.Contains("?") ? "&" : "?") + string.Join("&", JObject.Parse(param).Properties()
                        .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.Value.ToString())));
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method.ToUpper();
                // A null proxy sends the request directly, bypassing any system proxy setting.
                request.Proxy = null;
                // Restricted headers such as Content-Type throw when set through this collection,
                // and a null dictionary throws too; both end in "".
                foreach (KeyValuePair<string, string> header in headers)
                {
                    request.Headers[header.Key] = header.Value;
                }
                if (!isGet && param != null)
                {
                    // An unknown encoding name throws here, and the method then returns "".
                    byte[] body = Encoding.GetEncoding(requestEncoding).GetBytes(param);
                    request.ContentType = "application/json";
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(body, 0, body.Length);
                    }
                }
                // GetResponse throws WebException for error status codes, so a 4xx or 5xx reply
                // also gives "" rather than its body.
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(responseEncoding)))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
