/*
 * Builds a local copy of a draft from a link the user pastes. The click handler reduces the text
 * to a draft id, then on a background thread it fetches and parses a JSON list and collects audio,
 * picture and draft-file entries. It passes them to ListDownFile, which saves each one under a new
 * GUID-named folder inside the configured draft address. Every progress message goes through
 * ListLogAdd or LabLogAdd, which switch to the UI thread with Invoke. The button stays disabled
 * from the start of a run until the worker finishes or fails, so it cannot start a second run
 * while one is in progress.
 */
using CCWin;
using jianyingHelper.Helper;
using jianyingHelper.view.draftpath;
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;

namespace jianyingHelper
{
    public partial class Index : Skin_Mac
    {
        public Index()
        {
            InitializeComponent();

            // Both values are filled through ref by GetWebWords. When it returns false, lab_web
            // keeps its designer text, which is empty, and no click handler is attached; otherwise
            // the handler captures url, so a click opens whatever value was returned.
            string word = "";
            string url = "";
            if (jyHelper.GetWebWords(ref word, ref url))
            {
                lab_web.Text = word;
                lab_web.Click += (s, e) =>
                {
                    jyHelper.OpenUrl(url);
                };
            }
        }

        private void skinLabel1_Click(object sender, EventArgs e)
        {
            // Opens the path dialog modally, blocking this form until the dialog closes.
            new SetDraftPath().ShowDialog();
        }

