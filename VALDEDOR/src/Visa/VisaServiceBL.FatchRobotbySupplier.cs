/*
 * Looks up a robot record by supplier name and keeps one integer setting from shared
 * configuration.
 */
using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        #region Private Class Variables 
        /// <summary>
        /// Read once per process; an empty or missing setting becomes 0.
        /// </summary>
        private static readonly int Zaldarel_VisaIsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString());
        #endregion
        public static RobotMaster FatchRobotbySupplier(string Supplier)
        {
            using (STPEntities context = new STPEntities())
            {
                // Null when no row matches; with several matches, which row comes back depends on
                // database order.
                return context.RobotMaster.FirstOrDefault(x => x.Supplier == Supplier);
            }

        }
    }
}
