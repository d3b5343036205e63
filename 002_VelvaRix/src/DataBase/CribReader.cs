/*
 * Finds a crib description by name, using a table chosen by crib type: Mill reads MchToolCribDesc,
 * Turn reads TurnToolTurretDesc, and MillTurn reads MtToolCribDesc. The row found goes into the
 * untyped ToolCrib field, so callers must cast it to the class that matches the type they passed.
 * Every lookup reads inside a transaction and passes its list to the inherited CheckResultFromDB.
 * Errors inside a lookup are caught and give null; anything escaping the switch is rethrown after
 * status is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvaRix.Model;
using Enums = VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class CribReader :ReaderBase
    {
        /// <summary>
        /// Holds a MchToolCribDesc, TurnToolTurretDesc or MtToolCribDesc depending on the type
        /// given. It is null when the lookup fails.
        /// </summary>
        public object ToolCrib;
        public CribReader(DB db, Enums.CribType type, string name)
        {
            _db = db;
            try
            {
                switch (type)
                {
                    case Enums.CribType.Mill:
                        ToolCrib = GetToolCribByName(name);
                        break;
                    case Enums.CribType.Turn:
                        ToolCrib = GetToolTurnCribByName(name);
                        break;
                    case Enums.CribType.MillTurn:
                        ToolCrib = GetToolMillTurnCribByName(name);
                        break;
                }
            }
            catch (Exception ee)
            {
                // Status and message are filled before the rethrow, so the exception still reaches
                // the caller with the reader's error fields set.
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc = "Error reading " + type.ToString() + "crib: " + ee.Message;
                throw;
            }
        }

        public MchToolCribDesc GetToolCribByName(string name)
        {
            try
            {
                List<MchToolCribDesc> element;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    // ToList executes the query inside the open transaction. Every row with this
                    // exact name is collected, and the whole list goes to the check.
                    element = _db.SessionCurrent.Query<MchToolCribDesc>().Where(x => x.Name == name).ToList();
                }

                // The value returned is whatever the inherited check yields for this list. Its
                // status outcome is decided there, not here.
                return CheckResultFromDB(element, name);
            }
            catch (Exception ee)
            {
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc    = "Error reading MchToolCribDesc table";
                MessageAndLog.MessageAndLogger("Error reading MchToolCribDesc table: ", ee);
                return null;
            }
        }

        /// <summary>
        /// Same steps as the mill lookup, but against the mill-turn crib table. The result is
        /// stored in ToolCrib for the MillTurn type.
        /// </summary>
        public MtToolCribDesc GetToolMillTurnCribByName(string name)
        {
            try
            {
                List<MtToolCribDesc> element;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    element = _db.SessionCurrent.Query<MtToolCribDesc>().Where(x => x.Name == name).ToList();
                }

                return CheckResultFromDB(element, name);
            }
            catch (Exception ee)
            {
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc = "Error reading MchToolCribDesc table";
                MessageAndLog.MessageAndLogger("Error reading MchToolCribDesc table: ", ee);
                return null;
            }
        }

        /// <summary>
        /// For the Turn type, the crib is stored as a turret description, so this lookup queries
        /// TurnToolTurretDesc by name.
        /// </summary>
        public TurnToolTurretDesc GetToolTurnCribByName(string name)
        {
            try
            {
                List<TurnToolTurretDesc> element;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    element = _db.SessionCurrent.Query<TurnToolTurretDesc>().Where(x => x.Name == name).ToList();
                }

                return CheckResultFromDB(element, name);
            }
            catch (Exception ee)
            {
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc    = "Error reading MchToolCribDesc table";
                MessageAndLog.MessageAndLogger("Error reading MchToolCribDesc table: ", ee);
                return null;
            }
        }
    }
}
