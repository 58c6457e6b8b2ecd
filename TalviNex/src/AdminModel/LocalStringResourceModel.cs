/*
 * Holds one localized string: a resource name and value for a language id, with two type fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class LocalStringResourceModel
    {
        public string LanguageID { get; set; }
        public string ResourceName { get; set; }
        public string ResourceValue { get; set; }

        public string ResourceType { get; set; }

        public string Type { get; set; }
    }
}
