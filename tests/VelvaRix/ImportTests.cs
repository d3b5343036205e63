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
                Assert.Contains("List:MC-1 List/Machine:Unknow CribType:MillTurn ListStatus:OK", report);
                Assert.Contains("Tool Assembly: WTID:A1 Type:Mill WTToolID:M-10 WTToolType:MillFlatEnd WTHolderID:H-40 CWID:1", report);
                Assert.Contains("Tool Assembly: WTID:T1 Type:Turn WTToolID:DCMT-1 WTToolType:TurnDiamond WTHolderID:SDJCR-1", report);
                Assert.Equal(3, Count(report, "Status:NewAssembly"));
            }
        }

        [Fact]
        public void SecondImportOfAMillListAddsNoRowsAndPutsTheCribInOnce()
        {
            using (var db = new TechDb())
            {
                string xml = db.WriteXml("tools.xml", "MC-2",
                    TechDb.MillAssembly("A1", "M-10", "H-40"),
                    TechDb.MillAssembly("A2", "M-12", "H-50"));

                new ViewModel(xml, db.DbPath);
                new ViewModel(xml, db.DbPath);

                Assert.Equal(2, db.Count("MILLC"));
                Assert.Equal(2, db.Count("MillHolderLibrary"));
                Assert.Equal(2, db.Count("ToolAssembly"));
                Assert.Equal(1, db.Count("MchToolCribDesc"));
                Assert.Equal(2, db.Count("MchCribTool"));
                string report = File.ReadAllText(Path.Combine(db.Folder, "Report.txt"));
                Assert.Contains("Crib:MC-2 CribStatus:SavedInDb", report);
                Assert.Equal(2, Count(report, "Status:SavedInCWDB"));
            }
        }

        [Fact]
        public void AssemblyMissingARequiredFieldIsReportedWhileTheOthersAreSaved()
        {
            using (var db = new TechDb())
            {
                string xml = db.WriteXml("tools.xml", "MC-3",
                    TechDb.MillAssembly("A1", "M-10", "H-40"),
                    TechDb.MillAssembly("A2", "M-12", "H-40", leaveOut: "Teeth"));

                new ViewModel(xml, db.DbPath);

                Assert.Equal(1, db.Count("MILLC"));
                Assert.Equal(1, db.Count("ToolAssembly"));
                Assert.Equal(1, db.Count("MchCribTool"));
                string report = File.ReadAllText(Path.Combine(db.Folder, "Report.txt"));
                Assert.Contains("WTID:A1 Type:Mill", report);
                Assert.Contains("WTID:A2 Type:Mill WTToolID:M-12 WTToolType:MillFlatEnd WTHolderID:H-40 CWID:0", report);
                Assert.Contains("Status:Error Error: Mill XML data error: No DataField in XML, ToolAssembly ID: A2, Section: ToolAssembly, DataField name: Teeth Requested", report);
            }
        }

        static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }
    }
}
