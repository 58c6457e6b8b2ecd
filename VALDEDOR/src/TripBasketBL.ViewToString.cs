/*
 * Renders a Razor view with a model into a string for the calling controller. It picks the view
 * copy by the session user's role, finds the view by path or by name, renders it into a
 * StringWriter and returns the text. A missing view or a render error yields a message string
 * instead of an exception.
 */
using System;
using System.IO;
using STPSessionHelper;
using TalviNex;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR
{
    public static partial class TripBasketBL
    {
        /// <summary>
        /// Extension method, called as controller.viewtostring(name, model). It leaves the model
        /// set on that controller's ViewData.
        /// </summary>
        public static string viewtostring(this Controller controller, string viewName, object model)
        {
            // Users without a user group, or outside the listed admin, agency and corporate roles,
            // are sent to the non-LORRADEX copy of the view by removing the "/LORRADEX/" segment.
            if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.User_UserGroup_Code.ToString()) == null || (!CommonBL.Is_TCUser() && !CommonBL.Is_Subagenct() && !CommonBL.Is_CorporateAdmin() && !CommonBL.Is_CorporateTraveler() && !CommonBL.Is_SubagencyAdmin() && !CommonBL.Is_Superadmin() && !CommonBL.Is_DevAdmin()))
            {
                // For example, "~/Views/LORRADEX/Trip.cshtml" becomes "~/Views/Trip.cshtml".
                viewName = viewName.Replace("/LORRADEX/", "/");
            }
            // The ViewContext below renders from this ViewData, so the model must be set before
            // rendering.
            controller.ViewData.Model = model;
            using (var sw = new StringWriter())
            {
                try
                {
                    var viewEngine = controller.HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                    ViewEngineResult viewResult = null;

                    // A name ending in .cshtml is taken as a path for GetView. Any other name is
                    // searched for by FindView in the controller's view locations.
                    if (viewName.EndsWith(".cshtml"))
                    {
                        viewResult = viewEngine.GetView(viewName, viewName, false);
                    }
                    else
                    {
                        viewResult = viewEngine.FindView(controller.ControllerContext, viewName, false);
                    }

                    if (!viewResult.Success)
                    {
                        // This text is returned as the result, not thrown, so callers receive it
                        // as if it were rendered output.
                        return $"A view with the name '{viewName}' could not be found";
                    }


                    ViewContext viewContext = new ViewContext(

                        controller.ControllerContext,
                        viewResult.View,
                        controller.ViewData,
                        controller.TempData,
                        sw,
                        new HtmlHelperOptions()
                    );

                    // Blocks on the async render so the method can stay synchronous. The writer
                    // holds the full output only after this returns.
                    viewResult.View.RenderAsync(viewContext).GetAwaiter().GetResult();
                    return sw.GetStringBuilder().ToString();

                }
                catch (Exception ex)
                {
                    Log.Error("Error in Viewtostring viewName " + viewName, ex);
                    // The error is logged and returned as text that starts with "Failed - ".
                    return "Failed - " + ex.Message;
                }
            }
        }
    }
}
