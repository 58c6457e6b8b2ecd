/*
 * Holds one master reference entry of a given type with an optional parent reference and audit
 * fields. It also carries a per-language value and display text, and optional generic and generic
 * parent ids.
 */
using System;

namespace TalviNex.AdminModel
{
    public class MasterModelView
    {
        public int MasterId { get; set; }

        public string Type { get; set; }


        public Int32? ParentReferenceId { get; set; }


        public string ReferenceValue { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string ModifiedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }


        public int MasterLanguageId { get; set; }

        public Int32? LanguageId { get; set; }


        public string Value { get; set; }


        public string DisplayText { get; set; }


        public int? GenericId { get; set; }
        public int? GenericParentId { get; set; }
    }
}
