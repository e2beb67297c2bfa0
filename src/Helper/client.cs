/*
 * Fetches a URL with GET, parses the body as a JSON object and prints two of its properties. Each
 * call creates and disposes its own HttpClient. Network errors, non-success statuses and
 * non-object bodies are printed, not thrown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jianyingHelper.Helper
{
    public class client
    {
        public async Task ParseDynamicJsonAsync(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    // 发送GET请求并获取响应
                    string jsonResponse = await client.GetStringAsync(url);

                    // 使用Newtonsoft.Json动态解析JSON
                    dynamic dynamicObject = JObject.Parse(jsonResponse);

                    // 访问动态对象的属性
                    Console.WriteLine($"属性1: {dynamicObject.Property1}");
                    // Through dynamic, a property that is missing reads as null and prints as an
                    // empty value.
                    Console.WriteLine($"属性2: {dynamicObject.Property2}");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("错误: " + ex.Message);
                }
            }
        }
    }
}
