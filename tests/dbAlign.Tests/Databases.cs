/*
 * Builds the four PostgreSQL databases the comparison tests read, and gives the connection lines
 * that reach them. The constructor runs once for the databases collection, before its first test.
 * It recreates each side's SQL Server and Snowflake databases, loading each with its catalog
 * script and then the side's data. SqlServer and Snowflake return kind|name|connection-string
 * lines, with a fourth field for Snowflake.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace dbAlign.Tests
{
    [CollectionDefinition("databases")]
    public class DatabasesCollection : ICollectionFixture<Databases> { }

    /// <summary>
    /// The left and right databases of data/ on the local PostgreSQL, once with the SQL Server
    /// catalog (read through the TDS listener) and once with the Snowflake information schema
    /// (read through psqlODBC). stubs/services.sh start must have run.
    /// </summary>
    public class Databases
    {
        public Databases()
        {
            foreach (string side in new[] { "left", "right" })
            {
                // with (force) drops a database even while connections from an earlier run are
                // still open.
                Psql("postgres", "-c", "drop database if exists dbalign_sql_" + side + " with (force)", "-c", "create database dbalign_sql_" + side,
                    "-c", "drop database if exists dbalign_sf_" + side + " with (force)", "-c", "create database dbalign_sf_" + side);
                Psql("dbalign_sql_" + side, "-f", Path.Combine(Harness.RepoRoot, "stubs/sqlserver/catalog.sql"), "-f", Data(side));
                Psql("dbalign_sf_" + side, "-f", Path.Combine(Harness.RepoRoot, "stubs/snowflake/information_schema.sql"), "-f", Data(side));
            }
        }

        public static string SqlServer(string name, string database)
        {
            string settings = File.ReadAllText(Path.Combine(Harness.RepoRoot, "stubs/sqlserver/settings.json"));
            // Reads the port from the same settings.json the listener reads, so both use one port.
            string port = Regex.Match(settings, @"""Port""\s*:\s*(\d+)").Groups[1].Value;
            return string.Format("SqlServer|{0}|Data Source=localhost,{1};Initial Catalog={2};User ID=dbalign;Password=dbalign", name, port, database);
        }

        public static string Snowflake(string name, string database)
        {
            return string.Format("Snowflake|{0}|Driver={{PostgreSQL Unicode}};Server=localhost;Port=5432;Database={1};Uid=dbalign;Pwd=dbalign|SF_INFO", name, database);
        }

        static string Data(string side)
        {
            return Path.Combine(Harness.RepoRoot, "tests/dbAlign.Tests/data", side + ".sql");
        }

        static void Psql(string database, params string[] arguments)
        {
            // Each argument is wrapped in double quotes, and ON_ERROR_STOP makes psql stop at the
            // first failing statement with a non-zero exit code.
            ProcessStartInfo start = new ProcessStartInfo("psql", "-q -v ON_ERROR_STOP=1 -h localhost -U dbalign -d " + database + " \"" + string.Join("\" \"", arguments) + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["PGPASSWORD"] = "dbalign";
            using (Process psql = Process.Start(start))
            {
                // Standard error is read to its end before waiting, so a full pipe cannot block
                // psql; a non-zero exit becomes an exception carrying that text.
                string error = psql.StandardError.ReadToEnd();
                psql.WaitForExit();
                if (psql.ExitCode != 0) { throw new Exception("psql: " + error); }
            }
        }
    }
}
