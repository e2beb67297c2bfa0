/*
 * Static helpers for config files, JSON fields, downloads, redirects and a remote update server at
 * hosturl. IsUpdateApp combines them: it reads the local version from strUpdateXmlPath, posts it
 * to the check_version endpoint through HttpRequestPost and compares it with the version that
 * comes back. GetWebWords fetches a notice in a similar way through Thief's Post. The static
 * fields are initialised in declaration order on first use, so hosturl is read from the
 * executable's configuration only once.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Net;
using System.IO;
using ETongJin.Common;
using LitJson;
using System.Configuration;
using jianyingHelper.App_Class;
using System.Diagnostics;

namespace jianyingHelper.Helper
{
    public static class jyHelper
    {
        /// <summary>
        /// This path is resolved from the executable's folder, and IsUpdateApp reads its version
        /// key from this file.
        /// </summary>
        public static string strUpdateXmlPath = Application.StartupPath + "\\c\\config\\config.xml";
        /// <summary>
        /// DownFile uses this one shared WebClient for every call, and WebClient does not support
        /// overlapping operations on one instance.
        /// </summary>
        private static WebClient downWebClient = new WebClient();
        /// <summary>
        /// AppSettings returns null for a missing key, so the built-in address is used whenever
        /// hosturl is absent.
        /// </summary>
        public static string hosturl = GetWebConfig("hosturl") ?? "https://update-server.example";

        /// <summary>
        /// 读取单配置文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="appKey">键</param>
        /// <returns></returns>
        public static string GetConfigValue(string path, string appKey)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            xmlDoc.XmlResolver = null;
            XmlElement elem = null;
            try
            {
                xmlDoc.Load(path);
                // The inner path starts with //, so it searches the whole document; the outer
                // lookup only requires that an appSettings element exists. With key "version" it
                // matches an add element whose key attribute is "version".
                elem = (XmlElement)xmlDoc.SelectSingleNode("//appSettings")?.SelectSingleNode("//add[@key=\"" + appKey + "\"]");
            }
            catch (Exception ex)
            {
                // Load or query failures show a message box and then fall through, so the caller
                // gets an empty string, just as it does for a missing key.
                MessageBox.Show(ex.Message);
            }
            if (elem != null) return elem.GetAttribute("value");
            return "";
        }

        /// <summary>
        /// 修改某项配置
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="appKey">键</param>
        /// <param name="content">值</param>
        /// <returns></returns>
        public static bool SetConfigValue(string path, string appKey, string content)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(path);
                // Unlike GetConfigValue, this path matches only add elements that sit directly
                // under appSettings.
                XmlNode node = xmlDoc.SelectSingleNode("//appSettings/add[@key='" + appKey + "']");
                if (node != null && node.Attributes != null)
                    node.Attributes["value"].Value = content;
                // The file is saved whether or not a node matched. An absent key is not created
                // and the call still returns true. An add element without a value attribute throws
                // inside the try, which makes the call return false.
                xmlDoc.Save(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取Web.config的配置
        /// </summary>
        /// <param name="appKey"></param>
        /// <returns></returns>
        public static string GetWebConfig(string appKey)
        {
            // Reads the running executable's appSettings; a missing key gives null.
            return ConfigurationManager.AppSettings[appKey];
        }

        /// <summary>
        /// 修改Web.config的配置
        /// </summary>
        public static void SetWebConfig(string appkey, string content)
        {
            // The key must already exist, because the indexer returns null for a missing key and
            // the assignment then throws.
            Configuration cf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cf.AppSettings.Settings[appkey].Value = content;
            cf.Save();
        }

        /// <summary>
        /// obj must be a JObject or the cast throws. For {"version": 3} and name "version" the
        /// result is "3"; an absent key gives an empty string.
        /// </summary>
        public static string GetJsonParS(object obj, string name)
        {
            JObject jObject = (JObject)obj;
            if (jObject[name] != null)
            {
                return jObject[name] + "";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same lookup as GetJsonParS, but it returns the token itself, or null when the key is
        /// absent.
        /// </summary>
        public static object GetJsonParObject(object obj, string name)
        {
            JObject jObject = (JObject)obj;
            if (jObject[name] != null) return jObject[name];
            else return null;
        }

        //从URL中提取文件名
        public static string GetFileNameFromUrl(string url)
        {
            // Relative or malformed input throws UriFormatException, so only absolute URLs work.
            Uri uri = new Uri(url);
            string path = uri.LocalPath;
            // LocalPath excludes the query string. A path of /files/a.zip gives a.zip, and a path
            // ending in a slash gives an empty name.
            string fileName = path.Substring(path.LastIndexOf('/') + 1);

            // 如果文件名为空，使用默认名
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = "download";
            }

            return fileName;
        }
        //下载文件
        public static string DownFile(string url, string path, string filename)
        {
            // The folder is created first so that DownloadFile has somewhere to write.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            try
            {
                // This sets the process-wide protocol before each download, and the setting then
                // applies to later requests made through ServicePointManager too.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;//SSL问题
                downWebClient.DownloadFile(url, path + "\\" + filename);
            }
            catch (Exception ex)
            {
                // A result other than "200" is therefore an error message.
                return ex.Message;
            }
            return "200";
        }

        //打开文件所在的目录
        public static void OpenFolder(string folderPath)
        {
            //Mono 按 shell 规则解析参数，反斜杠须放在单引号里才能原样传给 explorer.exe
            Process.Start("explorer.exe", Type.GetType("Mono.Runtime") != null ? "'" + folderPath.Replace("'", "'\\''") + "'" : folderPath);
        }


        //get location url
        public static string GetRedirectUrl(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // With automatic redirects off, a 3xx response reaches the check below instead of
            // being followed.
            request.AllowAutoRedirect = false; // 不自动跳转

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Only 301, 302, 303 and 307 count as redirects; any other status falls
                    // through and the input url is returned.
                    if (response.StatusCode == HttpStatusCode.Found
                        || response.StatusCode == HttpStatusCode.MovedPermanently
                        || response.StatusCode == HttpStatusCode.SeeOther
                        || response.StatusCode == HttpStatusCode.TemporaryRedirect)
                    {
                        //这里是跳转之后的地址
                        return response.GetResponseHeader("Location");
                    }

                }
            }
            catch (WebException e)
            {
                // Network failures and 4xx/5xx statuses arrive here as WebException, while other
                // exception types propagate.
                Console.WriteLine("发生错误: " + e.Message);
            }

            return url;
        }
        /// <summary>
        /// 检查是否有需要更新的版本
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IsUpdateApp(ref string url)
        {
            int oldver = 0;
            // A missing file or a non-numeric value leaves oldver at 0, so any positive server
            // version counts as newer.
            int.TryParse(jyHelper.GetConfigValue(jyHelper.strUpdateXmlPath, "version"), out oldver);
            //判断应用是否可更新
            string updatereg = LitJson.JsonMapper.ToJson(new Kv<string, int>("win", oldver));
            JObject updateinfo = null;
            try
            {
                // Only WebException is swallowed here. A reply that is not JSON throws out of this
                // method, and JSON that is not an object leaves updateinfo null.
                updateinfo = JsonConvert.DeserializeObject(jyHelper.HttpRequestPost(jyHelper.hosturl + "/check_version", updatereg)) as JObject;
            }
            catch (WebException)
            {
            }
            if (updateinfo != null)
            {
                int newver = 0;
                int.TryParse(jyHelper.GetJsonParS(updateinfo, "version"), out newver);
                // With local 3 and server 5, url is set and the method returns true. With an equal
                // or lower server version it returns false and leaves url untouched.
                if (oldver < newver)
                {
                    url = jyHelper.GetJsonParS(updateinfo, "url");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 问候
        /// </summary>
        /// <param name="message"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool GetWebWords(ref string message,ref string url)
        {
            JObject notice = null;
            try
            {
                // The notice endpoint is sent an empty body. A reply that is not a JSON object
                // leaves notice null, and the method returns false.
                notice = JsonConvert.DeserializeObject(new Thief().Post(jyHelper.hosturl + "/notice", "")) as JObject;
            }
            catch (WebException)
            {
            }
            if (notice != null)
            {
                // Missing fields become empty strings, and the method returns true once any JSON
                // object has come back.
                message = jyHelper.GetJsonParS(notice, "message");
                url = GetJsonParS(notice, "url");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 访问网址
        /// </summary>
        public static void OpenUrl(string url)
        {
            // The string goes to the shell, so it opens with whatever the system's default handler
            // is for that URL or path.
            Process.Start(url);
        }

        /// <summary>
        /// http请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string HttpRequestPost(string url, string postData)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json;charset=UTF-8";
            byte[] data = Encoding.UTF8.GetBytes(postData);
            // ContentLength must be set before the request stream is opened. It counts UTF-8
            // bytes, not characters, so one Chinese character adds three.
            req.ContentLength = data.Length;
            Stream newStream = req.GetRequestStream();
            newStream.Write(data, 0, data.Length);
            newStream.Close();
            // Error statuses throw WebException to the caller, which IsUpdateApp catches.
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
            string result = sr.ReadToEnd();
            sr.Close();
            return result;
        }
        /// <summary>
        /// http请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpRequestGet(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // This sends a plain GET and reads the whole body as UTF-8, whatever charset the
            // response declares.
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
            string result = sr.ReadToEnd();
            sr.Close();
            return result;
        }

    }
}
