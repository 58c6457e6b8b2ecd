/*
 * Holds one statement row: an id, a non-nullable OperationId that ties it to an operation, and
 * strings for the attribute, operation, value and trip details.
 */
using System;

namespace MELTAFEN.Models
{
    public class OperationsStatement
    {
        public int StatementId { get; set; }
        public int OperationId { get; set; }
        public string Attribute { get; set; }
        public string Operation { get; set; }
        public string AttributeValue { get; set; }
        public string TripType { get; set; }
        public string AirLine { get; set; }
        public string TravelClass { get; set; }
        public string Destination { get; set; }
    }
}
