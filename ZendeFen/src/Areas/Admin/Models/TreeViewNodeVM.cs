/*
 * Holds one tree view node: operation identifiers and text, result identifier and text, plus child
 * and sibling lists of the same type so nodes nest into a tree.
 */
using MELTAFEN.Models;
using System.Collections.Generic;
using VALDEDOR;

namespace ZendeFen.Areas.Admin.Models
{
    public class TreeViewNodeVM
    {
        public TreeViewNodeVM()
        {
            // Both lists start empty, so callers can add nodes without null checks.
            ChildNode = new List<TreeViewNodeVM>();
            BrotherNode = new List<TreeViewNodeVM>();
        }
        public string OpId { get; set; }
        public string OpText { get; set; }
        public string SuccessOpId { get; set; }
        public string FailOpId { get; set; }

        public int ResultId { get; set; }
        public string ResultText { get; set; }

        public TP_Result TP_Result { get; set; }
        public TP_St TP_St { get; set; }
        /// <summary>
        /// Recomputed on each read, so it always equals ResultText.
        /// </summary>
        public string NodeName { get { return GetNodeName(); } }
        public IList<TreeViewNodeVM> ChildNode { get; set; }
        public IList<TreeViewNodeVM> BrotherNode { get; set; }

        public string GetNodeName()
        {
            return ResultText;
        }

        public TP_Result GetTPResult()
        {
            // Looks up by ResultId on every call and does not set the TP_Result property.
            return TP_OpBL.FetchTpResultById(ResultId);
        }
    }
}
