/*
 * Stores one cutting tool record in the database, or reuses an existing one, entirely during
 * construction. The constructor keeps the DB handle in _db, then SaveToolInCW casts the tool to
 * the concrete class for its ToolType and hands it to a matching SaveSingle method. Every
 * SaveSingle method follows the same path: a null tool gives NoDataInXML, a ToolReader lookup
 * either returns an existing CWID or an error, and only otherwise is the entity saved in a
 * transaction. The outcome lands in the inherited DBSaveStatus, CWID and ErrorDesc members, which
 * callers read after construction.
 */
using System;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
	/// <summary>
	/// Result holder for a single save: callers construct it and then read DBSaveStatus, plus CWID
	/// on success or ErrorDesc on failure; none of these are declared here, so they come from
	/// SaveBase.
	/// </summary>
	public class ToolSave : SaveBase
	{
		#region -- constructors --
		/// <summary>
		/// All the work happens here, so each tool needs a new instance; exceptions from the casts
		/// in SaveToolInCW are not caught and escape this constructor.
		/// </summary>
		public ToolSave(VelvaRix.Model.CWTool tool, ToolType toolType, DB db)
		{
			// Must be set before SaveToolInCW runs, because every SaveSingle method reads _db for
			// the lookup and the session.
			this._db = db;
			// Only this call sets DBSaveStatus; calling one of the public SaveSingle methods later
			// updates CWID or ErrorDesc but leaves DBSaveStatus as it was.
			DBSaveStatus = SaveToolInCW(toolType, tool);
		}
		#endregion

		#region -- methods --
		/// <summary>
		/// Chooses the save routine from toolType alone, so the tool's runtime class must match
		/// that type: a Drills instance passed with ToolType.Bore makes the (Bores) cast throw
		/// InvalidCastException. A null tool passes every cast and ends up as NoDataInXML in the
		/// chosen routine.
		/// </summary>
		private DBSaveStatus SaveToolInCW(ToolType toolType, VelvaRix.Model.CWTool tool)
		{
			switch (toolType)
			{
				case ToolType.Bore:
					return (SaveSingleBore((Bores)tool, toolType));

				// The Drill and TurnDiamond routines take no toolType and look up with a fixed
				// ToolType instead.
				case ToolType.Drill:
					return (SaveSingleDrill((Drills)tool));

				// Four mill variants share the Millc class; toolType is passed on so the lookup is
				// made for the specific variant.
				case ToolType.MillFlatEnd:
				case ToolType.MillFlatEndRip:
				case ToolType.MillBallEnd:
				case ToolType.MillHogNose:
					return (SaveSingleMillc((Millc)tool, toolType));

				case ToolType.Ream:
					return (SaveSingleReamer((Reamers)tool, toolType));

				case ToolType.TapCutting:
				case ToolType.TapRolling:
					return (SaveSingleTap((NTaps)tool, toolType));

				case ToolType.CornerRound:
					return (SaveSingleCornerRound((CornerRounding)tool, toolType));

				case ToolType.CenterDrill:
					return (SaveSingleCenterDrill((CenterDrill)tool, toolType));

				case ToolType.TaperEndMill:
				case ToolType.TaperBallNoseMill:
				case ToolType.TaperHogNoseMill:
					return (SaveSingleTaper((Taper)tool, toolType));

				// Countersinks and spot drills share the CounterSink class and differ only in the
				// toolType passed on.
				case ToolType.CounterSink:
				case ToolType.SpotDrill:
					return (SaveSingleCounterSink((CounterSink)tool, toolType));

				case ToolType.SinglePointThreadMill:
					return (SaveSingleThreadSP((ThreadMillSinglePt)tool, toolType));

				case ToolType.MultiPointThreadMill:
					return (SaveSingleThreadMP((ThreadMillMultiPt)tool, toolType));

				case ToolType.DoveTail:
					return (SaveSingleDoveTail((Dovetail)tool, toolType));

				case ToolType.Keyway:
					return (SaveSingleKeyWay((Keyway)tool, toolType));

				case ToolType.Lollipop:
					return (SaveSingleLollipop((Lollipop)tool, toolType));

				case ToolType.MillFace:
					return (SaveSingleFaceMill((FaceMillTool)tool, toolType));

				case ToolType.TurnDiamond:
					return (SaveSingleTurnDiamond((TurnDiamondInsert)tool));

				// Tool types not listed above are neither looked up nor saved, and CWID and
				// ErrorDesc are left untouched.
				default:
					return DBSaveStatus.NotSaved;
			}

		}

		/// <summary>
		/// Template for all SaveSingle methods below. Trace: if ToolReader finds the dovetail's
		/// ToolId with status OK, CWID becomes the stored record's id and nothing is written; if it
		/// reports Error or NotRead, its ErrorDesc is passed on with Failed; any other status leads
		/// to an insert and CWID = doveTail.Id.
		/// </summary>
		private DBSaveStatus SaveSingleDoveTail(Dovetail doveTail, ToolType toolType)
		{
			if (doveTail == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// The lookup runs inside the try, so an exception thrown by ToolReader is handled
				// by the same catch as a failed insert.
				var tool = new ToolReader(doveTail.ToolId, toolType, _db);
				// An existing record wins: the incoming object is not saved and its field values
				// are not compared with the stored ones.
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				// Error and NotRead both return before the insert, so a lookup that did not
				// succeed never reaches the transaction.
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				// Save and Commit share one transaction; if either throws, the using block
				// disposes the transaction before control reaches the catch.
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(doveTail);
					transaction.Commit();
				}
				// Id is read after Commit, so CWID takes whatever value the entity holds once the
				// session has saved it.
				CWID = doveTail.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				// On any exception _db.UpdateSession is called before logging, and the message is
				// kept in ErrorDesc for the caller.
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Dove Tail to database: ", ex);
				ErrorDesc = "Error inserting Dove Tail to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Same steps as SaveSingleDoveTail, keyed on the keyway's ToolId.
		/// </summary>
		private DBSaveStatus SaveSingleKeyWay(Keyway keyway, ToolType toolType)
		{
			if (keyway == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(keyway.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(keyway);
					transaction.Commit();
				}
				CWID = keyway.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Key Way to database: ", ex);
				ErrorDesc = "Error inserting Key Way to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Serves both cutting and rolling taps; the toolType given by SaveToolInCW is what
		/// distinguishes them in the lookup.
		/// </summary>
		private DBSaveStatus SaveSingleTap(NTaps tap, ToolType toolType)
		{
			if (tap == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(tap.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(tap);
					transaction.Commit();
				}
				CWID = tap.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Tap to database: ", ex);
				ErrorDesc = "Error inserting Tap to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Same steps as SaveSingleDoveTail for a Lollipop, keyed on its ToolId.
		/// </summary>
		private DBSaveStatus SaveSingleLollipop(Lollipop lPop, ToolType toolType)
		{
			if (lPop == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(lPop.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(lPop);
					transaction.Commit();
				}
				CWID = lPop.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Lollipop to database: ", ex);
				ErrorDesc = "Error inserting Lollipop to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Same steps for a CenterDrill, with ToolId as the lookup key.
		/// </summary>
		private DBSaveStatus SaveSingleCenterDrill(CenterDrill cDrill, ToolType toolType)
		{
			if (cDrill == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(cDrill.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(cDrill);
					transaction.Commit();
				}
				CWID = cDrill.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Center Drill to database: ", ex);
				ErrorDesc = "Error inserting Center Drill to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		private DBSaveStatus SaveSingleBore(Bores bore, ToolType toolType)
		{
			if (bore == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// Bores are looked up by NonInsBorToolId rather than ToolId, so a second bore with
				// the same value there reuses the first one's CWID instead of being saved.
				var tool = new ToolReader(bore.NonInsBorToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(bore);
					transaction.Commit();
				}
				CWID = bore.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Bore to database: ", ex);
				ErrorDesc = "Error inserting Bore to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		private DBSaveStatus SaveSingleReamer(Reamers ream, ToolType toolType)
		{
			if (ream == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// Reamers use NonInsRemId as the lookup key.
				var tool = new ToolReader(ream.NonInsRemId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(ream);
					transaction.Commit();
				}
				CWID = ream.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Reamer to database: ", ex);
				ErrorDesc = "Error inserting Reamer to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Countersink and spot drill records are keyed on ToolId, and whichever toolType arrived
		/// is passed to ToolReader unchanged.
		/// </summary>
		private DBSaveStatus SaveSingleCounterSink(CounterSink cSink, ToolType toolType)
		{
			if (cSink == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(cSink.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(cSink);
					transaction.Commit();
				}
				CWID = cSink.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Counter Sink to database: ", ex);
				ErrorDesc = "Error inserting Counter Sink to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Single-point thread mills follow the shared steps, keyed on ToolId.
		/// </summary>
		private DBSaveStatus SaveSingleThreadSP(ThreadMillSinglePt threadSP, ToolType toolType)
		{
			if (threadSP == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(threadSP.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(threadSP);
					transaction.Commit();
				}
				CWID = threadSP.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Thread SP to database: ", ex);
				ErrorDesc = "Error inserting Thread SP to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Multi-point thread mills follow the same steps, keyed on ToolId.
		/// </summary>
		private DBSaveStatus SaveSingleThreadMP(ThreadMillMultiPt threadMP, ToolType toolType)
		{
			if (threadMP == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(threadMP.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(threadMP);
					transaction.Commit();
				}
				CWID = threadMP.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Thread MP to database: ", ex);
				ErrorDesc = "Error inserting Thread MP to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Public, so it can also be called on an existing instance; it always looks up with
		/// ToolType.TurnDiamond.
		/// </summary>
		public DBSaveStatus SaveSingleTurnDiamond(TurnDiamondInsert insert)
		{
			if (insert == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// Turning diamond inserts are matched by Description, so an insert with an equal
				// Description reuses the stored CWID instead of being saved.
				var tool = new ToolReader(insert.Description, ToolType.TurnDiamond, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(insert);
					transaction.Commit();
				}
				CWID = insert.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Turn Diamond to database: ", ex);
				ErrorDesc = "Error inserting Turn Diamond to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		public DBSaveStatus SaveSingleDrill(Drills drill)
		{
			if (drill == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// Drills are matched on NonInsDrillId under the fixed ToolType.Drill.
				var tool = new ToolReader(drill.NonInsDrillId, ToolType.Drill, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(drill);
					transaction.Commit();
				}
				CWID = drill.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Drill to database: ", ex);
				ErrorDesc = "Error inserting Drill to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		public DBSaveStatus SaveSingleMillc(Millc mill, ToolType toolType)
		{
			// A null Millc here comes from SaveToolInCW when the tool argument itself was null.
			if (mill == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// Millc tools are matched on InsMillBdyId together with the variant passed in
				// toolType.
				var tool = new ToolReader(mill.InsMillBdyId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(mill);
					transaction.Commit();
				}
				CWID = mill.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting MIll to database: ", ex);
				ErrorDesc = "Error inserting MIll to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		public DBSaveStatus SaveSingleFaceMill(FaceMillTool mill, ToolType toolType)
		{
			if (mill == null) return DBSaveStatus.NoDataInXML;
			try
			{
				// Face mills use ToolId as the lookup key.
				var tool = new ToolReader(mill.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(mill);
					transaction.Commit();
				}
				CWID = mill.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Face MIll to database: ", ex);
				ErrorDesc = "Error inserting Face MIll to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Shared by the three taper variants; the toolType argument separates them in the lookup.
		/// </summary>
		public DBSaveStatus SaveSingleTaper(Taper taper, ToolType toolType)
		{
			if (taper == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(taper.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(taper);
					transaction.Commit();
				}
				CWID = taper.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Taper to database: ", ex);
				ErrorDesc = "Error inserting Taper to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}

		/// <summary>
		/// Corner rounding tools follow the shared steps, keyed on ToolId.
		/// </summary>
		public DBSaveStatus SaveSingleCornerRound(CornerRounding cround, ToolType toolType)
		{
			if (cround == null) return DBSaveStatus.NoDataInXML;
			try
			{
				var tool = new ToolReader(cround.ToolId, toolType, _db);
				if (tool.DBReadStatus == DBReadStatus.OK)
				{
					CWID = tool.CWID;
					return DBSaveStatus.OK;
				}
				if (tool.DBReadStatus == DBReadStatus.Error || tool.DBReadStatus == DBReadStatus.NotRead)
				{
					ErrorDesc = tool.ErrorDesc;
					return DBSaveStatus.Failed;
				}
				using (var transaction = _db.SessionCurrent.BeginTransaction())
				{
					_db.SessionCurrent.Save(cround);
					transaction.Commit();
				}
				CWID = cround.Id;
				return DBSaveStatus.OK;
			}
			catch (Exception ex)
			{
				// Same recovery as the other routines: the session call, the log entry and
				// ErrorDesc all happen before Failed is returned.
				_db.UpdateSession();
				MessageAndLog.Logger("Error inserting Corner Round to database: ", ex);
				ErrorDesc = "Error inserting Corner Round to database: " + ex.Message;
				return DBSaveStatus.Failed;
			}
		}
		#endregion
	}
}
