using System.Data;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;

namespace ObbeMex.Air.TravelFusion
{
    public static partial class TravelFusionUtility
    {
        /// <summary>
        /// Runs CommandText (a stored procedure or SQL text, as CommandType says) on the STPEntities
        /// database with the given parameters (name and value of each; a DataTable value goes as a
        /// table-valued parameter) and answers its first result set.
        /// </summary>
        public static DataTable ExecuteDataTable(string CommandText, CommandType CommandType, IDataParameter[] Parameters)
        {
            using (STPEntities db = new STPEntities())
            {
                var connection = db.Database.GetDbConnection();
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = CommandText;
                    command.CommandType = CommandType;
                    foreach (IDataParameter p in Parameters ?? Enumerable.Empty<IDataParameter>())
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = p.ParameterName;
                        parameter.Value = p.Value ?? System.DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    DataTable table = new DataTable();
                    using (var reader = command.ExecuteReader())
                    {
                        table.Load(reader);
                    }
                    return table;
                }
            }
        }
    }
}
