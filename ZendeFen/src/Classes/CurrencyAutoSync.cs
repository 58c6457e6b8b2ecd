/*
 * Refreshes exchange rates for all auto-synced currency pairs, sending one rate request per base
 * currency and saving once at the end. It then reloads the in-memory currency list that other code
 * reads from OBVATOStaticData. A failed reply for one base currency is logged and skipped. Any
 * exception aborts the run before saving and is reported in the returned text.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net.Http;
using ZentaVik;

namespace ZendeFen.Classes
{
    /// <summary>
    /// Hangfire job "Tasks-CurrencyAutoSync": reads the latest rates from the Fixer rates service
    /// (Currency_Fixer_Url, Currency_Fixer_AccessKey) and writes them to every CurrencyMaster row
    /// whose StopAutoSync is not set; Rate is the ToCurrency amount for one FromCurrency.
    /// </summary>
    public class CurrencyAutoSync
    {
        public static string CurrencyAutoSyncData(string message)
        {
            int updated = 0;
            try
            {
                using (STPEntities db = new STPEntities())
                using (HttpClient client = new HttpClient())
                {
                    // Rows are loaded first and filtered in memory. A StopAutoSync of "1", or
                    // "true" in any case, excludes a row; null or any other value keeps it.
                    var rows = db.CurrencyMaster.ToList().Where(c => c.StopAutoSync != "1" && !string.Equals(c.StopAutoSync, "true", StringComparison.OrdinalIgnoreCase)).ToList();
                    foreach (var group in rows.GroupBy(c => c.FromCurrency.ToUpper()))
                    {
                        // Pairs are grouped by upper-cased base, so USD→EUR, usd→GBP and USD→EUR
                        // make one request for base USD with symbols "EUR,GBP".
                        string symbols = string.Join(",", group.Select(c => c.ToCurrency.ToUpper()).Distinct());
                        string url = ObbeMex.Shared.Value("Currency_Fixer_Url").TrimEnd('/') + "/latest?access_key=" + Uri.EscapeDataString(ObbeMex.Shared.Value("Currency_Fixer_AccessKey"))
                            + "&base=" + Uri.EscapeDataString(group.Key) + "&symbols=" + Uri.EscapeDataString(symbols);
                        JObject reply = JObject.Parse(client.GetStringAsync(url).Result);
                        if (reply["success"]?.Value<bool>() != true || reply["rates"] == null)
                        {
                            Log.Error("CurrencyAutoSync: no rates for " + group.Key + ": " + reply["error"]);
                            continue;
                        }
                        foreach (CurrencyMaster row in group)
                        {
                            // A target missing from the reply leaves that row's rate unchanged and
                            // uncounted.
                            var rate = reply["rates"][row.ToCurrency.ToUpper()];
                            if (rate == null)
                                continue;
                            row.Rate = rate.Value<decimal>();
                            row.ModifiedOn = DateTime.Now;
                            row.ModifiedBy = "CurrencyAutoSync";
                            updated++;
                        }
                    }
                    // Because saving happens once, a network or parse failure in any group also
                    // loses the updates made for earlier groups.
                    db.SaveChanges();
                    TalviNex.OBVATOStaticData.ObvatoCurrencyMaster = db.CurrencyMaster.ToList();
                }
                // The count is appended to the caller's prefix, so "Sync: " becomes "Sync: 3
                // currency rates updated."
                return message + updated + " currency rates updated.";
            }
            catch (Exception ex)
            {
                Log.Error("Error in CurrencyAutoSync.CurrencyAutoSyncData", ex);
                return message + ex.Message;
            }
        }
    }
}
