/*
 * Wraps a list of QCAttributes so it can be passed as one object.
 */
using System.Collections.Generic;
using MELTAFEN.Models;

namespace ZendeFen.Models
{
    public class QCAttributesModel
    {
        public List<QCAttributes> Attributes { get; set; }
    }
}
