using Newtonsoft.Json;

namespace ZentaVik
{
    public static partial class Utility
    {
        /// <summary>
        /// The success reply of an ajax action, in the form of ConvertToJson_Fail: the data the page
        /// reads, a message and the status ("success" when none is given).
        /// </summary>
        public static string ConvertToJson_Success(string data, string message, string status)
        {
            return JsonConvert.SerializeObject(new { Data = data, Message = message, Status = string.IsNullOrEmpty(status) ? "success" : status });
        }
    }
}
