namespace ZendeFen
{
    /// <summary>One price line per passenger type in Flight's booking reload, an anonymous type in the source: { PaxType, TotalQuantity, BaseFare, Tax, Total }.</summary>
    public class PaxTypeFareLine<TPaxType, TTotalQuantity, TBaseFare, TTax, TTotal>
    {
        public PaxTypeFareLine(TPaxType paxType, TTotalQuantity totalQuantity, TBaseFare baseFare, TTax tax, TTotal total)
        {
            PaxType = paxType;
            TotalQuantity = totalQuantity;
            BaseFare = baseFare;
            Tax = tax;
            Total = total;
        }

        public TPaxType PaxType { get; }
        public TTotalQuantity TotalQuantity { get; }
        public TBaseFare BaseFare { get; }
        public TTax Tax { get; }
        public TTotal Total { get; }
    }
}
