using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using global::VelvaRix.DataBase;
using global::VelvaRix.LogsMsgReports;
using global::VelvaRix.Model;
using global::VelvaRix.XML;
using NHibernate.Linq;
using Xunit;
using static global::VelvaRix.Model.Enums;
using Types = global::VelvaRix.ToolTypes.ToolTypes;
using AsseTypeMillTurn = global::VelvaRix.ToolTypes.AsseTypeMillTurn;

namespace Tests.VelvaRix
{
    public class ToolTypesTests
    {
        [Fact]
        public void SharedCodesResolveToTheFirstListedEntry()
        {
            Assert.Equal(ToolType.TaperEndMill, Types.GetToolTypeFromXMLID("215"));
            Assert.Equal(ToolType.CounterSink, Types.GetToolTypeFromCWID(14));
            Assert.Equal(ToolType.Bore, Types.GetToolTypeFromCWID(1));
            Assert.Equal(ToolType.TapCutting, Types.GetToolTypeFromXMLID("312"));
            Assert.Equal(7, Types.GetCWTypeID(ToolType.TapCutting));
        }

        [Fact]
        public void UnlistedCodesGiveUnknownOrZero()
        {
            Assert.Equal(ToolType.Unknown, Types.GetToolTypeFromXMLID("999"));
            Assert.Equal(ToolType.Unknown, Types.GetToolTypeFromCWID(99));
            Assert.Equal(TypeMillTurn.Unknown, Types.GetMillTurnToolTypeFromXMLID(null));
            Assert.Equal(0, Types.GetCWTypeID(ToolType.Unknown));
            Assert.Equal(TypeMillTurn.Turn, Types.GetMillTurnToolTypeFromXMLID("61A"));
        }
    }

    public class XmlReadingTests
    {
        static AssemblyFromXML Assembly(params DataField[] fields)
        {
            return new AssemblyFromXML { ToolAssembly = new[] { new DataField("ID", "A9", "s") }.Concat(fields).ToList() };
        }

        [Fact]
        public void RequiredFieldMustBePresentNotEmptyAndUnique()
        {
            var asm = Assembly(new DataField("Empty", "", "s"), new DataField("Twice", "1", "s"), new DataField("Twice", "2", "s"));
            Assert.Contains("No DataField in XML, ToolAssembly ID: A9, Section: ToolAssembly, DataField name: Missing",
                Assert.Throws<Exception>(() => asm.GetToolAssemblyValue("Missing")).Message);
            Assert.StartsWith("Empty requested value", Assert.Throws<Exception>(() => asm.GetToolAssemblyValue("Empty")).Message);
            Assert.Equal("Empty value error in XML.", Assert.Throws<Exception>(() => asm.GetToolAssemblyValue("Twice")).Message);
        }

        [Fact]
        public void OptionalFieldGivesNullWhenMissingOrDuplicatedAndEmptyAsIs()
        {
            var asm = Assembly(new DataField("Empty", "", "s"), new DataField("Twice", "1", "s"), new DataField("Twice", "2", "s"));
            Assert.Null(asm.GetToolAssemblyValue("Missing", false));
            Assert.Null(asm.GetToolAssemblyValue("Twice", false));
            Assert.Equal("", asm.GetToolAssemblyValue("Empty", false));
        }

        [Fact]
        public void NotZeroRejectsOnlyTheTextZero()
        {
            var asm = Assembly(new DataField("Zero", "0", "s"), new DataField("ZeroPoint", "0.0", "s"));
            Assert.StartsWith("Zero requested value", Assert.Throws<Exception>(() => asm.GetToolAssemblyValue("Zero", true, true)).Message);
            Assert.Equal("0", asm.GetToolAssemblyValue("Zero"));
            Assert.Equal("0.0", asm.GetToolAssemblyValue("ZeroPoint", true, true));
        }

