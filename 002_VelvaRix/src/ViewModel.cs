/*
 * Import drives every run. It reads the XML file and opens the TechDB through a factory only if
 * the file yields a crib. It then builds a mill, turning or generic object for every XML assembly,
 * saves the ones not in error, then the crib, and writes the report. SaveAssembly writes the tool,
 * the holder and the assembly row in that order, stops at the first failure, and sets each
 * assembly's status; SaveCrib and the report read that status. In window mode the view only
 * gathers paths and connection fields, then calls the same Import.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using VelvaRix.DataBase;
using VelvaRix.LogsMsgReports;
using VelvaRix.Model;
using VelvaRix.ToolTypes;
using VelvaRix.XML;
using static VelvaRix.Model.Enums;

namespace VelvaRix
{
    /// <summary>
    /// Imports the tool assemblies of one XML file into a TechDB: unattended from the command
    /// line, or from MainWindow, whose DataContext is a parameterless instance.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        #region Fields
        private string _xmlPath;
        private string _techDbPath;
        /// <summary>
        /// Starts at 1, so ImportAndShow opens TechDbPath as a file unless the window sets 2.
        /// </summary>
        private int _dbSource = 1;
        /// <summary>
        /// Each command is created on the first read of its property and reused afterwards, so
        /// bindings always get the same instance.
        /// </summary>
        private ICommand _browseXmlCommand;
        private ICommand _browseTechDbCommand;
        private ICommand _importCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// Window mode.
        /// </summary>
        public ViewModel()
        {
        }

        /// <summary>
        /// Unattended import: no message boxes, and the report goes to Report.txt beside the XML
        /// file without being opened.
        /// </summary>
        /// <param name="xmlPath">tool assemblies XML file</param>
        /// <param name="techDb">path to SQLite TechDB or SQL Server connection string</param>
        public ViewModel(string xmlPath, string techDb)
        {
            // Set before Import so that no step of the unattended run waits on a message box; the
            // flag is static, so it is not limited to this instance.
            MessageAndLog.ShowMessBox = false;
            XmlPath = xmlPath;
            // The DB comes from a lambda so that Import opens it only after the XML file has been
            // read; a file without a crib never touches the TechDB.
            Import(() => new DB(techDb));
        }
        #endregion

        #region Properties
        public event PropertyChangedEventHandler PropertyChanged;

        public string XmlPath
        {
            get { return _xmlPath; }
            set { _xmlPath = value; NotifyPropertyChanged("XmlPath"); }
        }

        public string TechDbPath
        {
            get { return _techDbPath; }
            set { _techDbPath = value; NotifyPropertyChanged("TechDbPath"); }
        }

        /// <summary>
        /// 1: the TechDB is a SQLite file, 2: it is on SQL Server.
        /// </summary>
        public int DbSource
        {
            get { return _dbSource; }
            set { _dbSource = value; NotifyPropertyChanged("DbSource"); }
        }

        /// <summary>
        /// Used only when DbSource is 2; these setters raise no change notification.
        /// </summary>
        public string Server { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Report of the last import; null when the XML file or the TechDB could not be read.
        /// </summary>
        public Report Report { get; private set; }
        #endregion

        #region Commands
        public ICommand BrowseXmlCommand
        {
            // A cancelled dialog returns the current path, so the setter still runs and notifies
            // with an unchanged value.
            get { return _browseXmlCommand ?? (_browseXmlCommand = new Command(() => XmlPath = BrowseFile("XML Files|*.xml", XmlPath))); }
        }

        public ICommand BrowseTechDbCommand
        {
            get { return _browseTechDbCommand ?? (_browseTechDbCommand = new Command(() => TechDbPath = BrowseFile("TechDB|*.*", TechDbPath))); }
        }

        /// <summary>
        /// Runs the import on the chosen XML file and TechDB, then shows the report.
        /// </summary>
        public ICommand ImportCommand
        {
            get { return _importCommand ?? (_importCommand = new Command(ImportAndShow)); }
        }
        #endregion

        #region Methods
        private void ImportAndShow()
        {
            // Any DbSource other than 2, such as 0 or 3, opens TechDbPath as a file; a null path
            // is passed on as an empty string.
            Import(() => DbSource == 2 ? new DB(Server, Database, User, Password) : new DB(TechDbPath ?? ""));
            // Report is null when Import stopped early, so an unreadable file or TechDB shows no
            // report here.
            if (Report != null)
            {
                Report.Show();
            }
        }

        private static string BrowseFile(string filter, string current)
        {
            var ofd = new Microsoft.Win32.OpenFileDialog { Filter = filter };
            // ShowDialog returns a nullable bool; only true counts as a choice, and false or null
            // keeps the current value.
            return ofd.ShowDialog() == true ? ofd.FileName : current;
        }

        /// <summary>
        /// Reads the XML file, opens the TechDB, saves tools, holders, assemblies, the crib and its
        /// content that the TechDB lacks, and writes Report.txt beside the XML file.
        /// </summary>
        private void Import(Func<DB> openDb)
        {
            // Cleared first so that a run that stops early does not leave the previous run's
            // Report in place.
            Report = null;
            var xml = new XMLFile(XmlPath);
            // A null CribXml is taken as an unreadable file, and the import stops before the
            // TechDB is opened.
            if (xml.CribXml == null)
            {
                return;
            }
            DB db = openDb();
            if (!db.DBConnValidated)
            {
                return;
            }

            var list = new WTList();
            list.Name = xml.CribXml.CribName;
            // Every XML assembly gets an entry, including those the reader marked as errors, so
            // the report lists all of them.
            foreach (AssemblyFromXML asm in xml.AssemblyList)
            {
                list.AsseList.Add(CreateAssembly(asm, db));
            }
            // Unknown is dropped before the distinct types are counted. Example: Mill, Turn,
            // Unknown, Mill gives {Mill, Turn}, count 2, so MillTurn. {Mill} gives Mill, and an
            // empty list gives Unknow.
            var types = list.AsseList.Select(x => x.AsseType).Where(x => x != TypeMillTurn.Unknown).Distinct().ToList();
            list.CribType = types.Count == 2 ? CribType.MillTurn
                          : types.Contains(TypeMillTurn.Mill) ? CribType.Mill
                          : types.Contains(TypeMillTurn.Turn) ? CribType.Turn : CribType.Unknow;

            // Assemblies already in error are skipped and keep the reader's error; SaveAssembly
            // can mark more as errors, and SaveCrib then skips those too.
            foreach (AsseTypeMillTurn assembly in list.AsseList.Where(x => x.AssemblyStatus != AssemblyStatus.Error))
            {
                SaveAssembly(assembly, db);
            }
            // Runs after all assemblies are saved, so the crib content sees their final status.
            SaveCrib(list, db);

            Report = new Report();
            Report.AddList(list);
            // GetFullPath comes first because GetDirectoryName of a bare name such as tools.xml is
            // an empty string; resolved against the current directory, it gives that directory.
            Report.SaveOpenReport(Path.GetDirectoryName(Path.GetFullPath(XmlPath)), false);
        }

        /// <summary>
        /// An assembly that could not be read from the XML keeps the reader's error.
        /// </summary>
        private static AsseTypeMillTurn CreateAssembly(AssemblyFromXML asm, DB db)
        {
            // The TechDB is not consulted for a failed entry; its id and error are copied so the
            // report can list it.
            if (asm.Status == XMLStatus.Error)
            {
                return new AsseTypeMillTurn { AssemblyWTID = asm.ID, AssemblyXML = asm, AssemblyStatus = AssemblyStatus.Error, ErrorDesc = asm.ErrorDesc };
            }
            // The first three characters of the ClassName part pick the type; for example, ABCxyz
            // is looked up as ABC. A missing name or one shorter than three characters gives
            // Unknown without a lookup.
            string className = asm.GetPartNGValue("ClassName", false);
            TypeMillTurn type = className != null && className.Length >= 3
                ? ToolTypes.ToolTypes.GetMillTurnToolTypeFromXMLID(className.Substring(0, 3))
                : TypeMillTurn.Unknown;
            // Only Mill and Turn get their own subclass; every other type, Unknown included,
            // builds the base AsseTypeMillTurn.
            switch (type)
            {
                case TypeMillTurn.Mill:
                    return new ToolAssembly(asm, db);
                case TypeMillTurn.Turn:
                    return new TurnTool(asm, db);
                default:
                    return new AsseTypeMillTurn(type, asm, db);
            }
        }

        /// <summary>
        /// The tool and the holder are saved first, as the assembly row refers to their ids. An
        /// assembly already in the TechDB is updated when its tool or holder differs from the one
        /// just saved, and left as it is otherwise.
        /// </summary>
        private static void SaveAssembly(AsseTypeMillTurn assembly, DB db)
        {
            // A tool that fails to save ends the method with the assembly in error, so no holder
            // or assembly row is written for it.
            var toolSave = new ToolSave(assembly.CWTool, assembly.ToolXMLType, db);
            if (toolSave.DBSaveStatus != DBSaveStatus.OK)
            {
                // When the saver gives no error text, the message is built from its status, for
                // example "Tool not saved: " followed by the DBSaveStatus name.
                SetError(assembly, toolSave.ErrorDesc ?? "Tool not saved: " + toolSave.DBSaveStatus);
                return;
            }
            assembly.ToolCWID = toolSave.CWID;

            var holderSave = new HolderSave(assembly.AsseType, db, assembly.CWHolder);
            if (holderSave.DBSaveStatus != DBSaveStatus.OK)
            {
                SetError(assembly, holderSave.ErrorDesc ?? "Holder not saved: " + holderSave.DBSaveStatus);
                return;
            }
            assembly.HolderCWId = holderSave.CWID;

            // One saver serves both branches, and its DBSaveStatus is read after them to judge an
            // update or an insert.
            var saver = new AssemSaveUpdate(db);
            ReaderBase reader;
            // Stays false unless an existing row needed new ids; the outcome block below branches
            // on it first.
            bool changed = false;
            if (assembly is ToolAssembly mill)
            {
                mill.ToolId = assembly.ToolCWID;
                mill.HolderId = assembly.HolderCWId;
                var millReader = new AssemMillReader(db, mill.CombId);
                reader = millReader;
                // Not in the TechDB, so a new row is inserted; the saver's DBSaveStatus and CWID
                // are read after the branch.
                if (reader.DBReadStatus == DBReadStatus.NotFoundInDB)
                {
                    saver.SaveAssembly(mill);
                }
                else if (reader.DBReadStatus == DBReadStatus.OK)
                {
                    // The row the reader's session holds is the one updated.
                    ToolAssembly fromDb = mill.ToolAsmFromDB = millReader.ToolAssembly;
                    // Only the tool and holder ids are compared, so other differences never count
                    // as a change.
                    changed = fromDb.ToolId != mill.ToolId || fromDb.HolderId != mill.HolderId;
                    if (changed)
                    {
                        fromDb.ToolId = mill.ToolId;
                        fromDb.HolderId = mill.HolderId;
                        saver.UpdateAssembly(fromDb);
                        // Copies any error text from the update, so a failed update below reports
                        // it.
                        assembly.ErrorDesc = fromDb.ErrorDesc;
                    }
                    // The stored row's id is taken whether or not the row was updated.
                    mill.Id = reader.CWID;
                }
            }
            else
            {
                var turn = (TurnTool)assembly;
                turn.InsertId = assembly.ToolCWID;
                turn.HolderId = assembly.HolderCWId;
                // Turning assemblies are matched on Description, mill assemblies on CombId.
                var turnReader = new AssemTurnReader(db, turn.Description);
                reader = turnReader;
                if (reader.DBReadStatus == DBReadStatus.NotFoundInDB)
                {
                    // Unlike the mill insert, this insert's result is stored on the saver, where
                    // the outcome block reads it.
                    saver.DBSaveStatus = saver.SaveSingleTurnAssembly(turn);
                }
                else if (reader.DBReadStatus == DBReadStatus.OK)
                {
                    TurnTool fromDb = turn.ToolTurnAsmFromDB = turnReader.TurnTool;
                    changed = fromDb.InsertId != turn.InsertId || fromDb.HolderId != turn.HolderId;
                    if (changed)
                    {
                        fromDb.InsertId = turn.InsertId;
                        fromDb.HolderId = turn.HolderId;
                        saver.UpdateAssembly(fromDb);
                        assembly.ErrorDesc = fromDb.ErrorDesc;
                    }
                    turn.Id = reader.CWID;
                }
            }

            // An update decides first: AssemblyChanged if it saved, error if not. An existing row
            // left as it is becomes SavedInCWDB, and a new row saved with OK becomes NewAssembly.
            // Anything else, such as a read error or a failed insert, is an error.
            if (changed)
            {
                if (saver.DBSaveStatus == DBSaveStatus.OK)
                {
                    assembly.AssemblyStatus = AssemblyStatus.AssemblyChanged;
                }
                else
                {
                    SetError(assembly, assembly.ErrorDesc);
                }
            }
            else if (reader.DBReadStatus == DBReadStatus.OK)
            {
                assembly.AssemblyStatus = AssemblyStatus.SavedInCWDB;
            }
            else if (reader.DBReadStatus == DBReadStatus.NotFoundInDB && saver.DBSaveStatus == DBSaveStatus.OK)
            {
                // AssemblyCWID is set only for new rows; for existing rows the id went into Id
                // above.
                assembly.AssemblyCWID = saver.CWID;
                assembly.AssemblyStatus = AssemblyStatus.NewAssembly;
            }
            else
            {
                // The first non-null text is used: the reader's error, then any text already on
                // the assembly, then a fixed message.
                SetError(assembly, reader.ErrorDesc ?? assembly.ErrorDesc ?? "Assembly not saved");
            }
        }

        /// <summary>
        /// Saves the list's crib when the TechDB lacks it, and puts in it the assemblies it does
        /// not hold yet, one station each in list order.
        /// </summary>
        private static void SaveCrib(WTList list, DB db)
        {
            // Only a Mill list gets a crib; for MillTurn, Turn or unknown lists CwCrib is left
            // unset and nothing is saved.
            if (list.CribType != CribType.Mill)
            {
                return;
            }
            // The crib is built from the list name alone, and that name is used to look it up.
            var crib = new MchToolCribDesc(new CribFromXML(list.Name));
            var reader = new CribReader(db, CribType.Mill, crib.Name);
            if (reader.DBReadStatus == DBReadStatus.OK)
            {
                // An existing crib replaces the built one, so content is attached to the stored
                // crib.
                crib = (MchToolCribDesc)reader.ToolCrib;
                crib.Status = CribStatus.SavedInDb;
            }
            else if (reader.DBReadStatus == DBReadStatus.NotFoundInDB)
            {
                var cribSave = new CribSaveUpdate(CribType.Mill, db, crib);
                crib.Status = cribSave.DBSaveStatus == DBSaveStatus.OK ? CribStatus.NewCrib : CribStatus.Error;
                crib.ErrorDesc = cribSave.ErrorDesc;
            }
            else
            {
                crib.Status = CribStatus.Error;
                crib.ErrorDesc = reader.ErrorDesc;
            }
            list.CwCrib = crib;
            // With no usable crib, no content is saved and the assemblies keep their status.
            if (crib.Status == CribStatus.Error)
            {
                return;
            }

            // Stations count every assembly, errors included, so each keeps its list position.
            // Example: with A, B in error and C, A goes to station 1 and C to station 3.
            int stnNo = 0;
            foreach (AsseTypeMillTurn assembly in list.AsseList)
            {
                stnNo++;
                if (assembly.AssemblyStatus == AssemblyStatus.Error)
                {
                    continue;
                }
                // An exception marks only this assembly as an error, and the loop goes on with the
                // next one.
                try
                {
                    var content = new CribContentSaveUpdate(db, CribType.Mill, crib, assembly, stnNo);
                    // AddedToCrib records whether the content save reported OK; a non-OK result
                    // leaves the assembly's status unchanged.
                    assembly.AddedToCrib = content.DBSaveStatus == DBSaveStatus.OK;
                }
                catch (Exception ex)
                {
                    SetError(assembly, "Crib content error: " + ex.Message);
                    MessageAndLog.Logger("Crib content error: ", ex);
                }
            }
        }

        private static void SetError(AsseTypeMillTurn assembly, string desc)
        {
            assembly.AssemblyStatus = AssemblyStatus.Error;
            assembly.ErrorDesc = desc;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Command that runs one action.
        /// </summary>
        private class Command : ICommand
        {
            private readonly Action _execute;
            public Command(Action execute) { _execute = execute; }
            /// <summary>
            /// The command is always enabled, so CanExecuteChanged never fires and keeps no
            /// handlers.
            /// </summary>
            public event EventHandler CanExecuteChanged { add { } remove { } }
            public bool CanExecute(object parameter) { return true; }
            public void Execute(object parameter) { _execute(); }
        }
    }
}
