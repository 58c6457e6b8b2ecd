/*
 * Checks UDIDMasterBL.Exists, which decides whether a UDID pair would duplicate a stored rule. It
 * works purely on the lists passed in, with no session or database, so this class joins no shared
 * collection.
 */
using MELTAFEN.Models;
using VALDEDOR;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// The duplicate check UDIDMasterController.SaveUDIDMaster and the flight QC save make before
    /// storing a UDID pair.
    /// </summary>
    public class UDIDMasterTests
    {
        /// <summary>
        /// Both rules belong to corporate "12" with UDID 5 and value "Sales"; rule 1 pairs it with
        /// attribute 7, and rule 2 with attribute 9.
        /// </summary>
        private static readonly List<DynamicUDIDMaster> Stored = new List<DynamicUDIDMaster>
        {
            new DynamicUDIDMaster { RuleId = 1, Corporate = "12", UDID = 5, UDIDValue = "Sales", UDIDSET = 7, UDIDSETValue = "CC-100" },
            new DynamicUDIDMaster { RuleId = 2, Corporate = "12", UDID = 5, UDIDValue = "Sales", UDIDSET = 9, UDIDSETValue = "note" },
        };

        /// <summary>
        /// The caption types decide how attribute 7 (a dependent dropdown) and attribute 9 (a
        /// conditional text box) are checked.
        /// </summary>
        private static readonly List<QCAttribute> Attributes = new List<QCAttribute>
        {
            new QCAttribute { AttributeId = 7, CaptionType = "DependentDropdown" },
            new QCAttribute { AttributeId = 9, CaptionType = "ConditionalTextBox" },
        };

        [Fact]
        public void A_pair_is_a_duplicate_only_with_the_same_values_and_another_rule()
        {
            // Spaces and letter case are ignored: " sales " and "cc-100" match rule 1. A different
            // child value or a different corporate is no duplicate.
            Assert.True(UDIDMasterBL.Exists(Attributes, Stored, "12", 5, " sales ", 7, "cc-100"));
            Assert.False(UDIDMasterBL.Exists(Attributes, Stored, "12", 5, "Sales", 7, "CC-200"));
            Assert.False(UDIDMasterBL.Exists(Attributes, Stored, "13", 5, "Sales", 7, "CC-100"));
            // Saving rule 1 itself unchanged is no duplicate.
            Assert.False(UDIDMasterBL.Exists(Attributes, Stored, "12", 5, "Sales", 7, "CC-100", 1));
        }

        [Fact]
        public void A_conditional_text_box_allows_one_pair_per_parent_value()
        {
            // Attribute 9 already has a pair under "Sales" (rule 2), so any second text under that
            // parent is a duplicate. The parent "Marketing" has none, so the same text is allowed
            // there.
            Assert.True(UDIDMasterBL.Exists(Attributes, Stored, "12", 5, "Sales", 9, "another note"));
            Assert.False(UDIDMasterBL.Exists(Attributes, Stored, "12", 5, "Marketing", 9, "another note"));
        }
    }
}
