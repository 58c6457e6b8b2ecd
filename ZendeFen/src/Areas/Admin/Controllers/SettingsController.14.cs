using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
    }
}
