/*
 * Empty subclass: all of its members come from the base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class spGetAllDateByCms_Package_InOutMaster_Result : spGetAllDateByCms_Package_InOutMasterResult
    {
    }
}