        [Fact]
        public void FileIsReadWithItsCribNameAndABadAssemblyIsKeptAsError()
        {
            using (var db = new TechDb())
            {
                var broken = TechDb.MillAssembly("A2", "M-2", "H-2");
                broken.Element("PartHold").Remove();
                var file = new XMLFile(db.WriteXml("t.xml", "CRIB-1", TechDb.MillAssembly("A1", "M-1", "H-1"), broken));

                Assert.Equal("CRIB-1", file.CribXml.CribName);
                Assert.Equal(new[] { "A1", "A2" }, file.AssemblyList.Select(x => x.ID));
                Assert.Equal(XMLStatus.OK, file.AssemblyList[0].Status);
                Assert.Equal("M-1", file.AssemblyList[0].GetPartNGValue("UNr"));
                Assert.Equal(XMLStatus.Error, file.AssemblyList[1].Status);
            }
        }

        [Fact]
        public void WithoutListDataTheCribIsNamedByTheFirstAssemblysMachine()
        {
            using (var db = new TechDb())
            {
                var asm = TechDb.MillAssembly("A1", "M-1", "H-1");
                asm.Add(TechDb.Field("Machine", "DMU-50"));
                string path = Path.Combine(db.Folder, "m.xml");
                new XDocument(new XElement("ToolList", new XElement("ToolAssemblies", asm))).Save(path);

                Assert.Equal("DMU-50", new XMLFile(path).CribXml.CribName);
            }
        }
    }

    public class AsseTypeMillTurnTests
    {
        static AssemblyFromXML Read(XElement assembly)
        {
            using (var db = new TechDb())
                return new XMLFile(db.WriteXml("t.xml", "C", assembly)).AssemblyList.Single();
        }

        [Fact]
        public void UnknownToolTypeIsTheFirstError()
        {
            var xml = TechDb.MillAssembly("A1", "M-1", "H-1");
            xml.Element("PartNG").Elements().Single(x => (string)x.Attribute("name") == "ClassName").SetAttributeValue("value", "999 Other");
            xml.Element("PartHold").Elements().Single(x => (string)x.Attribute("name") == "DMC").Remove();

            var asm = new AsseTypeMillTurn(TypeMillTurn.Mill, Read(xml), null);

            Assert.Equal(AssemblyStatus.Error, asm.AssemblyStatus);
            Assert.Equal("Unknown Tool Type or Tool error", asm.ErrorDesc);
        }

        [Fact]
        public void ToolDataErrorComesBeforeHolderDataError()
        {
            var xml = TechDb.MillAssembly("A1", "M-1", "H-1", leaveOut: "Teeth");
            xml.Element("PartHold").Elements().Single(x => (string)x.Attribute("name") == "DMC").Remove();

            var asm = new AsseTypeMillTurn(TypeMillTurn.Mill, Read(xml), null);

            Assert.StartsWith("Mill XML data error: No DataField in XML", asm.ErrorDesc);
            Assert.Contains("DataField name: Teeth", asm.ErrorDesc);
        }

        [Fact]
        public void HolderDataErrorComesBeforeTheDatabase()
        {
            var xml = TechDb.MillAssembly("A1", "M-1", "H-1");
            xml.Element("PartHold").Elements().Single(x => (string)x.Attribute("name") == "DMC").Remove();

            var asm = new AsseTypeMillTurn(TypeMillTurn.Mill, Read(xml), null);

            Assert.Equal(AssemblyStatus.Error, asm.AssemblyStatus);
            Assert.Contains("Holder XML data error: No DataField in XML, ToolAssembly ID: A1, Section: PartHold, DataField name: DMC", asm.ErrorDesc);
        }

        [Fact]
        public void MissingToolIdIsAGeneralAssemblyError()
        {
            var xml = TechDb.MillAssembly("A1", "M-1", "H-1");
            xml.Element("PartNG").Elements().First().Remove();

            var asm = new AsseTypeMillTurn(TypeMillTurn.Mill, Read(xml), null);

            Assert.Equal("Mill Assembly XML error.", asm.ErrorDesc);
        }

