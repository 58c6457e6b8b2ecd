/*
 * Serves the users grid as JSON. The vw_Users query goes through GridCommonSettings with the grid
 * settings, which yields the rows to show and reports the total count. The result is then wrapped
 * with the paging figures and a fixed set of user fields.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using TalviNex;
using System;
using System.Linq;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {
        /// <summary>
        /// Grid of every user in vw_Users, whatever the user type.
        /// </summary>
        public static JsonResult FetchGridData_ALL(GridSettings grid)
        {
            using (STPEntities dc = new STPEntities())
            {
                int total;
                var data = dc.vw_Users.AsQueryable().GridCommonSettings(grid, out total);
                // TotalPages rounds up, so 45 records at PageSize 20 give 3 pages. ContactNo,
                // Phone and Mobile all carry host.Phone. ToArray runs the query before the context
                // is disposed.
                return new JsonResult(new
                {
                    TotalPages = (int)(Math.Ceiling((double)total / (double)grid.PageSize)),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRecords = total,
                    Items = data.Select(host => new
                    {
                        id = host.UserId,
                        UserName = host.UserName,
                        Email = host.Email,
                        UserUniqueId = host.UserUniqueId,
                        UserType = host.UserTypeId,
                        UserTypeName = host.UserTypeName,
                        GroupType = host.GroupType,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        DispName = host.DisplayName,
                        Country_Dial_Code = host.Country_Dial_Code,
                        Area_Dial_Code = host.Area_Dial_Code,
                        ContactNo = host.Phone,
                        Phone = host.Phone,
                        CountryCode = host.CountryCode,
                        Mobile = host.Phone,
                        IsApproved = host.IsApproved
                    }).ToArray()
                });
            }
        }
    }
}
