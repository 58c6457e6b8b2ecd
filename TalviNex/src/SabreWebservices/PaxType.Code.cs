namespace TalviNex.SabreWebservices
{
    public partial class PaxType
    {
        /// <summary>The passenger type code as the suppliers write it (ADT, CHD, INF), which the SalamAir fare parser matches on.</summary>
        public string Code { get; set; }
    }
}
