using System;
using System.Data.Linq;
using System.IO;
using Microsoft.Data.Sqlite;

namespace BriteLix.Data
{
    static class Database
    {
        /// <summary>
        /// The SQLite file under the user's local application data folder; tests point it elsewhere.
        /// </summary>
        public static string FilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BriteLix", "BriteLix.db");

        /// <summary>
        /// Opens the file, creating it and its tables on first use.
        /// </summary>
        public static DataContext Open()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FilePath }.ToString());
            connection.Open();
            using (var schema = new StreamReader(typeof(Database).Assembly.GetManifestResourceStream("BriteLix.Data.schema.sql")))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = schema.ReadToEnd();
                command.ExecuteNonQuery();
            }
            return new DataContext(connection);
        }
    }
}
