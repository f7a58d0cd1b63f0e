using Newtonsoft.Json;

namespace ConcreteCloud.Utility.Helpers
{
    /// <summary>
    /// Static helpers over JSON text, handing on to Newtonsoft.Json.
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        ///     将 JSON 字符串转换为对象；T 为 dynamic 时得到 JObject
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
