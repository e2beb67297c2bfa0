// Stand-in for LitJson, which no registry serves: only the members that JianyingHelper calls, handed on to Newtonsoft.Json.
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public class JsonData
    {
        internal readonly JToken Token;

        internal JsonData(JToken token)
        {
            Token = token;
        }

        public int Count
        {
            // On a scalar this gives zero, whereas LitJson's Count throws for non-collections.
            get { return Token.Count(); }
        }

        public JsonData this[int index]
        {
            get { return new JsonData(Token[index]); }
        }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return new JsonData(JToken.Parse(json));
        }

        public static string ToJson(object obj)
        {
            JsonData data = obj as JsonData;
            return data != null ? data.Token.ToString(Formatting.None) : JsonConvert.SerializeObject(obj);
        }
    }
}
