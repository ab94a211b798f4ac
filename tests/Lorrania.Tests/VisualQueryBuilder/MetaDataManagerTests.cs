/*
 * Checks that MetaDataManager saves table and column alias descriptions for a database to a
 * per-name XML file under the user's application data folder. It then loads them onto fresh
 * entities with the same schema, table and column names. The test writes a real file, so it runs
 * inside try/finally and deletes the file afterward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Managers;
using Xunit;

namespace Lorrania.Tests.VisualQueryBuilder
{
    public class MetaDataManagerTests
    {
        [Fact]
        public void SavedDescriptionsLoadOntoTheSameTablesAndColumns()
        {
            // A new GUID on each run gives a file name that no other run shares.
            var name = "VqbTest" + Guid.NewGuid().ToString("N");
            var saved = Database(name);
            saved.Tables[0].Alias.Description = "Customer orders";
            saved.Tables[0].Columns[1].Alias.LongDescription = "Sum of the lines";
            saved.Tables[1].Alias.Description = "dropped again";
            // Cleared data leaves this alias with nothing to save.
            saved.Tables[1].Alias.ClearData();
            var manager = new MetaDataManager();
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VisualQueryBuilder", name + ".metadata.xml");
            try
            {
                manager.SaveMetaData(saved);

                var loaded = Database(name);
                // Table 1 got no saved alias, so loading must not overwrite this value; both
                // tables are named Orders and differ only in schema.
                loaded.Tables[1].Alias.Description = "kept";
                manager.LoadMetaData(loaded);

                Assert.Equal("Customer orders", loaded.Tables[0].Alias.Description);
                Assert.Null(loaded.Tables[0].Alias.LongDescription);
                Assert.Equal("Sum of the lines", loaded.Tables[0].Columns[1].Alias.LongDescription);
                Assert.False(loaded.Tables[0].Columns[0].Alias.HasValue);
                Assert.Equal("kept", loaded.Tables[1].Alias.Description);
            }
            finally
            {
                File.Delete(file);
            }
            // With no file for this name, loading leaves the aliases empty rather than failing.
            var other = Database("VqbTest" + Guid.NewGuid().ToString("N"));
            manager.LoadMetaData(other);
            Assert.False(other.Tables[0].Alias.HasValue);
        }

        private static DataBaseEntity Database(string name)
        {
            return new DataBaseEntity
            {
                Name = name,
                Tables = new List<TableEntity>
                {
                    SampleModel.Table("dbo", "Orders", "Id", "Total"),
                    SampleModel.Table("sales", "Orders", "Id")
                }
            };
        }
    }
}
