using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LandeVio.Data.Model;
using Xunit;

namespace LandeVio.Tests.Data
{
    public class StoreModelTests
    {
        // The network mode's SQL Server connection takes "<container>.SqlClient.ssdl" and its table
        // script: every column the mapping names must be in that store model and made by the script.
        [Fact]
        public void SqlServerStoreModelAndScriptHoldEveryMappedColumn()
        {
            var assembly = typeof(LabelContainer).Assembly;
            Func<string, string> resource = name => new StreamReader(assembly.GetManifestResourceStream(name)).ReadToEnd();
            foreach (var container in new[] { typeof(LabelContainer), typeof(PrintLaterContainer), typeof(AutomationContainer) })
            {
                var mapping = XDocument.Parse(resource(container.Name + ".msl"));
                var store = XDocument.Parse(resource(container.Name + ".SqlClient.ssdl"));
                var script = resource(container.Name + ".SqlClient.sql");
                Assert.Equal("System.Data.SqlClient", (string)store.Root.Attribute("Provider"));

                foreach (var fragment in mapping.Descendants().Where(e => e.Name.LocalName == "MappingFragment"))
                {
                    var table = (string)fragment.Attribute("StoreEntitySet");
                    var entityType = store.Descendants().Single(e => e.Name.LocalName == "EntityType" && (string)e.Attribute("Name") == table);
                    var tableScript = script.Substring(script.IndexOf("CREATE TABLE [dbo].[" + table + "]", StringComparison.Ordinal));
                    tableScript = tableScript.Substring(0, tableScript.IndexOf(';'));
                    foreach (var column in fragment.Elements().Select(e => (string)e.Attribute("ColumnName")))
                    {
                        Assert.Contains(entityType.Elements(), e => (string)e.Attribute("Name") == column);
                        Assert.Contains("[" + column + "] ", tableScript);
                    }
                }
            }
        }
    }
}
