using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Users
{
    public partial class UserGroupBL
    {
        /// <summary>
        /// Fetch the user group by its id; null when there is none.
        /// </summary>
        public static UserGroup FetchUserGroupById(int UserGroupId)
        {
            using (var db = new STPEntities())
            {
                return db.UserGroup.Where(g => g.Usergroupid == UserGroupId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch the group of the user; null when the user or the group is missing.
        /// </summary>
        public static UserGroup FetchUserGroupByUserId(int UserId)
        {
            using (var db = new STPEntities())
            {
                int? groupId = db.User.Where(u => u.UserId == UserId).Select(u => u.UserGroupid).FirstOrDefault();
                return groupId == null ? null : db.UserGroup.Where(g => g.Usergroupid == groupId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch all user groups
        /// </summary>
        public static List<UserGroup> FetchAll()
        {
            using (var db = new STPEntities())
            {
                return db.UserGroup.OrderBy(g => g.UserGroupName).ToList();
            }
        }
        /// <summary>
        /// Fetch the user groups of a group type (e.g. "WLK", "CRT")
        /// </summary>
        public static List<UserGroup> FetchGroupByGroupType(string GroupType)
        {
            using (var db = new STPEntities())
            {
                return db.UserGroup.Where(g => g.GroupType == GroupType).ToList();
            }
        }
    }
}
