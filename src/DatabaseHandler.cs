/*
 * Appends one flight datapoint to a SQLite file in the Data folder under the application's startup
 * path, in a table named by the caller. Each call opens its own connection, creates the table if
 * it is absent, inserts one row and disposes the connection.
 */
using System.Data.SQLite;
using System.Windows.Forms;

public class DatabaseHandler
{
    private readonly string Dir_DB = Application.StartupPath + @"\Data\LatLongDB.db";

    public void AddDB(string NameDB, double? longitude, double? latitude, double? planeAltitude, double? airspeed, double? windVelocity, double? groundVelocity, double? altitude)
    {
        // Table names cannot be bound as parameters, so the name is wrapped in double quotes with
        // inner quotes doubled to keep it one identifier, e.g. ab"c becomes "ab""c".
        string tableName = "\"" + (NameDB ?? string.Empty).Replace("\"", "\"\"") + "\"";

        using (var connection = new SQLiteConnection($@"Data Source={Dir_DB};Version=3;"))
        {
            connection.Open();

            // Create a table if it does not exist
            using (var createTableCommand = new SQLiteCommand(
                $@"
                CREATE TABLE IF NOT EXISTS {tableName} (
                    latitude_val REAL,
                    longitude_val REAL,
                    groundvelocity_val DECIMAL,
                    speed_val DECIMAL,
                    planealt_val DECIMAL,
                    alt_val DECIMAL,
                    windvelo_val DECIMAL
                );", connection))
            {
                // This runs before the insert so that the first call for a new name has a table to
                // write to.
                createTableCommand.ExecuteNonQuery();
            }

            // Insert a datapoint
            using (var insertCommand = new SQLiteCommand(
                $@"
                INSERT INTO {tableName} (latitude_val, longitude_val, groundvelocity_val, speed_val, planealt_val, alt_val, windvelo_val) 
                VALUES (@latitude, @longitude, @groundvelocity, @speed, @planealt, @alt, @windvelo);", connection))
            {
                // Arguments reach columns out of signature order; for example, airspeed goes to
                // speed_val and altitude goes to alt_val.
                insertCommand.Parameters.AddWithValue("@latitude", latitude);
                insertCommand.Parameters.AddWithValue("@longitude", longitude);
                insertCommand.Parameters.AddWithValue("@groundvelocity", groundVelocity);
                insertCommand.Parameters.AddWithValue("@speed", airspeed);
                insertCommand.Parameters.AddWithValue("@planealt", planeAltitude);
                insertCommand.Parameters.AddWithValue("@alt", altitude);
                insertCommand.Parameters.AddWithValue("@windvelo", windVelocity);
                insertCommand.ExecuteNonQuery();
            }
        }
    }
}
