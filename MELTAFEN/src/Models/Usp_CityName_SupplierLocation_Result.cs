/*
 * Declares nothing of its own and relies entirely on its base type.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class Usp_CityName_SupplierLocation_Result : Usp_CityName_SupplierLocationResult
{
}
