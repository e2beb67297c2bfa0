// Stand-in for the update and notice server and for the host that serves shared drafts, on 127.0.0.1.
// Usage: StubServer.exe <port> <data folder>
//   POST /check_version  body {"Key": platform, "Value": version}: that platform's entry of releases.json, {} if none
//   POST /notice         notice.json
//   GET  /any/path       the file at that path under the data folder, 404 if none
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("StubServer: http://127.0.0.1:" + args[0] + "/ serves " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(int port, string dataFolder)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    Answer(listener.GetContext(), dataFolder);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private static void Answer(HttpListenerContext context, string dataFolder)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                byte[] body = null;
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/check_version")
                {
                    JObject asked = JObject.Parse(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
                    JObject releases = JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "releases.json")));
                    body = Encoding.UTF8.GetBytes((releases[(string)asked["Key"]] ?? new JObject()).ToString());
                }
                else if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/notice")
                {
                    body = File.ReadAllBytes(Path.Combine(dataFolder, "notice.json"));
                }
                else
                {
                    string file = Path.Combine(dataFolder, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/'));
                    if (File.Exists(file))
                    {
                        body = File.ReadAllBytes(file);
                    }
                }
                response.StatusCode = body == null ? 404 : 200;
                if (body != null)
                {
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("StubServer: " + request.Url + ": " + ex.Message);
                response.StatusCode = 500;
            }
            response.Close();
        }
    }
}
