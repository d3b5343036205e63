/*
 * Looks up the database key of a holder by its text identifier, choosing the mill or turn holder
 * table from the type passed in. The query runs inside the constructor. The list of matching Ids
 * goes to the base class's CheckResultFromDB, which sets DBReadStatus and, for exactly one match,
 * CWID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class HolderReader : ReaderBase
    {
        public HolderReader( string WTID, TypeMillTurn holderType, DB db )
        {
            _db = db;
            // Any type other than Mill, Turn included, queries the turn holder table.
            if ( holderType == TypeMillTurn.Mill )
                GetHolderCWID( WTID );
            else
                GetTurnHolderCWID( WTID );
        }

        public void GetHolderCWID( string xmlID )
        {
            try
            {
                List<int> list;
                // The transaction only wraps the read and is disposed without a commit, so it
                // writes nothing.
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    list =
                      ( from p in _db.SessionCurrent.Query<MillHolderLibrary>()
                        where p.HolderNumber == xmlID
                        select p.Id ).ToList();
                }
                // "Holder" and the searched number feed the error text and the log line written
                // for duplicate rows.
                CheckResultFromDB( list, "Holder", xmlID );

            }
            catch ( Exception e )
            {
                // An exception sets Error and leaves CWID unchanged.
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Holder table";
                MessageAndLog.MessageAndLogger( "Error reading Holder table: ", e );
            }

        }
        public void GetTurnHolderCWID( string xmlID )
        {
            try
            {
                List<int> list;
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    list =
                      ( from p in _db.SessionCurrent.Query<TurnDefaultHolder>()
                        where p.Description == xmlID
                        select p.Id ).ToList();
                }
                CheckResultFromDB( list, "Turn Holder", xmlID );
            }
            catch ( Exception e )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading Turn Holder table";
                MessageAndLog.MessageAndLogger( "Error reading Turn Holder table: ", e );
            }

        }
    }
}
