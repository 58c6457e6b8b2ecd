namespace TalviNex
{
    /// <summary>
    /// Session keys and the card query of the flight booking pages (QC attributes, add passengers,
    /// confirm booking).
    /// </summary>
    public static class Constatnts
    {
        public const string SEARCH_REQUEST = "SEARCH_REQUEST";
        public const string LOGIN_RESPONSE = "LOGIN_RESPONSE";
        public const string BOOK_MODEL = "BOOK_MODEL";
        public const string APPAX = "APPAX";
        public const string Markup_New = "Markup_New";
        public const string Active_QCAttributes = "Active_QCAttributes";
        public const string CreditCardFee = "CreditCardFee";
        public const string PassportDetailsRawSession_Key = "PassportDetailsRaw";
        public const string DOBRawSession_Key = "DOBDetailsRaw";
        /// <summary>The searchType of a flight-only search (else flights with other products).</summary>
        public const string AIR_SEARCH_TYPE_FLIGHT = "Flight";
        /// <summary>The stored payment cards, as one JSON text.</summary>
        public const string SEARCH_ALLCARDS = "SELECT * FROM WLCardPayment FOR JSON PATH";
    }
}
