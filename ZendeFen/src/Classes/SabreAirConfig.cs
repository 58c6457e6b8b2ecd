namespace ZendeFen.Classes
{
    /// <summary>Sabre settings the booking page passes on: the GDR address and whether AP data is online.</summary>
    public static class SabreAirConfig
    {
        public static string GDRUrl => ObbeMex.Shared.Value("Sabre_GDRUrl");

        public static bool IsApdataOnline => ObbeMex.Shared.Value("Sabre_IsApdataOnline") == "1";
    }
}