        [Fact]
        public void HolderConnectionGivesTypeAndTopDiameter()
        {
            foreach (var (descript, type, diameter) in new[] { ("BT-30 chuck", "BT30", 46), ("HSKA 100 chuck", "HSKA100", 100), ("sk 40 chuck", "sk40", 63.55) })
            {
                var holder = new MillHolderLibrary(new AssemblyFromXML
                {
                    ToolAssembly = new List<DataField> { new DataField("ID", "A1", "s") },
                    PartHold = new[] { "UNr:H-1", "Descript:" + descript, "DMC:32", "ZInfluence:80", "ZConflict:20" }
                        .Select(x => new DataField(x.Split(':')[0], x.Split(':')[1], "s")).ToList()
                });

                Assert.Equal(type, holder.HolderType);
                Assert.Equal(diameter, holder.TopDiameter);
            }
        }
    }

    public class ReaderBaseTests : ReaderBase
    {
        [Fact]
        public void ResultCountDecidesTheStatus()
        {
            CheckResultFromDB((List<int>)null, "Tool", "X");
            Assert.Equal(DBReadStatus.Error, DBReadStatus);
            Assert.Equal("Error reading Tool database", ErrorDesc);

            CheckResultFromDB(new List<int>(), "Tool", "X");
            Assert.Equal(DBReadStatus.NotFoundInDB, DBReadStatus);

            CheckResultFromDB(new List<int> { 7 }, "Tool", "X");
            Assert.Equal(DBReadStatus.OK, DBReadStatus);
            Assert.Equal(7, CWID);

            CheckResultFromDB(new List<int> { 8, 9 }, "Tool", "X");
            Assert.Equal(DBReadStatus.Error, DBReadStatus);
            Assert.Equal("More than one Tool in database.", ErrorDesc);
            Assert.Equal(7, CWID);
        }

        [Fact]
        public void SingleCribIsReturnedAndDuplicatesAreNot()
        {
            var crib = new MchToolCribDesc { Id = 3, Name = "C" };
            Assert.Same(crib, CheckResultFromDB(new List<MchToolCribDesc> { crib }, "C"));
            Assert.Equal(3, CWID);
            Assert.Null(CheckResultFromDB(new List<MchToolCribDesc> { crib, crib }, "C"));
            Assert.Equal("More than one mill tool crib in database: C", ErrorDesc);
        }
    }

    public class SaveAndReadTests
    {
        [Fact]
        public void ToolIsSavedOnceAndReadBack()
        {
            using (var techDb = new TechDb())
            {
                var xml = new XMLFile(techDb.WriteXml("t.xml", "C", TechDb.MillAssembly("A1", "M-10", "H-1"))).AssemblyList.Single();
                var db = new DB(techDb.DbPath);
                Assert.True(db.DBConnValidated);

                var first = new ToolSave(new Millc(xml, ToolType.MillFlatEnd), ToolType.MillFlatEnd, db);
                var again = new ToolSave(new Millc(xml, ToolType.MillFlatEnd), ToolType.MillFlatEnd, db);
                var read = new ToolReader("M-10", ToolType.MillFlatEnd, db);

                Assert.Equal(DBSaveStatus.OK, first.DBSaveStatus);
                Assert.Equal(first.CWID, again.CWID);
                Assert.Equal(DBReadStatus.OK, read.DBReadStatus);
                Assert.Equal(first.CWID, read.CWID);
                Assert.Equal(1, techDb.Count("MILLC"));
                Assert.Equal(DBReadStatus.NotFoundInDB, new ToolReader("M-99", ToolType.MillFlatEnd, db).DBReadStatus);
            }
        }

        [Fact]
        public void HoldersAreSavedOnceAndReadBack()
        {
            using (var techDb = new TechDb())
            {
                var file = new XMLFile(techDb.WriteXml("t.xml", "C", TechDb.MillAssembly("A1", "M-10", "H-1"), TechDb.TurnAssembly("T1", "I-1", "TH-1")));
                var db = new DB(techDb.DbPath);

                var mill = new HolderSave(TypeMillTurn.Mill, db, new MillHolderLibrary(file.AssemblyList[0]));
                var turn = new HolderSave(TypeMillTurn.Turn, db, new TurnDefaultHolder(file.AssemblyList[1]));
                new HolderSave(TypeMillTurn.Mill, db, new MillHolderLibrary(file.AssemblyList[0]));

                Assert.Equal(DBSaveStatus.OK, mill.DBSaveStatus);
                Assert.Equal(DBSaveStatus.OK, turn.DBSaveStatus);
                Assert.Equal(mill.CWID, new HolderReader("H-1", TypeMillTurn.Mill, db).CWID);
                Assert.Equal(turn.CWID, new HolderReader("TH-1", TypeMillTurn.Turn, db).CWID);
                Assert.Equal(1, techDb.Count("MillHolderLibrary"));
                Assert.Equal(1, techDb.Count("TurnDefaultHolder"));
            }
        }

