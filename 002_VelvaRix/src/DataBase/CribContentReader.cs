/*
 * Reads the crib-content row that links one assembly to one crib, and picks the query by crib
 * type. Only Mill runs a query; for Turn and MillTurn, CribElement stays null. GetMillCribElement
 * fetches MchCribTool rows by assembly id and crib id. Its local CheckResultFromDB turns the row
 * count into DBReadStatus, ErrorDesc and CWID. CribContentSaveUpdate relies on the NotFoundInDB
 * status from this reader to decide whether to insert a new row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;
using VelvaRix.ToolTypes;
using VelvaRix.XML;
using Enums = VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class CribContentReader : ReaderBase
    {
        
        public CWCribContent CribElement;

        /// <summary>
        /// _db is assigned first because the mill query uses its session. Errors raised inside
        /// GetMillCribElement are caught there and turned into a null result.
        /// </summary>
        public CribContentReader(DB db, CribType cribType, AsseTypeMillTurn asem, int cribID)
        {
            _db = db;
            try
            {
                switch (cribType)
                {
                    case CribType.Mill:
                        CribElement = GetMillCribElement(asem, cribType, cribID);
                        break;
                    case CribType.Turn:
                        break;
                    case CribType.MillTurn:
                        break;
                }
            }
            catch (Exception ee)
            {
                // Status and text are set before the rethrow, so a caller that catches the
                // exception can still read them from the half-built reader.
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc = "Error reading " + cribType.ToString() + "crib: " + ee.Message;
                // A bare throw keeps the original stack trace, and the constructor fails instead
                // of returning an empty reader.
                throw;
            }
        }

        public CWCribContent GetMillCribElement(AsseTypeMillTurn asm, CribType type, int cribID)
        {
            try
            {
               List<CWCribContent> element;

               using (_db.SessionCurrent.BeginTransaction())
                {
                    // Filtering on both AsmId and CribID means the same assembly placed in a
                    // different crib is not matched. ToList<CWCribContent> views each MchCribTool
                    // row as its base type, so the list fits CheckResultFromDB.
                    element = _db.SessionCurrent.Query<MchCribTool>().Where(x => x.AsmId == asm.AssemblyCWID && x.CribID == cribID).ToList<CWCribContent>();
                }

                return CheckResultFromDB(element, type.ToString() + " Tool Crib Element", asm.AssemblyCWID);
            }
            catch (Exception ee)
            {
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc    = "Error reading " + type.ToString() + " Tool Crib Elementdatabase.";
                MessageAndLog.MessageAndLogger("Error reading " + type.ToString() + " Tool Crib Elementdatabase.", ee);
                return null;
            }

        }

        /// <summary>
        /// Maps the row count to a status. A null list gives Error. Zero rows give NotFoundInDB.
        /// One row gives OK, with CWID set to that row's AsmId. More than one row gives Error plus
        /// a logged message; for example, two rows for assembly 42 give "More than one Mill Tool
        /// Crib Element in database: 42".
        /// </summary>
        protected CWCribContent CheckResultFromDB(List<CWCribContent> list, string cribType, int asmId)
        {
            if (list == null)
            {
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc = "Error reading " + cribType + asmId.ToString();
                return null;
            }

            if (list.Count == 0)
            {
                DBReadStatus = Enums.DBReadStatus.NotFoundInDB;
                return null;
            }
            if (list.Count == 1)
            {
                DBReadStatus = Enums.DBReadStatus.OK;
                CWID = list.First().AsmId;
                return list.First();
            }
            if (list.Count > 1)
            {
                DBReadStatus = Enums.DBReadStatus.Error;
                ErrorDesc = "More than one " + cribType + " in database: " + asmId.ToString();
                MessageAndLog.Logger(ErrorDesc);
                return null;
            }

            DBReadStatus = Enums.DBReadStatus.Error;
            return null;
        }


    }
}
