/*
 * Declares an empty admin-area controller relying entirely on AdminBaseController.
 */
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisaDetailsController : AdminBaseController
    {

    }
}
