/*
 * Checks that GetAirLineName names each code of a comma-separated list from the static airline
 * list. An unknown code keeps its place as just the bracketed code.
 */
using global::TalviNex;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace EnterpriseApplications.Tests.TalviNex
{
    /// <summary>
    /// Shares a collection with other tests that replace static data, so they never run at the same
    /// time.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class ResourcesTests
    {
        [Fact]
        public void AnUnknownAirlineInAListKeepsItsPlaceAndTheNamesBeforeIt()
        {
            // The session's language id is set before any name is looked up.
            SessionContext.Start().Session.SetString(En_Session.LanguageId.ToString(), "1");
            OBVATOStaticData.ST_AirLine = new List<Air_Airlines>
            {
                new Air_Airlines { AirlineCode = "EK", AirlineName = "Emirates" },
                new Air_Airlines { AirlineCode = "QR", AirlineName = "Qatar Airways" },
            };

            Assert.Equal("Emirates (EK), (ZZ), Qatar Airways (QR)", Resources.GetAirLineName("EK,ZZ,QR"));
        }
    }
}
