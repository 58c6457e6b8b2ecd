using TalviNex;

namespace ZendeFen.Models
{
    /// <summary>The forms of payment (payment plans) offered on the booking page.</summary>
    public class CardInfo
    {
        public GetPlanRS FOP { get; set; }
    }
}
