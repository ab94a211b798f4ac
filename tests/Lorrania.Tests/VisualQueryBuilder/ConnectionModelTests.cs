/*
 * Checks that ConnectionModel builds a provider-specific connection string from its fields and,
 * for SQL Server, parses a string back into those fields. The ConnectionString getter formats
 * according to ConnectionType. The setter splits the string into DataSource, security, catalog and
 * a SpecificParameters dictionary for any other keys, so a parse followed by a read rebuilds the
 * same text.
 */
using System;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Model;
using Xunit;

namespace Lorrania.Tests.VisualQueryBuilder
{
    public class ConnectionModelTests
    {
        [Fact]
        public void SqlServerStringParsesBackIntoTheSameString()
        {
            var model = new ConnectionModel
            {
                ConnectionType = ConnectionType.SqlServer,
                DataSource = @"srv\SQLEXPRESS",
                Login = "sa",
                Password = "pw",
                InitialCatalog = "Trak",
                Sys = ""
            };
            // Without integrated security, the SQL Server string carries both security flags as
            // False and ends with the login and password.
            const string expected = @"Data Source=srv\SQLEXPRESS;Integrated Security=False;Persist Security Info=False;Initial Catalog=Trak;User ID=sa;Password=pw";
            Assert.Equal(expected, model.ConnectionString);

            var parsed = new ConnectionModel { ConnectionType = ConnectionType.SqlServer, Sys = "" };
            // Connect Timeout has no field of its own, so it is kept in SpecificParameters, which
            // lets it survive the round trip.
            parsed.ConnectionString = "Data Source=db1;Integrated Security=True;Persist Security Info=True;Initial Catalog=Sales;Connect Timeout=5";
            Assert.Equal("db1", parsed.DataSource);
            Assert.True(parsed.IntegratedSecurity);
            Assert.Equal("Sales", parsed.InitialCatalog);
            Assert.Equal("5", parsed.SpecificParameters["Connect Timeout"]);
            Assert.Equal("Data Source=db1;Integrated Security=True;Persist Security Info=True;Initial Catalog=Sales;Connect Timeout=5", parsed.ConnectionString);
            parsed.ConnectionType = ConnectionType.SqlServerDBList;
            // The database list type leaves Initial Catalog out and keeps the other keys.
            Assert.Equal("Data Source=db1;Integrated Security=True;Persist Security Info=True;Connect Timeout=5", parsed.ConnectionString);

            // An empty string resets the type to None and clears every parsed value; reading the
            // string for type None then throws.
            parsed.ConnectionString = "";
            Assert.Equal(ConnectionType.None, parsed.ConnectionType);
            Assert.Equal("", parsed.DataSource);
            Assert.Empty(parsed.SpecificParameters);
            Assert.Throws<ArgumentException>(() => parsed.ConnectionString);
        }

        [Fact]
        public void MySqlSplitsPortAndOracleAddsPrivilege()
        {
            var mySql = new ConnectionModel { ConnectionType = ConnectionType.MySQL, DataSource = "db1", InitialCatalog = "shop", Login = "u", Password = "p", Sys = "" };
            // With no port in DataSource, the port is 3306.
            Assert.Equal("Driver={mySQL ODBC 3.51 Driver};Server=db1;Port=3306;Option=4;Database=shop;Uid=u;Pwd=p", mySql.ConnectionString);
            // A host:port data source is split into Server and Port.
            mySql.DataSource = "db1:3307";
            Assert.Equal("Driver={mySQL ODBC 3.51 Driver};Server=db1;Port=3307;Option=4;Database=shop;Uid=u;Pwd=p", mySql.ConnectionString);

            var oracle = new ConnectionModel { ConnectionType = ConnectionType.Oracle, DataSource = "orcl", Login = "scott", Password = "tiger", Sys = "2" };
            // Sys selects the DBA Privilege: "2" gives sysoper and "12" gives sysdba.
            Assert.Equal("Provider=OraOLEDB.Oracle;Data Source=orcl;User ID=scott;Password=tiger;DBA Privilege=sysoper", oracle.ConnectionString);
            oracle.Sys = "12";
            Assert.EndsWith(";DBA Privilege=sysdba", oracle.ConnectionString);

            var dsn = new ConnectionModel { ConnectionType = ConnectionType.DSN, DSN = "DSN=Sales;Uid=u", Login = "x", Sys = "1" };
            // A DSN connection returns the DSN text as is, and Login and Sys are not added.
            Assert.Equal("DSN=Sales;Uid=u", dsn.ConnectionString);
        }
    }
}