        private void skinButton1_Click(object sender, EventArgs e)
        {
            string drafturl = txt_drafturl.Text.Trim();
            if (string.IsNullOrEmpty(drafturl))
            {
                MessageBox.Show("请填写草稿连接");
                return;
            }
            // Keeps only the text after the marker when the input contains it. For example
            // "xxx?random_draft_id=abc123" gives qs = 3 and drafturl "abc123"; input without the
            // marker is passed on unchanged.
            int qs = drafturl.IndexOf("?random_draft_id=");
            if (qs > 0)
            {
                drafturl = drafturl.Substring(qs + "?random_draft_id=".Length);
            }

            // The configured root is checked before anything is logged or the button disabled, so
            // a missing setting leaves the form untouched.
            var config = AppConfigManager.LoadConfig();
            var draftAddress = config.draftAddress;
            if (string.IsNullOrEmpty(draftAddress))
            {
                MessageBox.Show("请先配置草稿地址");
                return;
            }
            // Read here on the UI thread because the worker thread below must not touch the
            // checkbox; the captured bool is used after the download.
            bool checkOpenDraftFolder = cb_opendraftFolder.Checked;

            list_log.Items.Clear();
            list_log.Items.Add(new CCWin.SkinControl.SkinListBoxItem("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载剪映草稿..."));
            // Both the catch path and the success path of the worker turn the button back on
            // through Invoke.
            skinButton1.Enabled = false;

            Thread procThread = new Thread(() =>
            {
                try
                {
                    ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始处理草稿:{drafturl}");
                    ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 正在解析剪映草稿地址:{drafturl}");
                    ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 请求解析剪映草稿:{drafturl}");
                    // The returned string is parsed as JSON below. Any exception from the request,
                    // the parsing or the downloads lands in the catch, which shows the message,
                    // re-enables the button and ends the thread.
                    var htmlStr = new ETongJin.Common.Thief().Get(drafturl);
                    ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 草稿解析请求成功");
                    var draftGuid = Guid.NewGuid().ToString();
                    // This reassigns the captured local, not config.draftAddress; for example root
                    // D:\drafts becomes D:\drafts\<guid>\. The trailing separator lets later code
                    // append file names directly, while the temporary folder made after the
                    // download still uses the unchanged config root.
                    draftAddress = draftAddress + @"\" + draftGuid + @"\";//加个新目录
                    var listPic = new List<DraftDownModel>();
                    var listAudio = new List<DraftDownModel>();
                    var listJson = new List<string>();

                    // Each LitJson element is turned back into text and re-read by Newtonsoft as a
                    // JObject, whose indexer yields null for an absent key, which the null checks
                    // below rely on. An element that is not a JSON object makes the cast throw
                    // into the catch.
                    var draftInfos = LitJson.JsonMapper.ToObject(htmlStr);
                    if (draftInfos != null)
                    {
                        if (draftInfos.Count > 0)
                        {
                            for (int i = 0; i < draftInfos.Count; i++)
                            {
                                var draftInfo = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(LitJson.JsonMapper.ToJson(draftInfos[i]));

                                //图片资源
                                var jsonTokenPicArray = draftInfo["pic_array"];
                                var jsonTokenPicNameArray = draftInfo["pic_name_array"];

                                var dir = jyHelper.GetJsonParS(draftInfo, "dir");
                                // Names and URLs are paired by index, so an entry is used only
                                // when both arrays exist, are non-empty and have the same length;
                                // e.g. three URLs with two names skips every picture of that
                                // entry. Pairs with an empty URL or name are dropped individually.
                                if (jsonTokenPicArray != null && jsonTokenPicArray.Count() > 0 && jsonTokenPicNameArray != null && jsonTokenPicNameArray.Count() > 0 && jsonTokenPicArray.Count() == jsonTokenPicNameArray.Count())
                                {
                                    for (int j = 0; j < jsonTokenPicArray.Count(); j++)
                                    {
                                        var picUrl = jsonTokenPicArray[j].ToString();
                                        var picName = jsonTokenPicNameArray[j].ToString();
                                        if (!string.IsNullOrEmpty(picUrl) && !string.IsNullOrEmpty(picName))
                                        {
                                            listPic.Add(new DraftDownModel(picName, picUrl, dir));
                                        }
                                    }
                                }

                                //音频资源
                                var jsonTokenAudioArray = draftInfo["audio_array"];
                                var jsonTokenAudioNameArray = draftInfo["audio_name_array"];
                                // Same pairing rule as for pictures, applied to the audio arrays.
                                if (jsonTokenAudioArray != null && jsonTokenAudioArray.Count() > 0 && jsonTokenAudioNameArray != null && jsonTokenAudioNameArray.Count() > 0 && jsonTokenAudioArray.Count() == jsonTokenAudioNameArray.Count())
                                {
                                    for (int j = 0; j < jsonTokenAudioArray.Count(); j++)
                                    {
                                        var audioUrl = jsonTokenAudioArray[j].ToString();
                                        var audioName = jsonTokenAudioNameArray[j].ToString();
                                        if (!string.IsNullOrEmpty(audioUrl) && !string.IsNullOrEmpty(audioName))
                                        {
                                            listAudio.Add(new DraftDownModel(audioName, audioUrl, dir));
                                        }
                                    }
                                }

                                //草稿资源
                                if (i == 0)
                                {
                                    // Draft files are taken only from the first entry; json_file
                                    // in later entries is ignored. Each element is cast to string
                                    // and empty strings are skipped.
                                    var jsonTokenjsonArray = draftInfo["json_file"];
                                    if (jsonTokenjsonArray != null && jsonTokenjsonArray.Count() > 0)
                                    {
                                        foreach (string item in jsonTokenjsonArray)
                                        {
                                            if (!string.IsNullOrEmpty(item))
                                            {
                                                listJson.Add(item);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 草稿解析成功，准备下载资源");
                    // ListDownFile returns the folder it was given, so draftAddress still holds
                    // the GUID folder for the marker file and the folder opening below.
                    draftAddress = ListDownFile(draftAddress, listPic, listAudio, listJson);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("错误: " + ex.Message);
                    this.Invoke(new Action(() =>
                    {
                        skinButton1.Enabled = true;
                    }));
                    return;
                }
                ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 下载完成: 剪映草稿已成功下载!");
                // Creates an empty file in the GUID folder whose name is the instruction text for
                // the user; the trailing separator on draftAddress puts it inside that folder.
                System.IO.File.WriteAllText(draftAddress + "把当前文件夹放到剪映草稿目录下", "");

                // Creates a second GUID-named folder directly under the configured root, waits one
                // second, then deletes it; Directory.Delete without recursion needs the folder to
                // still be empty.
                var draftPath = config.draftAddress + "/" + Guid.NewGuid().ToString();
                if (!Directory.Exists(draftPath))
                {
                    Directory.CreateDirectory(draftPath);
                }
                // 延迟1秒
                Thread.Sleep(1000);
                Directory.Delete(draftPath);

                // 执行操作打开文件夹
                if (checkOpenDraftFolder == true)
                {
                    // Only runs when the box was checked at the moment of the click.
                    ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 正在打开草稿目录:{draftAddress}");
                    jyHelper.OpenFolder(draftAddress);
                }

                ListLogAdd("[" + DateTime.Now.ToString("HH:mm:ss") + $"] 草稿处理成功，保存至: {draftAddress}");
                // Re-enables the button on the UI thread after everything, including opening the
                // folder, has finished.
                this.Invoke(new Action(() =>
                {
                    skinButton1.Enabled = true;

                }));
            });
            // A background thread does not keep the process alive after the window closes, even
            // mid-download.
            procThread.IsBackground = true;
            procThread.Start();
        }

        /// <summary>
        /// Downloads in a fixed order, one file at a time on the calling worker thread: all audio
        /// into audio, then pictures into img, then draft files into the folder itself. Each file
        /// gets one try plus up to three retries one second apart, so at most four DownFile calls.
        /// Only the string "200" counts as success, and a file that still fails is logged and
        /// skipped, not thrown.
        /// </summary>
        private string ListDownFile(string draftAddress, List<DraftDownModel> listPic, List<DraftDownModel> listAudio, List<string> listJson)
        {
            //根据保存起来的解析地址，解析资源链接
            if (!Directory.Exists(draftAddress))
            {
                // CreateDirectory also creates missing parent folders; the audio and img
                // subfolders are not created here.
                Directory.CreateDirectory(draftAddress);
            }
            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 创建资源目录:{draftAddress}");
            int audioNum = listAudio.Count();
            int picNum = listPic.Count();
            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 检测到音频资源: {audioNum} 个，视频资源: {picNum} 个");

            // The label shows both counters together, and each loop rewrites only its own half
            // while reusing the other's last text. For example, after two of three audio files
            // with five pictures it reads 音频下载进度 2/3 | 视频下载进度 0/5.
            var downLabelLog = $"音频下载进度 0/{audioNum}";
            var downPicLog = $"视频下载进度 0/{picNum}";
            LabLogAdd(downLabelLog + " | " + downPicLog);
            //目录音频下载
            if (listAudio != null && listAudio.Count() > 0)
            {
                for (int i = 0; i < listAudio.Count(); i++)
                {
                    string url = listAudio[i].url;
                    string fileName = listAudio[i].name;
                    ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载音频{i + 1}/{listAudio.Count()}");
                    // A name that resolves outside the audio folder, such as one with ..\
                    // segments, is skipped, but the counter still advances so the label reaches
                    // audioNum.
                    if (!IsInsideFolder(draftAddress + @"\audio", fileName))
                    {
                        ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 文件名无效，已跳过: {fileName}");
                        downLabelLog = $"音频下载进度 {i + 1}/{audioNum}";
                        LabLogAdd(downLabelLog + " | " + downPicLog);
                        continue;
                    }

                    ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载文件: " + url);
                    var downResult = jyHelper.DownFile(url, draftAddress + @"\audio", fileName);
                    // reNum + 1 == 3 marks the last retry, so the max-retry line appears only when
                    // all four attempts failed. The progress counter advances whether or not the
                    // file was saved.
                    if (downResult != "200")
                    {
                        //下载不成功，重试3次
                        for (int reNum = 0; reNum < 3; reNum++)
                        {
                            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 下载失败，1秒后进行第{reNum + 1}次重试:{downResult}");
                            System.Threading.Thread.Sleep(1000);

                            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 第{reNum + 1}次重试下载文件: {url}");
                            downResult = jyHelper.DownFile(url, draftAddress + @"\audio", fileName);
                            if (downResult == "200")
                                break;
                            if (reNum + 1 == 3)
                            {
                                //3次都没下载
                                ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 音频下载失败，已达最大重试次数: 文件下载失败，已达最大重试次数:{downResult}");
                            }
                        }
                    }

                    if (downResult == "200")
                    {
                        ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 文件下载 完成: {fileName}");
                    }

                    downLabelLog = $"音频下载进度 {i + 1}/{audioNum}";
                    LabLogAdd(downLabelLog + " | " + downPicLog);
                }
            }

            //素材图片下载
            if (listPic != null && listPic.Count() > 0)
            {
                for (int i = 0; i < listPic.Count(); i++)
                {
                    string pic_url = listPic[i].url;
                    string fileName = listPic[i].name;
                    ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载图片{i + 1}/{listPic.Count()}");
                    // Same name check, retry and progress rules as the audio loop, aimed at the
                    // img folder.
                    if (!IsInsideFolder(draftAddress + @"\img", fileName))
                    {
                        ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 文件名无效，已跳过: {fileName}");
                        downPicLog = $"视频下载进度 {i + 1}/{picNum}";
                        LabLogAdd(downLabelLog + " | " + downPicLog);
                        continue;
                    }

                    ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载文件: " + pic_url);
                    var downResult = jyHelper.DownFile(pic_url, draftAddress + @"\img", fileName);
                    if (downResult != "200")
                    {
                        //下载不成功，重试3次
                        for (int reNum = 0; reNum < 3; reNum++)
                        {
                            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 下载失败，1秒后进行第{reNum + 1}次重试:{downResult}");
                            System.Threading.Thread.Sleep(1000);

                            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 第{reNum + 1}次重试下载文件: {pic_url}");
                            downResult = jyHelper.DownFile(pic_url, draftAddress + @"\img", fileName);
                            if (downResult == "200")
                                break;
                            if (reNum + 1 == 3)
                            {
                                //3次都没下载
                                ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 图片下载失败，已达最大重试次数: 文件下载失败，已达最大重试次数:{downResult}");
                            }
                        }
                    }

                    if (downResult == "200")
                    {
                        ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 文件下载 完成: {fileName}");
                    }

                    downPicLog = $"视频下载进度 {i + 1}/{picNum}";
                    LabLogAdd(downLabelLog + " | " + downPicLog);
                }
            }

            //草稿资源
            if (listJson != null && listJson.Count() > 0)
            {
                for (int i = 0; i < listJson.Count(); i++)
                {
                    string url = listJson[i];
                    // Draft file names come from the URL itself rather than from a paired name
                    // array and are checked against the GUID folder directly. This loop updates
                    // only the log list, not the progress label.
                    string fileName = jyHelper.GetFileNameFromUrl(url);
                    ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载草稿文件{i + 1}/{listJson.Count()}");
                    if (!IsInsideFolder(draftAddress, fileName))
                    {
                        ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 文件名无效，已跳过: {fileName}");
                        continue;
                    }
                    ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 开始下载文件: " + url);

                    var downResult = jyHelper.DownFile(url, draftAddress, fileName);
                    if (downResult != "200")
                    {
                        //下载不成功，重试3次
                        for (int reNum = 0; reNum < 3; reNum++)
                        {
                            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 下载失败，1秒后进行第{reNum + 1}次重试:{downResult}");
                            System.Threading.Thread.Sleep(1000);

                            ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 第{reNum + 1}次重试下载文件: {url}");
                            downResult = jyHelper.DownFile(url, draftAddress, fileName);
                            if (downResult == "200")
                                break;
                            if (reNum + 1 == 3)
                            {
                                //3次都没下载
                                ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 草稿下载失败，已达最大重试次数: 文件下载失败，已达最大重试次数:{downResult}");
                            }
                        }
                    }

                    if (downResult == "200")
                    {
                        ListLogAdd($"[" + DateTime.Now.ToString("HH:mm:ss") + $"] 文件下载 完成: {fileName}");
                    }
                }
            }
            return draftAddress;
        }
        /// <summary>
        /// Returns true only when folder combined with fileName resolves to a path under folder.
        /// The root gets exactly one trailing separator so a sibling such as D:\d\audio2 does not
        /// match D:\d\audio. For example fileName ..\x.mp3 resolves to D:\d\x.mp3 and fails, and a
        /// rooted fileName replaces folder in Path.Combine, so it passes only if it points inside
        /// folder anyway. Any exception from path handling counts as false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string fileName)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string target = Path.GetFullPath(Path.Combine(folder, fileName));
                return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void ListLogAdd(string msg)
        {
            // Invoke runs the update on the UI thread and blocks the worker until it completes, so
            // log lines appear in call order. Selecting the last item keeps the newest line
            // scrolled into view.
            this.Invoke(new Action(() =>
            {
                list_log.Items.Add(new CCWin.SkinControl.SkinListBoxItem(msg));
                list_log.SelectedIndex = list_log.Items.Count - 1;
            }));
        }
        private void LabLogAdd(string lablog)
        {
            // Replaces the progress text on the UI thread; lab_log is AutoSize, so its width
            // follows the text.
            this.Invoke(new Action(() =>
            {
                lab_log.Text = lablog;
            }));
        }
    }
}
