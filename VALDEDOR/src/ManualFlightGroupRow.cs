/*
 * Holds one six-value grid row, each value in a get-only property that only the constructor sets,
 * so a row never changes after creation. Giving every property its own type parameter lets the
 * class carry whatever column types the grid uses.
 */
namespace VALDEDOR
{
    /// <summary>Row of the manual flight group grid, an anonymous type in the source.</summary>
    public class ManualFlightGroupRow<TManualFlightGroupId, TOutBoundId, TInBoundId, TIsActive, TOutBoundTemplate, TInBoundTemplate>
    {
        /// <summary>
        /// The arguments follow the property names and order, and "this." separates each property
        /// from the parameter of the same name.
        /// </summary>
        public ManualFlightGroupRow(TManualFlightGroupId ManualFlightGroupId, TOutBoundId OutBoundId, TInBoundId InBoundId, TIsActive IsActive, TOutBoundTemplate OutBoundTemplate, TInBoundTemplate InBoundTemplate)
        {
            this.ManualFlightGroupId = ManualFlightGroupId;
            this.OutBoundId = OutBoundId;
            this.InBoundId = InBoundId;
            this.IsActive = IsActive;
            this.OutBoundTemplate = OutBoundTemplate;
            this.InBoundTemplate = InBoundTemplate;
        }

        public TManualFlightGroupId ManualFlightGroupId { get; }
        public TOutBoundId OutBoundId { get; }
        public TInBoundId InBoundId { get; }
        public TIsActive IsActive { get; }
        public TOutBoundTemplate OutBoundTemplate { get; }
        public TInBoundTemplate InBoundTemplate { get; }
    }
}
