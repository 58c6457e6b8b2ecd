/*
 * Empty derived class: every member it has is inherited from the base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models;

public class Usp_CrossSale_Country_Result : Usp_CrossSale_CountryResult
{
}
