/*
 * Returns the Cms_Constant rows whose Type equals the given string, using a new STPEntities
 * context for each call; a type with no rows yields an empty list.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;


namespace VALDEDOR.CMS
{
    public class Cms_ConstantBAL
    {
        /// <summary>
        /// List all Record
        /// </summary>
        /// <returns></returns>
        public List<Cms_Constant> SelectAll(string Type)
        {
            using (var db = new STPEntities())
            {
                return db.Cms_Constant.Where(m => m.Type == Type).ToList();
            }
        }

    }
}
