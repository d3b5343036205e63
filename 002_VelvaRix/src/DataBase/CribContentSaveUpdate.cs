/*
 * Adds a mill tool-crib link for an assembly at a station, but only if no link for that assembly
 * and crib exists yet. The constructor first runs CribContentReader with crib.CwID. Only a
 * NotFoundInDB result leads to building an MchCribTool and saving it. Turn and MillTurn perform no
 * save. The outcome is reported through CWID, DBSaveStatus and ErrorDesc.
 */
using System;
using NHibernate;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;
using VelvaRix.ToolTypes;
using VelvaRix.XML;

namespace VelvaRix.DataBase
{
    public class CribContentSaveUpdate : SaveBase
    {
        //WT content does not have an overwrite flag.
        public CribContentSaveUpdate(DB db,  CribType cribType, CWCrib crib, AsseTypeMillTurn asm, int stnNo)
        {
            _db = db;

            CribContentReader elemReader = new CribContentReader(db, cribType, asm, crib.CwID);
            // An OK or Error read skips the insert. An existing row is therefore never
            // overwritten, and a failed read never inserts.
            if (elemReader.DBReadStatus == DBReadStatus.NotFoundInDB)
            {
                switch (cribType)
                {
                    case CribType.Mill:
                        // For the Mill type, asm must be a ToolAssembly at run time; any other
                        // type throws InvalidCastException out of this constructor.
                        MchCribTool cribTool = new MchCribTool((ToolAssembly)asm, crib, stnNo);
                        SaveMillCribElement(cribTool);

                        
                        break;

                        case CribType.Turn:
                        break;

                        case CribType.MillTurn:
                        break;
                }
            }
        }

        private void SaveMillCribElement(MchCribTool cribElement)
        {
            try
            {
                using (ITransaction tx1 = _db.SessionCurrent.BeginTransaction())
                {
                    _db.SessionCurrent.Query<MchToolCribDesc>();
                       
                    // Save and Commit share one transaction, so the row is stored only if the
                    // commit succeeds.
                    _db.SessionCurrent.Save(cribElement);
                    tx1.Commit();
                }

                // CWID is read only after the commit, from the Id of the entity that was just
                // saved.
                CWID = cribElement.Id;
                DBSaveStatus = DBSaveStatus.OK;
            }

            catch (Exception ee)
            {
                // UpdateSession runs before the failure is logged. ErrorDesc then carries the
                // exception message, DBSaveStatus becomes Failed, and CWID is left unchanged.
                _db.UpdateSession();
                MessageAndLog.MessageAndLogger("Error save mill tool assembly into crib table. ", ee);
                ErrorDesc = "Error save mill tool assembly into crib database: " + ee.Message;
                DBSaveStatus = DBSaveStatus.Failed;
            }
        }
    }
}
