namespace ZendeFen.Classes
{
    /// <summary>Site-wide ids: the wallet of B2C bookings (setting B2C_WalletId, 0 when unset).</summary>
    public static class SiteIds
    {
        public static int B2cWalletId => ObbeMex.Shared.Value<int>("B2C_WalletId", "0");
    }
}
