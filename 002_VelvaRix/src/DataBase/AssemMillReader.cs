/*
 * Looks up the ToolAssembly row whose CombId equals the given id, and stores it in ToolAssembly
 * while the reader is being built. _db must be set before the query, because GetAssemblyCW reads
 * through its current session. The list of matching rows goes to the inherited CheckResultFromDB,
 * which decides the value returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvaRix.Model;
using Enums = VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{ 
    public class AssemMillReader : ReaderBase
    {
        public ToolAssembly ToolAssembly;

        public AssemMillReader(DB db, string xmlID)
        {

            _db = db;
            ToolAssembly = GetAssemblyCW(xmlID);

        }

        public ToolAssembly GetAssemblyCW(string xmlID)
        {
            try
            {
                List<ToolAssembly> element;

                using (_db.SessionCurrent.BeginTransaction())
                {
                    // ToList runs the query while the transaction is still open. The transaction
                    // is then disposed without a commit, which is enough for a pure read.
                    element = _db.SessionCurrent.Query<ToolAssembly>().Where(x => x.CombId == xmlID).ToList();
                }

                return CheckResultFromDB(element, "Assembly", xmlID);
            }
            catch (Exception ee)
            {
                // Any exception marks the read as Error, logs it and returns null, so callers need
                // to check DBReadStatus or null rather than catch.
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc    = "Error reading assembly database.";
                MessageAndLog.MessageAndLogger("Error reading Assembly table: ", ee);
                return null;
            }

        }

    }

}
