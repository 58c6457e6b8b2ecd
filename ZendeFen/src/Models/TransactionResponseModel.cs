// The Credimax hosted checkout's order answer: the gateway's result for the order, the order
// amount and the receipt and transaction numbers of its last transaction.
using Newtonsoft.Json.Linq;

namespace ZendeFen.Models
{
    public class TransactionResponseModel
    {
        public string Result { get; set; }
        public string OrderAmount { get; set; }
        public string ReceiptNo { get; set; }
        public string TransactionNo { get; set; }

        public static TransactionResponseModel toTransactionResponseModel(string response)
        {
            JObject json = JObject.Parse(response);
            JToken last = (json["transaction"] as JArray)?.LastOrDefault();
            return new TransactionResponseModel
            {
                Result = (string)json["result"],
                OrderAmount = (string)json["amount"],
                ReceiptNo = (string)last?.SelectToken("transaction.receipt"),
                TransactionNo = (string)last?.SelectToken("transaction.id")
            };
        }
    }
}
