/*
 * Moves hotel rows from an old GIATA id to a new one in the GiataHotel table. Execute fetches the
 * list of moved hotels from GiataMovedHotelSync and runs two update methods for each entry. The
 * second method also removes duplicate rows across the whole table. Every database call opens its
 * own connection from the decrypted configuration string, and all updates in one run share a
 * single UTC timestamp.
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
    public class GiataMovedHotelSyncBLL
    {
        /// <summary>
        /// Reads the named connection string from configuration and decrypts it. Each update method
        /// calls this again, so every command builds a fresh connection.
        /// </summary>
        private string GetConnectionString()
        {
            string encrypted = ConfigurationAccessor.Configurations.GetConnectionString("OpendbSTPWSELP");
            return ConnectionStringProtector.Decrypt(encrypted);
        }

        public void Execute()
        {
            Log.Info("GiataMovedHotelSyncBLL started.");

            List<GiataMovedHotelDto> movedHotels;
            // A failure while fetching or parsing the list ends the run before any database work
            // is done.
            try
            {
                GiataMovedHotelSync service = new GiataMovedHotelSync();
                movedHotels = service.FetchMovedHotels();
            }
            catch (Exception ex)
            {
                Log.Error("GiataMovedHotelSyncBLL: API/parse failure. " + ex.Message, ex);
                return;
            }

            // A null list and an empty list are handled the same way: an info log and an early
            // return.
            if (movedHotels == null || movedHotels.Count == 0)
            {
                Log.Info("GiataMovedHotelSyncBLL: no moved hotels returned.");
                return;
            }

            int total = 0;
            // One timestamp is taken for the whole run, so every row touched in this run gets the
            // same UpdatedDatetime.
            DateTime now = DateTime.UtcNow;
            foreach (var mh in movedHotels)
            {
                // The try is per hotel, so a failure is logged for that GIATA id and the loop
                // moves on to the next entry.
                try
                {
                    int rows1 = UpdateHotelId(mh.GiataId, mh.MovedTo, now);
                    int rows2 = UpdateHotelIds(mh.GiataId, mh.MovedTo, now);
                    // total counts update calls that changed at least one row, not the rows
                    // themselves. For example, rows1 = 3 and rows2 = 0 adds 1, not 3.
                    if (rows1 > 0) total++;
                    if (rows2 > 0) total++;
                }
                catch (Exception ex)
                {
                    Log.Error($"GiataMovedHotelSyncBLL: error updating giataId={mh.GiataId}. {ex.Message}", ex);
                }
            }

            Log.Info($"GiataMovedHotelSyncBLL completed. Total records updated: {total}");
        }

        /// <summary>
        /// Rewrites every row carrying oldGiataId to newGiataId and returns the affected row count.
        /// Exceptions are not caught here, so they reach the per-hotel catch in Execute.
        /// </summary>
        private int UpdateHotelId(int oldGiataId, int newGiataId, DateTime updatedAt)
        {
            using var conn = new SqlConnection(GetConnectionString());
            using var cmd = new SqlCommand(@"
                UPDATE [dbo].[GiataHotel]
                SET    [GiataHotelId]    = @NewId,
                       [UpdatedDatetime] = @UpdatedAt
                WHERE  [GiataHotelId]   = @OldId", conn);

            cmd.Parameters.Add("@OldId", SqlDbType.Int).Value = oldGiataId;
            cmd.Parameters.Add("@NewId", SqlDbType.Int).Value = newGiataId;
            cmd.Parameters.Add("@UpdatedAt", SqlDbType.DateTime).Value = updatedAt;

            conn.Open();
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the same rename as UpdateHotelId and then a table-wide duplicate cleanup. Both
        /// steps sit inside a catch that only logs, so errors never reach Execute. After a failure
        /// it returns the rows counted so far, which is 0 if the first step failed.
        /// </summary>
        private int UpdateHotelIds(int oldGiataId, int newGiataId, DateTime updatedAt)
        {
            int rows = 0;
            try
            {
                // 1. Update new ID
                using (var conn = new SqlConnection(GetConnectionString()))
                using (var cmd = new SqlCommand(@"
            UPDATE [dbo].[GiataHotel]
            SET    [GiataHotelId] = @NewId,
                   [UpdatedDatetime] = @UpdatedAt
            WHERE  [GiataHotelId] = @OldId", conn))
                {
                    cmd.Parameters.Add("@OldId", SqlDbType.Int).Value = oldGiataId;
                    cmd.Parameters.Add("@NewId", SqlDbType.Int).Value = newGiataId;
                    cmd.Parameters.Add("@UpdatedAt", SqlDbType.DateTime).Value = updatedAt;
                    conn.Open();
                    rows = cmd.ExecuteNonQuery();
                }

                // 2. Cleanup duplicates for ALL IDs
                using (var conn = new SqlConnection(GetConnectionString()))
                using (var cmd = new SqlCommand(@"
            WITH CTE AS (
                SELECT *,
                       ROW_NUMBER() OVER (PARTITION BY GiataHotelId ORDER BY Id) AS rn
                FROM [dbo].[GiataHotel]
            )
            DELETE FROM CTE WHERE rn > 1;", conn))
                {
                    // For each GiataHotelId, keeps the row with the smallest Id and deletes the
                    // rest, across the whole table. For example, if rows with Id 7 and Id 12 both
                    // hold GiataHotelId 500, row 12 is deleted. Its row count is ignored.
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Log.Error("GiataMovedHotelSync: DB sync failed. " + ex.Message, ex);
            }
            return rows;
        }
    }
}
