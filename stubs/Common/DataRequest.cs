// Stand-in for the maker's outside Common library: the clients of the order-SMS service and of its
// SQL gateway, which post JSON and read answers of the form {Status, Message, Data}.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Common
{
    public class DataResponse<T>
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }

    public class DataRequest
    {
        public string Key { get; set; }
        public string Secret { get; set; }
        public string URL { get; set; }

        /// <summary>
        /// Runs the SQL on the gateway and gives its rows; an answer that is not "success" throws
        /// with its message.
        /// </summary>
        public DataTable Query(string sql, bool useCache)
        {
            var answer = JObject.Parse(DataRequestNew.Send(URL, JsonConvert.SerializeObject(new { Key, Secret, Sql = sql }), 300000));
            if ((string)answer["Status"] != "success")
            {
                throw new Exception((string)answer["Message"]);
            }
            return answer["Data"].ToObject<DataTable>();
        }
    }

    public class DataRequestNew
    {
        private readonly string _baseUrl;

        public DataRequestNew(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// A call that fails itself (no server, time-out) answers Status "error" with its message.
        /// </summary>
        public DataResponse<T> Post<T>(string path, string json, int timeoutMs)
        {
            try
            {
                return JsonConvert.DeserializeObject<DataResponse<T>>(Send(_baseUrl + path, json, timeoutMs));
            }
            catch (Exception ex)
            {
                return new DataResponse<T> { Status = "error", Message = ex.Message };
            }
        }

        internal static string Send(string url, string json, int timeoutMs)
        {
            var request = WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = timeoutMs;
            byte[] body = Encoding.UTF8.GetBytes(json);
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
