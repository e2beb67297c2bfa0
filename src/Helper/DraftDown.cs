/*
 * Carries one download entry: a name, a source URL and a target path, all set by the constructor
 * and changeable afterwards.
 */
using System.Windows.Forms;
using LitJson;
using Newtonsoft.Json.Linq;
using jianyingHelper.Helper;

namespace jianyingHelper.Helper
{
    public class DraftDownModel
    {
        public DraftDownModel(string name, string url, string path)
        {
            this.name = name;
            this.url = url;
            this.path = path;
        }

        public string name { get; set; }
        public string url { get; set; }
        public string path { get; set; }
    }
}
