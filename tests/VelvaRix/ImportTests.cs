using System.IO;
using System.Linq;
using System.Xml.Linq;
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

        [Fact]
        public void TurnAssemblyMissingItsLengthIsReportedAndNothingOfItIsSaved()
        {
            using (var db = new TechDb())
            {
                var turn = TechDb.TurnAssembly("T1", "DCMT-1", "SDJCR-1");
                turn.Elements("DataField").Single(x => (string)x.Attribute("name") == "LColl").Remove();

                new ViewModel(db.WriteXml("tools.xml", "TC-1", turn), db.DbPath);

                Assert.Equal(0, db.Count("TurnDiamondInsert"));
                Assert.Equal(0, db.Count("TurnTool"));
                Assert.Contains("WTID:T1 Type:Turn WTToolID:DCMT-1 WTToolType:TurnDiamond WTHolderID:SDJCR-1 CWID:0 CWToolType:TurnDiamond CWToolID:0 CWHolderID:0 Status:Error Error: Turn Tool Assembly XML error.",
                    File.ReadAllText(Path.Combine(db.Folder, "Report.txt")));
            }
        }

        [Fact]
        public void SavedAssemblyGoesIntoAnotherCribUnderItsOwnIdOnce()
        {
            using (var db = new TechDb())
            {
                new ViewModel(db.WriteXml("first.xml", "MC-4",
                    TechDb.MillAssembly("A1", "M-10", "H-40"),
                    TechDb.MillAssembly("A2", "M-12", "H-40")), db.DbPath);
                string second = db.WriteXml("second.xml", "MC-5", TechDb.MillAssembly("A2", "M-12", "H-40"));

                new ViewModel(second, db.DbPath);
                new ViewModel(second, db.DbPath);

                Assert.Equal(2, db.Count("ToolAssembly"));
                Assert.Equal(3, db.Count("MchCribTool"));
                Assert.Equal(2, db.Scalar("SELECT COUNT(*) FROM MchCribTool c JOIN ToolAssembly a ON a.ID = c.AsmID WHERE a.CombID = 'A2'"));
            }
        }

        [Fact]
        public void AssemblyWhoseHolderChangedIsLinkedToTheNewHolder()
        {
            using (var db = new TechDb())
            {
                new ViewModel(db.WriteXml("tools.xml", "MC-6",
                    TechDb.MillAssembly("A1", "M-10", "H-40"),
                    TechDb.TurnAssembly("T1", "DCMT-1", "SDJCR-1")), db.DbPath);
                string xml = db.WriteXml("tools.xml", "MC-6",
                    TechDb.MillAssembly("A1", "M-10", "H-50"),
                    TechDb.TurnAssembly("T1", "DCMT-1", "SDJCR-2"));

                new ViewModel(xml, db.DbPath);

                Assert.Equal(1, db.Count("ToolAssembly"));
                Assert.Equal(1, db.Count("TurnTool"));
                Assert.Equal(1, db.Scalar("SELECT COUNT(*) FROM ToolAssembly a JOIN MillHolderLibrary h ON h.ID = a.HolderID WHERE h.HolderNumber = 'H-50'"));
                Assert.Equal(1, db.Scalar("SELECT COUNT(*) FROM TurnTool t JOIN TurnDefaultHolder h ON h.ID = t.HolderID WHERE h.Description = 'SDJCR-2'"));
                string report = File.ReadAllText(Path.Combine(db.Folder, "Report.txt"));
                Assert.Equal(2, Count(report, "Status:AssemblyChanged"));
            }
        }

        static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }
    }
}
