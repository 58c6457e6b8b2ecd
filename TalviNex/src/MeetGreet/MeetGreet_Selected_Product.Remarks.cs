namespace TalviNex.MeetGreet
{
    public partial class MeetGreet_Selected_Product
    {
        /// <summary>The supplier's remark on the product (e.g. "DXB_BMG" for a product covering every passenger).</summary>
        public string Remark { get; set; }
        /// <summary>The remark the product adds to each passenger it covers.</summary>
        public string ServiceRemark { get; set; }
    }
}
