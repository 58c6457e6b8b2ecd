namespace TalviNex
{
    /// <summary>The parts of a stored card's UI key, in their order: "key|width|height|allow iframes".</summary>
    public enum PaymentParameters
    {
        CARD_UI_KEY,
        WIDTH,
        HEIGHT,
        ALLOW_IFRAMES
    }
}
