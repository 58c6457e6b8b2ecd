using System.Linq;
using EnterpriseApplications.Tests.ZentaVik;
using Microsoft.AspNetCore.Http;
using TalviNex;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The settings cache and a request session, as the program fills them, for the 010 tests.</summary>
    internal static class ObbeMexTestContext
    {
        public static void Settings(params (string Key, string Value)[] settings)
        {
            OBVATOStaticData.ObvatoConfig = settings.Select(s => new global::MELTAFEN.Models.Config { KeyName = s.Key, Val = s.Value }).ToList();
        }

        public static ISession NewSession()
        {
            return SessionContext.Start().Session;
        }
    }
}
