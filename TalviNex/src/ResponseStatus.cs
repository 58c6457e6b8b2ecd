namespace TalviNex
{
    /// <summary>
    /// JSON status of an admin action: "true", "false" or an error text.
    /// </summary>
    public class ResponseStatus<T>
    {
        public T Status { get; set; }

        public ResponseStatus(T status)
        {
            Status = status;
        }
    }
}
