/*
 * A two-property pair of an int cid and a string cname, with no behaviour.
 */
namespace MELTAFEN.Models;

public class Vw_approvaluserlist
{
    public string cname { get; set; }

    public int cid { get; set; }
}
