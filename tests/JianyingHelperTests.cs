/*
 * Runs the helper's update check, notice fetch, draft-path dialog and draft creation against the
 * stub server, which runs in the same process on a free loopback port over a temporary data
 * folder. xUnit builds one ServerFixture for the test class. The fixture points jyHelper.hosturl
 * at the server, writes notice.json and saves the user's current AppConfig, which Dispose writes
 * back before deleting the folder. Tests rewrite files in that shared folder before each request
 * and share the static hosturl and config file, so they must run one after another, as the
 * assembly attribute requires.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using jianyingHelper.Helper;
using jianyingHelper.view.draftpath;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jianyingHelper.Tests
{
    // 服务器替身在临时数据目录上运行；测试结束后恢复用户原来的草稿路径配置
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The Guid keeps each run's data folder apart from any other run's.
        /// </summary>
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "jyhelper-" + Guid.NewGuid());
        public readonly string Host;
        /// <summary>
        /// This is read when the fixture is built, before any test saves a config, so Dispose
        /// restores the user's real draft path.
        /// </summary>
        private readonly AppConfig savedConfig = AppConfigManager.LoadConfig();

        public ServerFixture()
        {
            Directory.CreateDirectory(DataFolder);
            // Binding to port 0 makes the OS assign a free port. The probe is stopped so the
            // server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StubServer.Program.Start(port, DataFolder);
            Host = "http://127.0.0.1:" + port;
            jyHelper.hosturl = Host;
            // 测试宿主的启动目录不是程序目录：版本号读自随程序输出的 c/config/config.xml
            jyHelper.strUpdateXmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "c", "config", "config.xml");
            Write("notice.json", "{\"message\": \"今日公告\", \"url\": \"" + Host + "/notice.html\"}");
        }

        public void Write(string name, string text)
        {
            // Creates parent folders, so nested names such as "d/a.mp3" work.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(DataFolder, name)));
            File.WriteAllText(Path.Combine(DataFolder, name), text);
        }

        public void Dispose()
        {
            AppConfigManager.SaveConfig(savedConfig);
            Directory.Delete(DataFolder, true);
        }
    }

    public class JianyingHelperTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public JianyingHelperTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void UpdateCheckComparesServerVersionWithConfigVersion()
        {
            string url = "";
            // Server version 2 is expected to give an update and version 1 none. This only holds
            // while the version in the shipped config.xml is at least 1 and below 2.
            server.Write("releases.json", "{\"win\": {\"version\": 2, \"url\": \"" + server.Host + "/v2.zip\"}}");
            Assert.True(jyHelper.IsUpdateApp(ref url));
            Assert.Equal(server.Host + "/v2.zip", url);

            server.Write("releases.json", "{\"win\": {\"version\": 1, \"url\": \"" + server.Host + "/v1.zip\"}}");
            Assert.False(jyHelper.IsUpdateApp(ref url));

            // An entry that is an array rather than an object must give false, not throw.
            server.Write("releases.json", "{\"win\": [2]}");
            Assert.False(jyHelper.IsUpdateApp(ref url));
            server.Write("noapp.xml", "<configuration/>");
            // A config without the key is expected to give an empty string.
            Assert.Equal("", jyHelper.GetConfigValue(Path.Combine(server.DataFolder, "noapp.xml"), "version"));
        }

        [Fact]
        public void IndexShowsServerNotice()
        {
            string message = "", url = "";
            Assert.True(jyHelper.GetWebWords(ref message, ref url));
            Assert.Equal(server.Host + "/notice.html", url);
            using (Index index = new Index())
            {
                Assert.Equal("今日公告", index.Controls["lab_web"].Text);
            }

            // Usually nothing listens on loopback port 1, so both calls are expected to fail and
            // return false. The finally block restores hosturl for the other tests.
            jyHelper.hosturl = "http://127.0.0.1:1";
            try
            {
                Assert.False(jyHelper.IsUpdateApp(ref url));
                Assert.False(jyHelper.GetWebWords(ref message, ref url));
            }
            finally
            {
                jyHelper.hosturl = server.Host;
            }
        }

        [Fact]
        public void DraftPathDialogSavesFolder()
        {
            string folder = Path.Combine(server.DataFolder, "草稿");
            using (SetDraftPath dialog = new SetDraftPath())
            {
                // The dialog's Controls are looked up by designer name, so renaming a control
                // breaks these tests.
                dialog.Show();
                dialog.Controls["txt_draftpath"].Text = folder;
                ((Button)dialog.Controls["btn_save"]).PerformClick();
            }
            // A fresh dialog must then prefill the saved folder from the config.
            Assert.Equal(folder, AppConfigManager.LoadConfig().draftAddress);
            using (SetDraftPath dialog = new SetDraftPath())
            {
                Assert.Equal(folder, dialog.Controls["txt_draftpath"].Text);
            }
        }

        [Fact]
        public void CreateDraftDownloadsFilesSkipsEscapingNamesAndLogsFailures()
        {
            string h = server.Host + "/d/";
            server.Write("d/a.mp3", "audio");
            server.Write("d/b.png", "image");
            server.Write("d/c.png", "image2");
            server.Write("d/draft_content.json", "{}");
            // Both entries use dir "d" and so share one draft folder. missing.mp3 returns 404, so
            // it exhausts its retries. The a.mp3 URL saved as "../x.mp3" would land in the draft
            // root (audio/../x.mp3) and must be skipped.
            server.Write("d/draft.json", "[{\"dir\": \"d\", "
                + "\"audio_array\": [\"" + h + "missing.mp3\", \"" + h + "a.mp3\", \"" + h + "a.mp3\"], \"audio_name_array\": [\"missing.mp3\", \"../x.mp3\", \"a.mp3\"], "
                + "\"pic_array\": [\"" + h + "b.png\"], \"pic_name_array\": [\"b.png\"], \"json_file\": [\"" + h + "draft_content.json\"]}, "
                + "{\"dir\": \"d\", \"pic_array\": [\"" + h + "c.png\"], \"pic_name_array\": [\"c.png\"]}]");
            string drafts = Path.Combine(server.DataFolder, "drafts");
            Directory.CreateDirectory(drafts);
            AppConfigManager.SaveConfig(new AppConfig { draftAddress = drafts });

            using (Index index = new Index())
            {
                index.Show();
                // The random_draft_id query carries the URL of draft.json itself.
                index.Controls["txt_drafturl"].Text = server.Host + "/share?random_draft_id=" + h + "draft.json";
                Button create = (Button)index.Controls["skinButton1"];
                create.PerformClick();
                // Waits up to 60 seconds while the create button stays disabled, pumping messages
                // so work posted back to the form can run.
                DateTime until = DateTime.Now.AddSeconds(60);
                while (!create.Enabled && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                string[] log = ((ListBox)index.Controls["list_log"]).Items.Cast<object>().Select(item => item.ToString()).ToArray();
                Assert.Contains(log, line => line.Contains("音频下载失败，已达最大重试次数"));
                Assert.Contains(log, line => line.Contains("文件名无效，已跳过: ../x.mp3"));
                Assert.Contains("草稿处理成功，保存至: ", log.Last());
            }

            // Single asserts that both entries went into exactly one draft folder.
            string draft = Directory.GetDirectories(drafts).Single();
            Assert.Equal("audio", File.ReadAllText(Path.Combine(draft, "audio", "a.mp3")));
            Assert.Equal("image", File.ReadAllText(Path.Combine(draft, "img", "b.png")));
            Assert.Equal("image2", File.ReadAllText(Path.Combine(draft, "img", "c.png")));
            Assert.Equal("{}", File.ReadAllText(Path.Combine(draft, "draft_content.json")));
            Assert.True(File.Exists(Path.Combine(draft, "把当前文件夹放到剪映草稿目录下")));
            // This is where "../x.mp3" would have resolved from the audio folder.
            Assert.False(File.Exists(Path.Combine(draft, "x.mp3")));
        }
    }
}
