using System.IO;
using global::VelvaRix;
using Xunit;

namespace Tests.VelvaRix
{
    public class ImportTests
    {
        [Fact]
        public void CommandLineImportSavesAssembliesAndWritesTheReport()
        {
            using (var db = new TechDb())
            {
                string xml = db.WriteXml("tools.xml", "MC-1",
                    TechDb.MillAssembly("A1", "M-10", "H-40"),
                    TechDb.MillAssembly("A2", "M-12", "H-40"),
                    TechDb.TurnAssembly("T1", "DCMT-1", "SDJCR-1"));

                new ViewModel(xml, db.DbPath);

                Assert.Equal(2, db.Count("MILLC"));
                Assert.Equal(1, db.Count("MillHolderLibrary"));
                Assert.Equal(2, db.Count("ToolAssembly"));
                Assert.Equal(1, db.Count("TurnDiamondInsert"));
                Assert.Equal(1, db.Count("TurnDefaultHolder"));
                Assert.Equal(1, db.Count("TurnTool"));
                string report = File.ReadAllText(Path.Combine(db.Folder, "Report.txt"));
                Assert.Contains("List:MC-1", report);
                Assert.Contains("Tool Assembly: WTID:A1 Type:Mill WTToolID:M-10", report);
                Assert.Contains("WTID:T1 Type:Turn", report);
                Assert.Equal(3, Count(report, "Status:NewAssembly"));
            }
        }

        static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }
    }
}
