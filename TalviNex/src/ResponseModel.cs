namespace TalviNex
{
    /// <summary>
    /// JSON answer of an admin action: the given value, e.g. "true" or an error text.
    /// </summary>
    public class ResponseModel<T>
    {
        public T Data { get; set; }

        public ResponseModel(T data)
        {
            Data = data;
        }
    }
}
