using System.Linq;

namespace TalviNex
{
    public enum En_CrossSaletype
    {
        /// <summary>
        /// Static will get image and content from DB set in admin panel
        /// </summary>
        Static
    }  
}
