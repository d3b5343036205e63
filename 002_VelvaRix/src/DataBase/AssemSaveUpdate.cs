/*
 * Writes tool assemblies through the NHibernate session held by a DB instance. The outcome goes
 * into the inherited CWID, DBSaveStatus and ErrorDesc fields rather than being thrown. Each insert
 * or update runs in its own transaction, and any exception makes DB.UpdateSession replace the
 * shared session so later calls get a usable one. SaveAssembly asks AssemMillReader whether the
 * assembly's WTID is already stored and inserts only when it is reported absent. The update
 * methods and SaveSingleTurnAssembly write without any lookup.
 */
using System;
using System.Linq;
using NHibernate;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class AssemSaveUpdate : SaveBase
    {
        public AssemSaveUpdate( DB db )
        {
            _db = db;
        }
        /// <summary>
        /// For test purpose. Not used now in real application.
        /// </summary>
        public AssemSaveUpdate( TurnTool asem )
        {
        }
        #region Save 
        /// <summary>
        /// Inserts a mill assembly only when the lookup by AssemblyWTID reports NotFoundInDB. A
        /// found record and a read error both end as Failed with the reader's ErrorDesc copied, so
        /// an existing WTID is never inserted again. On success CWID holds the key that Save
        /// generated.
        /// </summary>
        public void SaveAssembly( ToolAssembly assembly )
        {
            try
            {
                AssemMillReader Reader = new AssemMillReader( _db, assembly.AssemblyWTID );
                if ( Reader.DBReadStatus != DBReadStatus.NotFoundInDB )
                {
                    DBSaveStatus = DBSaveStatus.Failed;
                    ErrorDesc = Reader.ErrorDesc;
                    return;
                }
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Save( assembly );
                    transaction.Commit();
                }
                // Assembly object has been updated after Save idtoptional - we need it for referential integrity 
                CWID = assembly.Id;
                DBSaveStatus = DBSaveStatus.OK;
                return;
            }
            catch ( Exception e )
            {
                // The session is swapped for a fresh one before logging. The failure text goes
                // onto the assembly's own ErrorDesc, while this object's ErrorDesc keeps its
                // previous value.
                _db.UpdateSession();
                MessageAndLog.Logger( "Error save assembly to database: ", e );
                assembly.ErrorDesc = "Error save assembly to database";
                DBSaveStatus = DBSaveStatus.Failed;
            }
        }
        /// <summary>
        /// Treats the object as an existing row keyed by its Id, so it expects an assembly that was
        /// already stored. On success CWID echoes that Id and DBSaveStatus becomes OK.
        /// </summary>
        public void UpdateAssembly( ToolAssembly assembly )
        {
            try
            {
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Update( assembly );
                    transaction.Commit();
                }
                CWID = assembly.Id;
                DBSaveStatus = DBSaveStatus.OK;

            }
            catch ( Exception e )
            {
                _db.UpdateSession();
                MessageAndLog.Logger( "Error update assembly to database: ", e );
                assembly.ErrorDesc = "Error uodate assembly in database";
                DBSaveStatus = DBSaveStatus.Failed;
            }
        }
        /// <summary>
        /// Same flow as the mill overload, for a turn assembly: own transaction, commit, CWID taken
        /// from the Id, session refresh on failure.
        /// </summary>
        public void UpdateAssembly( TurnTool assembly )
        {
            try
            {
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Update( assembly );
                    transaction.Commit();
                }
                CWID = assembly.Id;
                DBSaveStatus = DBSaveStatus.OK;
            }
            catch ( Exception e )
            {
                _db.UpdateSession();
                MessageAndLog.Logger( "Error update turn assembly to database: ", e );
                assembly.ErrorDesc = "Error uodate turn assembly in database";
                DBSaveStatus = DBSaveStatus.Failed;
            }
        }
        /// <summary>
        /// for test porpose (from main window button Test-DB)
        /// </summary>
        /// <param name="assembly"></param>
        public DBSaveStatus SaveSingleTurnAssembly( TurnTool assembly )
        {
            // Unlike the other members, this returns the status instead of storing it in
            // DBSaveStatus. No lookup precedes the insert. CWID is set only on success.
            try
            {
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Save( assembly );
                    transaction.Commit();
                }
                CWID = assembly.Id;
                return DBSaveStatus.OK;
            }
            catch ( Exception e )
            {
                _db.UpdateSession();
                MessageAndLog.Logger( "Error inserting Turn Assembly to database: ", e );
                assembly.ErrorDesc = "Error save turn assembly to database to database";
                return DBSaveStatus.Failed;
            }
        }
        #endregion Save
    }
}
