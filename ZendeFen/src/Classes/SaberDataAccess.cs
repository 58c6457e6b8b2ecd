using System.Data;
using System.Text;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;

namespace ZendeFen.Classes
{
    public static class SaberDataAccess
    {
        /// <summary>
        /// Runs a query that answers text (FOR JSON) on the site's database and returns it whole:
        /// the first column of every row joined, as SQL Server splits long JSON over rows.
        /// </summary>
        public static string SearchSubmitToDb(string Sql)
        {
            using (STPEntities db = new STPEntities())
            {
                var connection = db.Database.GetDbConnection();
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = Sql;
                    StringBuilder text = new StringBuilder();
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            text.Append(reader.IsDBNull(0) ? "" : reader.GetValue(0).ToString());
                        }
                    }
                    return text.ToString();
                }
            }
        }
    }
}
