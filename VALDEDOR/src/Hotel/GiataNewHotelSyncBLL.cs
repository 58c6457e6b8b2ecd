/*
 * Inserts or updates hotel records in the GiataHotel table from the list that GiataNewHotelSync
 * fetches. Execute loops over the hotels and calls UpsertHotel for each one. UpsertHotel opens one
 * connection, counts rows with the same GiataHotelId, and then either updates those rows or
 * inserts a new one. Both SQL paths get their shared parameters from AddCommonParams, and only the
 * insert adds a creation time. All rows in one run use a single UTC timestamp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TalviNex.Hotel;
using ZentaVik;
using Microsoft.Extensions.Configuration;
using ObbeMex.Hotel;

namespace VALDEDOR.Hotel
{
    public class GiataNewHotelSyncBLL
    {
        /// <summary>
        /// Decrypts the named connection string from configuration. A new connection is built from
        /// it for each hotel.
        /// </summary>
        private string GetConnectionString()
        {
            string encrypted = ConfigurationAccessor.Configurations.GetConnectionString("OpendbSTPWSELP");
            return ConnectionStringProtector.Decrypt(encrypted);
        }

        /// <summary>
        /// Logs the start, fetches the hotels, upserts each one, and logs the insert and update
        /// totals.
        /// </summary>
        public void Execute()
        {
            Log.Info("GiataNewHotelSyncBLL started.");

            List<GiataHotelPropertyDto> hotels;
            // If fetching or parsing fails, the run stops here and nothing is written.
            try
            {
                var service = new GiataNewHotelSync();
                hotels = service.FetchNewHotels();
            }
            catch (Exception ex)
            {
                Log.Error("GiataNewHotelSyncBLL: API/parse failure. " + ex.Message, ex);
                return;
            }

            // A null result and an empty result both end the run with an info log.
            if (hotels == null || hotels.Count == 0)
            {
                Log.Info("GiataNewHotelSyncBLL: no hotels returned.");
                return;
            }

            // A hotel whose upsert throws is logged and counted in neither total.
            int inserted = 0, updated = 0;
            // The same UTC timestamp is passed to every upsert in this run.
            DateTime now = DateTime.UtcNow;

            foreach (var h in hotels)
            {
                try
                {
                    // UpsertHotel returns true when it inserted a row and false when it updated
                    // existing rows.
                    bool isInserted = UpsertHotel(h, now);
                    if (isInserted) inserted++; else updated++;
                }
                catch (Exception ex)
                {
                    Log.Error($"GiataNewHotelSyncBLL: error upserting giataId={h.GiataHotelId}. {ex.Message}", ex);
                }
            }

            Log.Info($"GiataNewHotelSyncBLL completed. Records inserted: {inserted}, Records updated: {updated}");
        }

        /// <summary>
        /// Opens one connection and uses it for both the existence check and the write. The using
        /// declaration closes it when the method returns or throws. Exceptions pass to the catch in
        /// Execute.
        /// </summary>
        private bool UpsertHotel(GiataHotelPropertyDto h, DateTime now)
        {
            using var conn = new SqlConnection(GetConnectionString());
            conn.Open();

            // Check existence
            bool exists;
            using (var chk = new SqlCommand(
                "SELECT COUNT(1) FROM [dbo].[GiataHotel] WHERE [GiataHotelId] = @GiataHotelId", conn))
            {
                chk.Parameters.Add("@GiataHotelId", SqlDbType.Int).Value = h.GiataHotelId;
                // COUNT(1) comes back as an int, so the cast holds. Any count above zero,
                // including duplicate rows, takes the update path, which rewrites every row that
                // matches the id.
                exists = (int)chk.ExecuteScalar() > 0;
            }

            if (exists)
            {
                ExecuteUpdate(conn, h, now);
                return false;
            }

            ExecuteInsert(conn, h, now);
            return true;
        }

        /// <summary>
        /// Overwrites every listed column from the DTO, so a null field in the DTO clears the
        /// stored value to NULL. CreatedDateTime is not touched here.
        /// </summary>
        private void ExecuteUpdate(SqlConnection conn, GiataHotelPropertyDto h, DateTime now)
        {
            // Rezlive is in this SET list, so an existing row takes the provider's current Rezlive value.
            using var cmd = new SqlCommand(@"
                UPDATE [dbo].[GiataHotel] SET
                    [HotelName]        = @HotelName,
                    [GiataCityId]      = @GiataCityId,
                    [Address1]         = @Address1,
                    [Address2]         = @Address2,
                    [Langitude]        = @Langitude,
                    [Lattitude]        = @Lattitude,
                    [Email]            = @Email,
                    [Phone]            = @Phone,
                    [Fax]              = @Fax,
                    [URL]              = @URL,
                    [Iceportal]        = @Iceportal,
                    [DOTW]             = @DOTW,
                    [GTA]              = @GTA,
                    [HotelBeds]        = @HotelBeds,
                    [LOH]              = @LOH,
                    [GTE]              = @GTE,
                    [VaiCom]           = @VaiCom,
                    [RateHawk]           = @RateHawk,
                    [TBO]              = @TBO,
                    [HotelRack]        = @HotelRack,
                    [Ibyta]            = @Ibyta,
                    [Rezlive]          = @Rezlive,
                    [TravelPortHotel]  = @TravelPortHotel,
                    [StarRating]       = @StarRating,
                    [CountryCode]      = @CountryCode,
                    [Iata]             = @Iata,
                    [UpdatedDatetime]  = @UpdatedDatetime
                WHERE [GiataHotelId]  = @GiataHotelId", conn);

            // The helper also adds @GiataHotelId, which the WHERE clause uses to find the rows.
            AddCommonParams(cmd, h, now);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds a row holding every mapped column plus both timestamps, using the connection the
        /// caller already opened.
        /// </summary>
        private void ExecuteInsert(SqlConnection conn, GiataHotelPropertyDto h, DateTime now)
        {
            using var cmd = new SqlCommand(@"
                INSERT INTO [dbo].[GiataHotel]
                    ([GiataHotelId],[HotelName],[GiataCityId],[Address1],[Address2],
                     [Langitude],[Lattitude],[Email],[Phone],[Fax],[URL],
                     [Iceportal],[DOTW],[GTA],[HotelBeds],[LOH],[GTE],[VaiCom],[RateHawk],
                     [TBO],[HotelRack],[Ibyta],[Rezlive],[TravelPortHotel],[StarRating],[CountryCode],[Iata],
                     [CreatedDateTime],[UpdatedDatetime])
                VALUES
                    (@GiataHotelId,@HotelName,@GiataCityId,@Address1,@Address2,
                     @Langitude,@Lattitude,@Email,@Phone,@Fax,@URL,
                     @Iceportal,@DOTW,@GTA,@HotelBeds,@LOH,@GTE,@VaiCom,@RateHawk,
                     @TBO,@HotelRack,@Ibyta,@Rezlive,@TravelPortHotel,@StarRating,@CountryCode,@Iata,
                     @CreatedDateTime,@UpdatedDatetime)", conn);

            AddCommonParams(cmd, h, now);
            // Only the insert adds this parameter, because the update SQL has no @CreatedDateTime
            // placeholder. It uses the same now value as UpdatedDatetime, so a new row starts with
            // equal created and updated times.
            cmd.Parameters.Add("@CreatedDateTime", SqlDbType.DateTime).Value = now;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds the parameters shared by the insert and the update. They are bound by name, so the
        /// order they are added in need not match the column order in the SQL; RateHawk, HotelRack
        /// and TBO are added in a different order than the SQL lists them. A null string becomes
        /// DBNull.Value so SQL NULL is sent, and size -1 declares nvarchar(max).
        /// </summary>
        private static void AddCommonParams(SqlCommand cmd, GiataHotelPropertyDto h, DateTime now)
        {
            // GiataHotelId and GiataCityId are sent as plain ints, with no null mapping.
            cmd.Parameters.Add("@GiataHotelId", SqlDbType.Int).Value = h.GiataHotelId;
            cmd.Parameters.Add("@HotelName", SqlDbType.NVarChar, -1).Value = (object)h.HotelName ?? DBNull.Value;
            cmd.Parameters.Add("@GiataCityId", SqlDbType.Int).Value = h.GiataCityId;
            cmd.Parameters.Add("@Address1", SqlDbType.NVarChar, -1).Value = (object)h.Address1 ?? DBNull.Value;
            cmd.Parameters.Add("@Address2", SqlDbType.NVarChar, -1).Value = (object)h.Address2 ?? DBNull.Value;
            // The DTO's Longitude feeds @Langitude and its Latitude feeds @Lattitude, matching the
            // column names as the table spells them.
            cmd.Parameters.Add("@Langitude", SqlDbType.NVarChar, -1).Value = (object)h.Longitude ?? DBNull.Value;
            cmd.Parameters.Add("@Lattitude", SqlDbType.NVarChar, -1).Value = (object)h.Latitude ?? DBNull.Value;
            cmd.Parameters.Add("@Email", SqlDbType.NVarChar, -1).Value = (object)h.Email ?? DBNull.Value;
            cmd.Parameters.Add("@Phone", SqlDbType.NVarChar, -1).Value = (object)h.Phone ?? DBNull.Value;
            cmd.Parameters.Add("@Fax", SqlDbType.NVarChar, -1).Value = (object)h.Fax ?? DBNull.Value;
            cmd.Parameters.Add("@URL", SqlDbType.NVarChar, -1).Value = (object)h.Url ?? DBNull.Value;
            cmd.Parameters.Add("@Iceportal", SqlDbType.NVarChar, -1).Value = (object)h.Iceportal ?? DBNull.Value;
            cmd.Parameters.Add("@DOTW", SqlDbType.NVarChar, -1).Value = (object)h.DOTW ?? DBNull.Value;
            cmd.Parameters.Add("@GTA", SqlDbType.NVarChar, -1).Value = (object)h.GTA ?? DBNull.Value;
            cmd.Parameters.Add("@HotelBeds", SqlDbType.NVarChar, -1).Value = (object)h.HotelBeds ?? DBNull.Value;
            cmd.Parameters.Add("@LOH", SqlDbType.NVarChar, -1).Value = (object)h.LOH ?? DBNull.Value;
            cmd.Parameters.Add("@GTE", SqlDbType.NVarChar, -1).Value = (object)h.GTE ?? DBNull.Value;
            cmd.Parameters.Add("@VaiCom", SqlDbType.NVarChar, -1).Value = (object)h.VaiCom ?? DBNull.Value;
            cmd.Parameters.Add("@RateHawk", SqlDbType.NVarChar, -1).Value = (object)h.RateHawk ?? DBNull.Value;
            cmd.Parameters.Add("@HotelRack", SqlDbType.NVarChar, -1).Value = (object)h.HotelRack ?? DBNull.Value;
            cmd.Parameters.Add("@TBO", SqlDbType.NVarChar, -1).Value = (object)h.TBO ?? DBNull.Value;
            cmd.Parameters.Add("@Ibyta", SqlDbType.NVarChar, -1).Value = (object)h.Ibyta ?? DBNull.Value;
            cmd.Parameters.Add("@Rezlive", SqlDbType.NVarChar, -1).Value = (object)h.Rezlive ?? DBNull.Value;
            cmd.Parameters.Add("@TravelPortHotel", SqlDbType.NVarChar, -1).Value = (object)h.TravelPortHotel ?? DBNull.Value;
            // StarRating and CountryCode are declared with length 50, unlike the max-length text
            // fields around them.
            cmd.Parameters.Add("@StarRating", SqlDbType.NVarChar, 50).Value = (object)h.StarRating ?? DBNull.Value;
            cmd.Parameters.Add("@CountryCode", SqlDbType.NVarChar, 50).Value = (object)h.CountryCode ?? DBNull.Value;
            cmd.Parameters.Add("@Iata", SqlDbType.NVarChar, -1).Value = (object)h.Iata ?? DBNull.Value;
            // UpdatedDatetime is always the run timestamp, on both insert and update.
            cmd.Parameters.Add("@UpdatedDatetime", SqlDbType.DateTime).Value = now;
        }
    }
}
