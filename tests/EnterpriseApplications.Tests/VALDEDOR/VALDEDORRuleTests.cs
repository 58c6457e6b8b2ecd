using System.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using TalviNex;
using TalviNex.Report;
using TalviNex.SabreWebservices;
using VALDEDOR;
using VALDEDOR.Report;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// Rules of the business layer that need no server: travel-policy fare checks and the report
    /// grouping. They share the process-wide request and settings.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class VALDEDORRuleTests
    {
        private static void StartRequest(params (string Key, string Val)[] settings)
        {
            var context = new DefaultHttpContext();
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            var session = new DistributedSession(cache, Guid.NewGuid().ToString(), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            context.Features.Set<ISessionFeature>(new SessionFeature { Session = session });
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = context });
            OBVATOStaticData.ObvatoConfig = settings.Select(s => new Config { KeyName = s.Key, Val = s.Val }).ToList();
        }

        private static usp_GetTravelPolicyCheckList_ByCorporate_Result Rule(string attribute, string operation, string value) =>
            new usp_GetTravelPolicyCheckList_ByCorporate_Result { Attribute = attribute, Operation = operation, AttributeValue = value, IsSuccess = true, IsChecked = true };

        [Fact]
        public void Fare_rule_LessThan_passes_only_itineraries_cheaper_than_the_limit()
        {
            StartRequest();
            var rule = Rule(En_CommonAttributes.FareEqualOrLessThan.ToString(), "LessThan", "#500");

            Assert.True(rule.CheckAttributeValueForFlight(new AirResult { NetPrice = 450m }));
            Assert.False(rule.CheckAttributeValueForFlight(new AirResult { NetPrice = 500m }));
        }

        [Fact]
        public void Fare_rule_with_a_value_that_is_not_a_number_does_not_comply()
        {
            StartRequest();
            var rule = Rule(En_CommonAttributes.FareEqualOrLessThan.ToString(), "LessThanOrEqualTo", "#abc");

            Assert.False(rule.CheckAttributeValueForFlight(new AirResult { NetPrice = 1m }));
        }

        [Fact]
        public void Report_grouped_by_a_column_gets_a_header_its_rows_and_a_subtotal_per_group()
        {
            StartRequest();
            // The layout as the column editor stores it: the row marked GroupBy = TRUE names the
            // column to group on.
            var layout = new DataTable();
            foreach (string c in new[] { "SrNo", "ColumnName", "Show", "Total", "SortOrder", "SortDirection", "GroupBy", "ColumnOrder" })
                layout.Columns.Add(c);
            layout.Rows.Add("1", "Airline", "TRUE", "FALSE", "-1", "ASC", "TRUE", "");
            layout.Rows.Add("2", "Amount", "TRUE", "TRUE", "-1", "ASC", "FALSE", "");
            STPSessionHelper.SessionHelper.SetObjectAsJson("Sales:Columns", layout);

            var data = new DataTable();
            data.Columns.Add("Amount", typeof(decimal));
            data.Columns.Add("Airline", typeof(string));
            data.Rows.Add(100m, "EK");
            data.Rows.Add(50m, "QR");
            data.Rows.Add(25m, "EK");
            var mdl = new ReportView_mdl { ReportName = "Sales", colToSum = "Amount", Columns = new List<ReportColumns_mdl>() };

            DataTable result = ReportHelperBL.GetGroupByData(mdl, data).DataTableData;

            var firstColumn = result.Rows.Cast<DataRow>().Select(r => r[0] is DBNull ? "" : r[0].ToString()).ToList();
            Assert.Equal(new[] { "EK", "", "", "Total (EK)", "QR", "", "Total (QR)" }, firstColumn.Take(7));
            Assert.Equal(125m, Convert.ToDecimal(result.Rows[3]["Amount"]));
            Assert.Equal(50m, Convert.ToDecimal(result.Rows[6]["Amount"]));
        }
    }
}
