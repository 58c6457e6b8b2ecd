/*
 * An empty subclass, so it exposes exactly its base type's members.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class Usp_CityCode_SupplierLocation_Result : Usp_CityCode_SupplierLocationResult
{
}
