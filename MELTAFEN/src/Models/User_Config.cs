#nullable disable

namespace MELTAFEN.Models
{
    /// <summary>An agent's booking settings (whether a queue code is asked).</summary>
    public partial class User_Config
    {
        public int ConfigID { get; set; }
        public int? AgentID { get; set; }
        public bool? QueueCodeRequired { get; set; }
    }
}