        [Fact]
        public void PolygonInsertsWithSpacedColumnsAreSavedAndReadBack()
        {
            using (var techDb = new TechDb())
            {
                var db = new DB(techDb.DbPath);
                using (var transaction = db.SessionCurrent.BeginTransaction())
                {
                    db.SessionCurrent.Save(new TurnHexagonInsert { IncludedAngle = 120, InscribedCircle = 9.5f, Radius = 0.4f });
                    db.SessionCurrent.Save(new TurnTriangleInsert { IncludedAngle = 60, InscribedCircle = 12.7f, Radius = 0.8f });
                    db.SessionCurrent.Save(new TurnTrigonInsert { IncludedAngle = 80, InscribedCircle = 6.35f, Radius = 0.2f });
                    transaction.Commit();
                }

                var reread = new DB(techDb.DbPath).SessionCurrent;
                Assert.Equal(1, techDb.Scalar("SELECT COUNT(*) FROM TurnHexagonInsert WHERE [Included Angle] = 120 AND [Inscribed Circle] = 9.5"));
                Assert.Equal(60, reread.Query<TurnTriangleInsert>().Single().IncludedAngle);
                Assert.Equal(6.35f, reread.Query<TurnTrigonInsert>().Single().InscribedCircle);
            }
        }

        [Fact]
        public void TurnAssemblyReadFromTheTechDbKeepsItsOwnIdAndHolder()
        {
            using (var techDb = new TechDb())
            {
                new global::VelvaRix.ViewModel(techDb.WriteXml("t.xml", "C", TechDb.TurnAssembly("T1", "I-1", "TH-1"),
                    TechDb.TurnAssembly("T2", "I-2", "TH-2"), TechDb.TurnAssembly("T3", "I-1", "TH-2")), techDb.DbPath);

                TurnTool turn = new AssemTurnReader(new DB(techDb.DbPath), "T3").TurnTool;

                Assert.Equal(techDb.Scalar("SELECT ID FROM TurnTool WHERE Description = 'T3'"), turn.AssemblyCWID);
                Assert.Equal(techDb.Scalar("SELECT ID FROM TurnDefaultHolder WHERE Description = 'TH-2'"), turn.HolderCWId);
                Assert.Equal(techDb.Scalar("SELECT ID FROM TurnDiamondInsert WHERE Description = 'I-1'"), turn.ToolCWID);
            }
        }
    }

    public class ListReportTests
    {
        [Fact]
        public void ErrorTextIsAppendedOnlyToErrorStatuses()
        {
            var list = new WTList { Name = "L1", ListType = ListType.List, CribType = CribType.Mill, ErrorDesc = "not shown" };
            list.CwCrib = new MchToolCribDesc { Name = "C1", Status = CribStatus.Error, ErrorDesc = "crib broken" };
            list.AsseList.Add(new AsseTypeMillTurn { AssemblyWTID = "A1", AsseType = TypeMillTurn.Mill, AssemblyStatus = AssemblyStatus.Error, ErrorDesc = "bad" });

            string[] lines = new ListReport(list).Output.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal("List:L1 List/Machine:List CribType:Mill ListStatus:OK", lines[0]);
            Assert.Equal("Crib:C1 CribStatus:Error Error: crib broken", lines[1]);
            Assert.Equal("Tool Assembly: WTID:A1 Type:Mill WTToolID: WTToolType:Unknown WTHolderID: CWID:0 CWToolType:Unknown CWToolID:0 CWHolderID:0 Status:Error Error: bad", lines[2]);
            Assert.Equal("", lines[3]);
        }
    }
}
