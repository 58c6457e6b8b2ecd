/*
 * Names a nationality group and holds its nationalities as a string array.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class NationalityGroupModel
    {

        public int GroupID { get; set; }

        [Required]
        public string GroupName { get; set; }

        public string[] Nationality { get; set; }

    }
}
