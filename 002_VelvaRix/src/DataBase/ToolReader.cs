/*
 * Looks up the database row IDs of one tool, found by an identifier string, in the table that
 * matches its tool type. The constructor stores the database handle and runs the lookup at once.
 * ReadToolCWID picks a per-table query method from the ToolType. Each query method opens a
 * transaction on the current session, collects the matching Id values and hands them with a table
 * label to CheckResultFromDB. Failures are not rethrown: they set DBReadStatus to Error, fill
 * ErrorDesc and log the exception, so callers read the outcome from that state.
 */
using System;
using System.Linq;
using NHibernate.Linq;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase 
{
    /// <summary>
    /// A reader does all its work in the constructor and has no public methods of its own. Callers
    /// build one per lookup and then inspect DBReadStatus, ErrorDesc and whatever CheckResultFromDB
    /// records.
    /// </summary>
    public class ToolReader : ReaderBase
    {
        /// <summary>
        /// WTID is matched exactly against a column of the table chosen by toolType. The column
        /// differs per table, and for TurnDiamond it is a description rather than an ID column. No
        /// exception escapes the constructor from the lookup, because every path catches its own
        /// errors.
        /// </summary>
        public ToolReader(string WTID, ToolType toolType, DB db)
        {
            // This must come before the lookup, because every query method reads
            // _db.SessionCurrent.
            _db = db;
            ReadToolCWID(WTID, toolType);
        }

        /// <summary>
        /// Dispatches on tool type only. The query methods hold all the database work, so this
        /// method adds just the unrecognised-type check.
        /// </summary>
        private void ReadToolCWID(string WTID, ToolType toolType)
        {
            try
            {
                // Several tool types share one table, so the same method runs for them with the
                // same WTID. For example, MillBallEnd and MillHogNose both query Millc by
                // InsMillBdyId.
                switch (toolType)
                {
                    case ToolType.Bore:
                        GetBoreCWID(WTID);
                        break;
                    case ToolType.Drill:
                        GetDrillCWId(WTID);
                        break;
                    // All four flat, rip, ball and hog-nose mill types resolve through the Millc
                    // table.
                    case ToolType.MillFlatEnd:
                        GetMillcCWId(WTID);
                        break;
                    case ToolType.MillFlatEndRip:
                        GetMillcCWId(WTID);
                        break;
                    case ToolType.MillBallEnd:
                        GetMillcCWId(WTID);
                        break;
                    case ToolType.MillHogNose:
                        GetMillcCWId(WTID);
                        break;
                    case ToolType.Ream:
                        GetReamerCWID(WTID);
                        break;
                    // Cutting and rolling taps share the NTaps table.
                    case ToolType.TapCutting:
                        GetNTapCWID(WTID);
                        break;
                    case ToolType.TapRolling:
                        GetNTapCWID(WTID);
                        break;
                    case ToolType.CornerRound:
                        GetCornerRoundCWID(WTID);
                        break;
                    case ToolType.CenterDrill:
                        GetCenterDrillCWID(WTID);
                        break;
                    // The three taper mill shapes share the Taper table.
                    case ToolType.TaperEndMill:
                        GetTaperCWID(WTID);
                        break;
                    case ToolType.TaperBallNoseMill:
                        GetTaperCWID(WTID);
                        break;
                    case ToolType.TaperHogNoseMill:
                        GetTaperCWID(WTID);
                        break;
                    // Countersinks and spot drills are both looked up in the CounterSink table.
                    case ToolType.CounterSink:
                        GetCounterSinkCWID(WTID);
                        break;
                    case ToolType.SpotDrill:
                        GetCounterSinkCWID(WTID);
                        break;
                    case ToolType.SinglePointThreadMill:
                        GetThreadSPCWID(WTID);
                        break;
                    case ToolType.MultiPointThreadMill:
                        GetThreadMPCWID(WTID);
                        break;
                    case ToolType.DoveTail:
                        GetDoveTailCWID(WTID);
                        break;
                    case ToolType.Keyway:
                        GetKeyWayCWID(WTID);
                        break;
                    case ToolType.Lollipop:
                        GetLollipopCWID(WTID);
                        break;
                    case ToolType.MillFace:
                        GetFaceMillCWID(WTID);
                        break;
                    case ToolType.TurnDiamond:
                        GetTurnDiamondCWId(WTID);
                        break;
                    // Any enum value not named in a case lands here. The exception is caught by
                    // this method's own catch, which turns it into an Error status with the
                    // generic tool message. The position of default among the cases has no effect
                    // in C#.
                    default:
                        throw new Exception("Tool type not recognized");
                    // Matching these types is deliberate, so they do not hit the default throw. No
                    // query runs and no status is set here, and CheckResultFromDB is not called
                    // for them.
                    case ToolType.Unknown:
                        break;
                    case ToolType.MillUserDefined:
                        break;
                    case ToolType.InsertHolder:
                        break;
                    case ToolType.ProbeTool:
                        break;
                    case ToolType.TurnGroove:
                        break;
                    case ToolType.TurnThread:
                        break;
                    case ToolType.TurnTriangle:
                        break;
                    case ToolType.TurnSquare:
                        break;
                    case ToolType.TurnTrigonal:
                        break;
                    case ToolType.TurnHexagon:
                        break;
                    case ToolType.TurnRound:
                        break;
                    case ToolType.TurnUserDefined:
                        break;
                }

                
            }
            catch (Exception ex) 
            {
                // The query methods catch every exception themselves. In practice, only the
                // unrecognised-type throw from default reaches this handler.
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading tool from database";
                MessageAndLog.Logger("Read tool cwdb error", ex);
            }
        }

        /// <summary>
        /// Every Get method below follows this pattern and differs only in entity, match column and
        /// label. For a WTID of "B1", it queries the Bores rows whose NonInsBorToolId equals "B1"
        /// and keeps only their Id values.
        /// </summary>
        private void GetBoreCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                // The transaction is disposed when the block ends. ToList runs the query inside
                // it, so the SQL executes while the transaction is open rather than later, when
                // IDs is enumerated.
                using (_db.SessionCurrent.BeginTransaction())
                {
                    // Bores are matched on NonInsBorToolId, not on a generic ToolId column.
                    IDs = _db.SessionCurrent.Query<Bores>().Where(x => x.NonInsBorToolId == wTID).Select(x => x.Id).ToList();
                }

                // The list may be empty or hold several IDs, for example [] or [4, 17]. It is
                // passed as is, with "Bore" and the searched value, so CheckResultFromDB decides
                // how each count is treated.
                CheckResultFromDB(IDs, "Bore", wTID);
            }
            catch (Exception ex)
            {
                // Catching here means the caller's catch never sees database errors, so ErrorDesc
                // names the specific table instead of the generic tool message.
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Bore table";
                MessageAndLog.MessageAndLogger("Error reading Bore database: ", ex);
            }
        }

        /// <summary>
        /// Serves both tap types. It matches NTaps rows on ToolId.
        /// </summary>
        private void GetNTapCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<NTaps>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Tap", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Tap table";
                MessageAndLog.MessageAndLogger("Error reading Tap database: ", ex);
            }
        }

        /// <summary>
        /// Reamers are matched on NonInsRemId.
        /// </summary>
        private void GetReamerCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<Reamers>().Where(x => x.NonInsRemId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Reamer", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Reamer table";
                MessageAndLog.MessageAndLogger("Error reading Reamer database: ", ex);
            }
        }

        /// <summary>
        /// Center drills are matched on ToolId in the CenterDrill table.
        /// </summary>
        private void GetCenterDrillCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<CenterDrill>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Center Drill", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Center Drill table";
                MessageAndLog.MessageAndLogger("Error reading Center Drill database: ", ex);
            }
        }

        /// <summary>
        /// Used for both CounterSink and SpotDrill tool types.
        /// </summary>
        private void GetCounterSinkCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<CounterSink>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Counter Sink", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Counter Sink table";
                MessageAndLog.MessageAndLogger("Error reading Counter Sink database: ", ex);
            }
        }

        /// <summary>
        /// Keyway cutters are matched on ToolId.
        /// </summary>
        private void GetKeyWayCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<Keyway>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Key Way", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Key Way table";
                MessageAndLog.MessageAndLogger("Error reading Key Way database: ", ex);
            }
        }

        /// <summary>
        /// Lollipop cutters are matched on ToolId. The label passed to CheckResultFromDB is the
        /// string shown, not the class name.
        /// </summary>
        private void GetLollipopCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<Lollipop>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Lillipop", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Lillipop table";
                MessageAndLog.MessageAndLogger("Error reading Lillipop database: ", ex);
            }
        }

        /// <summary>
        /// Dovetail cutters are matched on ToolId.
        /// </summary>
        private void GetDoveTailCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<Dovetail>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "DoveTail", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Dove Tail table";
                MessageAndLog.MessageAndLogger("Error reading Dove Tail database: ", ex);
            }
        }

        /// <summary>
        /// Single-point thread mills are matched on ToolId in ThreadMillSinglePt.
        /// </summary>
        private void GetThreadSPCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<ThreadMillSinglePt>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Thread SP", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Thread SP table";
                MessageAndLog.MessageAndLogger("Error reading Thread SP database: ", ex);
            }
        }

        /// <summary>
        /// Multi-point thread mills are matched on ToolId in ThreadMillMultiPt.
        /// </summary>
        private void GetThreadMPCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<ThreadMillMultiPt>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Thread MP", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Thread MP table";
                MessageAndLog.MessageAndLogger("Error reading Thread MP database: ", ex);
            }
        }

        /// <summary>
        /// Face mills are matched on ToolId in FaceMillTool.
        /// </summary>
        private void GetFaceMillCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<FaceMillTool>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Face Mill", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Face Mill table";
                MessageAndLog.MessageAndLogger("Error reading Face Mill database: ", ex);
            }
        }

        /// <summary>
        /// Serves all three taper mill types with one query on ToolId.
        /// </summary>
        private void GetTaperCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<Taper>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Taper", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Taper table";
                MessageAndLog.MessageAndLogger("Error reading Taper database: ", ex);
            }
        }

        /// <summary>
        /// Corner-rounding tools are matched on ToolId in CornerRounding.
        /// </summary>
        private void GetCornerRoundCWID(string wTID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    IDs = _db.SessionCurrent.Query<CornerRounding>().Where(x => x.ToolId == wTID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Corner Rounding", wTID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Corner Rounding table";
                MessageAndLog.MessageAndLogger("Error reading Corner Rounding database: ", ex);
            }
        }

        /// <summary>
        /// The parameter is named xmlID here but plays the same role as WTID elsewhere. Drills are
        /// matched on NonInsDrillId.
        /// </summary>
        private void GetDrillCWId(string xmlID) 
        {
            try 
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction()) 
                {
                    IDs = _db.SessionCurrent.Query<Drills>().Where(x => x.NonInsDrillId == xmlID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Drill", xmlID);
            }
            catch (Exception ex) 
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Drils table";
                MessageAndLog.MessageAndLogger("Error reading Drill database: ", ex);
            }
        }

        /// <summary>
        /// Serves all four mill types. A ball-end mill with identifier "M7" yields the Ids of the
        /// Millc rows whose InsMillBdyId is "M7".
        /// </summary>
        private void GetMillcCWId(string xmlID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    // The match column is InsMillBdyId, unlike the ToolId used by most other
                    // tables.
                    IDs = _db.SessionCurrent.Query<Millc>().Where(x => x.InsMillBdyId == xmlID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Millc", xmlID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Millc table";
                MessageAndLog.MessageAndLogger("Error reading Mill database: ", ex);
            }
        }

        /// <summary>
        /// Turning diamond inserts have no ID column in this query. The incoming string is compared
        /// for equality with the Description column.
        /// </summary>
        private void GetTurnDiamondCWId(string xmlID)
        {
            try
            {
                System.Collections.Generic.List<int> IDs;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    // Because Description is the key here, two inserts with the same description
                    // both come back, and CheckResultFromDB receives more than one Id.
                    IDs = _db.SessionCurrent.Query<TurnDiamondInsert>().Where(x => x.Description == xmlID).Select(x => x.Id).ToList();
                }

                CheckResultFromDB(IDs, "Turn Diamond", xmlID);
            }
            catch (Exception ex)
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Turn Diamond table";
                MessageAndLog.MessageAndLogger("Error reading Turn Diamond CWID table: ", ex);
            }
        }
    }
}
