/*
 * Collects an operator's id, user name, display name, password and its confirmation; every field
 * but the id is required.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class OperatorsModel
    {
        public Guid Id { get; set; }


        [Required]
        public string UserName { get; set; }


        [Required]
        public string DisplayName { get; set; }


        [Required]
        public string Password { get; set; }


        [Required]
        public string ConfirmPassword { get; set; }


    }
}
