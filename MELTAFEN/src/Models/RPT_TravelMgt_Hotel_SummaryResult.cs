/*
 * Holds one row of a month-by-month hotel summary keyed by service and criteria. Every month
 * column and YRD is a string, so the values arrive as text rather than as numbers.
 */
namespace MELTAFEN.Models;

public partial class RPT_TravelMgt_Hotel_SummaryResult
{
    public string Service { get; set; }

    public string Criteria { get; set; }

    public string Jan { get; set; }

    public string Feb { get; set; }

    public string Mar { get; set; }

    public string Apr { get; set; }

    public string May { get; set; }

    public string Jun { get; set; }

    public string Jul { get; set; }

    public string Aug { get; set; }

    public string Sep { get; set; }

    public string Oct { get; set; }

    public string Nov { get; set; }

    public string Dec { get; set; }

    /// <summary>
    /// Binds by name to a column called YRD. It is text like the month columns.
    /// </summary>
    public string YRD { get; set; }
}
