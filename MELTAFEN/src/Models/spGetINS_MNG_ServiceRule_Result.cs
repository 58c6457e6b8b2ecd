/*
 * Empty subclass: every member it exposes is inherited from its base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class spGetINS_MNG_ServiceRule_Result : spGetINS_MNG_ServiceRuleResult
    {
    }
}
