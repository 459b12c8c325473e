using System;
using System.Configuration;
using MySqlConnector;

// Rows for the tests, written straight to HealthcareDB with the connection string the web parts use.
static class Db
{
    public static string NewUser() => "CONTOSO\\" + Guid.NewGuid().ToString("N");

    public static object Exec(string sql, params object[] values)
    {
        using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["HealthcareDB"].ConnectionString))
        using (var command = new MySqlCommand(sql, connection))
        {
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            connection.Open();
            return command.ExecuteScalar();
        }
    }
}
