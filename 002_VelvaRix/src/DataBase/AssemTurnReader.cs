/*
 * Reads the TurnTool whose Description equals the given id and keeps it in TurnTool during
 * construction. It uses the same steps as the mill assembly reader: set the session, query inside
 * a short transaction, then hand the rows to the inherited result check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvaRix.Model;

namespace VelvaRix.DataBase
{
    public class AssemTurnReader : ReaderBase
    {
        public TurnTool TurnTool;

        public AssemTurnReader(DB db, string xmlID)
        {

            _db = db;
            TurnTool = GetTurnToolAssemblyCW(xmlID);

        }

        public TurnTool GetTurnToolAssemblyCW(string xmlID)
        {
            try
            {
                List<TurnTool> element;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    // The match is on Description, not on an id column, so every row with that
                    // exact description text comes back to the check.
                    element = _db.SessionCurrent.Query<TurnTool>().Where(x => x.Description == xmlID).ToList();
                }

                return CheckResultFromDB(element, "Assembly Turn", xmlID);
            }
            catch (Exception ee)
            {
                // This catch sets only ErrorDesc and logs. DBReadStatus keeps whatever value it
                // held before the exception.
                ErrorDesc    = "Error reading assembly database: " + xmlID;
                MessageAndLog.MessageAndLogger("Error reading Assembly table: ", ee);
                return null;
            }

        }


    }
}
