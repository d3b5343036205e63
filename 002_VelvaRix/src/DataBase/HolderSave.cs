/*
 * Inserts a mill or turn holder unless one with the same identifier is already stored, in which
 * case the stored row's key is reused. The constructor casts the CWHolder to the concrete type
 * chosen by TypeMillTurn and records the outcome in the inherited DBSaveStatus, with CWID holding
 * the key. Each path asks HolderReader first and writes in its own transaction only when the
 * reader reports NotFoundInDB. After a failed commit the shared session is replaced.
 */
using System;
using NHibernate;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class HolderSave : SaveBase
    {
        public HolderSave( TypeMillTurn typeMillTurn, DB db, CWHolder holder )
        {
            _db = db;
            // The cast throws InvalidCastException when the holder's runtime type doesn't match
            // typeMillTurn. No try block covers it.
            if ( typeMillTurn == TypeMillTurn.Mill )
            {
                DBSaveStatus = SaveSingleHolder( ( MillHolderLibrary )holder );
            }
            else
            {
                DBSaveStatus = SaveSingleTurnHolder( ( TurnDefaultHolder )holder );
            }
        }
        /// <summary>
        /// Saves single data base holder.
        /// Returns Id in database. 
        /// </summary>
        /// <param name="holder"></param>
        public DBSaveStatus SaveSingleHolder( MillHolderLibrary holder )
        {
            // A null holder gives NoDataInXML and leaves CWID untouched. A null passed through the
            // constructor reaches this check too, because casting null succeeds.
            if ( holder == null )
            {
                return DBSaveStatus.NoDataInXML;
            }
            // checking DB for existing record
            HolderReader holderReader = new HolderReader( holder.HolderNumber, TypeMillTurn.Mill, _db );
            // Mill holders are identified by HolderNumber. One stored match is reused without
            // writing; duplicate rows in the table come back as Error and end as Failed.
            if ( holderReader.DBReadStatus == DBReadStatus.OK )
            {
                CWID = holderReader.CWID;
                return DBSaveStatus.OK;
            }
            else
            if ( holderReader.DBReadStatus == DBReadStatus.Error )
            {
                DBSaveStatus = DBSaveStatus.Failed;
                ErrorDesc = holderReader.ErrorDesc;
                return DBSaveStatus.Failed;
            }

            try
            {

                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Save( holder );
                    transaction.Commit();
                }
                CWID = holder.Id;
                return DBSaveStatus.OK;
            }
            catch ( Exception e )
            {
                _db.UpdateSession();
                MessageAndLog.Logger( "Error inserting holder to database: ", e );
                return DBSaveStatus.Failed;
            }
        }

        /// <summary>
        /// The turn variant identifies holders by Description. On a read error it copies ErrorDesc
        /// and returns Failed, and the constructor stores that result.
        /// </summary>
        public DBSaveStatus SaveSingleTurnHolder( TurnDefaultHolder holder )
        {
            if ( holder == null )
            {
                return DBSaveStatus.NoDataInXML;
            }
            // checking DB for existing record
            HolderReader holderReader = new HolderReader( holder.Description, TypeMillTurn.Turn, _db );
            if ( holderReader.DBReadStatus == DBReadStatus.OK )
            {
                CWID = holderReader.CWID;
                return DBSaveStatus.OK;
            }
            else
            if ( holderReader.DBReadStatus == DBReadStatus.Error )
            {
                ErrorDesc = holderReader.ErrorDesc;
                return DBSaveStatus.Failed;
            }

            try
            {
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Save( holder );
                    transaction.Commit();
                }
                // Save assigned the generated key to the holder, so it is read after the commit.
                CWID = holder.Id;
                return DBSaveStatus.OK;
            }
            catch ( Exception e )
            {
                _db.UpdateSession();
                MessageAndLog.Logger( "Error inserting turn holder to database: ", e );

                return DBSaveStatus.Failed;
            }
        }
    }
}
