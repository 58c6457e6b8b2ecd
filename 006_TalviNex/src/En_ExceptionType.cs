namespace TalviNex
{
    public enum En_ExceptionType
    {
        //Response contain Keyword
        ResponseContain=0,
        /// <summary>
        /// Values 0 to 4 are explicit.
        /// </summary>
        RequestExecution = 1, UserDefine = 2, Technical = 3, RequestBuild = 4,
        CustomizeError,
        SellError,
        BookingError
    }
}
