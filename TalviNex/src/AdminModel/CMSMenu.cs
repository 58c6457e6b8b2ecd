/*
 * Plain data for one CMS menu entry: language, type, name, URL and order. It also holds a
 * reference id, mobile, system and active flags, navigation type, audit fields, an SSO access key
 * and user groups.
 */
using System;

namespace TalviNex.AdminModel
{
    public class CMSMenu
    {
        public int Id { get; set; }
        public int LanguageId { get; set; }
        public string MenuType { get; set; }
        public string MenuName { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// DisplayOrder and ReferenceId are nullable, so an entry may have neither.
        /// </summary>
        public int? DisplayOrder { get; set; }
        public int? ReferenceId { get; set; }
        public bool IsMobile { get; set; }
        public bool IsSystem { get; set; }
        public bool IsActive { get; set; }
        public string NavigationType { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string SSOAccessKey { get; set; }
        public string[] UserGroupList { get; set; }
    }
}
