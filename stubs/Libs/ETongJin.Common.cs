// Stand-in for ETongJin.Common, which was never published: only the HTTP helper that JianyingHelper calls.
using System.Net;
using System.Text;

namespace ETongJin.Common
{
    public class Thief
    {
        public string Get(string url)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.DownloadString(url);
            }
        }

        public string Post(string url, string data)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.UploadString(url, data);
            }
        }
    }
}
