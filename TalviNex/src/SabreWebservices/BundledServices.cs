/*
 * Wraps a list of BundledService items; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class BundledServices
    {
        public List<BundledService> BundledService { get; set; }
    }
}
