using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Users
{
    public partial class CorporateBL
    {
        /// <summary>The corporate whose GDS DK number is GDSDKNumber (null when none).</summary>
        public static Corporate FetchByGDSDKNumber(string GDSDKNumber)
        {
            using (var db = new STPEntities())
            {
                return db.Corporate.Where(c => c.GDSDKNumber == GDSDKNumber).AsNoTracking().FirstOrDefault();
            }
        }
    }
}
