using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace Torvoza.Fgs.Agent
{
    /// <summary>Reads and writes the ERP database (MariaDB, connection string "eip" of App.config).</summary>
    public static class Generic
    {
        public static DataTable GetTableData(string tableName)
        {
            return Query("SELECT * FROM " + tableName);
        }

        /// <summary>One field of the row whose key matches, or null.</summary>
        public static object GetScaleData(string tableName, string keyField, string keyValue, string field)
        {
            DataTable table = Query(string.Format("SELECT {0} FROM {1} WHERE {2} = @p0", field, tableName, keyField), keyValue);
            return table.Rows.Count > 0 ? table.Rows[0][0] : null;
        }

        /// <summary>Runs one statement (or several) with the values as @p0, @p1, ... and returns what it selects.</summary>
        public static DataTable Query(string sql, params object[] values)
        {
            return InTransaction(query => query(sql, values));
        }

        /// <summary>Runs work on one connection in one transaction, committed when work returns and rolled back when it throws.</summary>
        public static T InTransaction<T>(Func<Func<string, object[], DataTable>, T> work)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["eip"].ConnectionString))
            {
                connection.Open();
                using (MySqlTransaction transaction = connection.BeginTransaction())
                {
                    T result = work((sql, values) =>
                    {
                        using (var command = new MySqlCommand(sql, connection, transaction))
                        {
                            for (int i = 0; i < values.Length; i++)
                            {
                                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                            }
                            var table = new DataTable();
                            new MySqlDataAdapter(command).Fill(table);
                            return table;
                        }
                    });
                    transaction.Commit();
                    return result;
                }
            }
        }
    }
}
