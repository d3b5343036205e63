/*
 * Stores a mill tool crib, reusing the key of an existing row with the same name instead of
 * inserting again. The constructor does all the work: the crib type picks the path, and the result
 * lands in the inherited DBSaveStatus and CWID. CWID is the key the caller can hand to child
 * elements.
 */
using NHibernate;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class CribSaveUpdate : SaveBase
    {
        public CribSaveUpdate( CribType type, DB db, CWCrib crib )
        {
            _db = db;
            switch ( type )
            {
                case CribType.Mill:
                    DBSaveStatus = SaveToolCribMill( crib );
                    break;
                case CribType.Turn:
                case CribType.MillTurn:
                    break;
            }
        }
        /// <summary>
        /// Save DB tool crib.
        /// If crib already in DB then use it's id for child elements.
        /// </summary>
        /// <param name="crib"></param>
        private DBSaveStatus SaveToolCribMill( CWCrib crib )
        {
            if ( crib == null )
            {
                return DBSaveStatus.NoDataInXML;
            }
            // The cast expects the mill descriptor subtype. Any other CWCrib throws
            // InvalidCastException here, before the try block is entered.
            MchToolCribDesc crib_ = ( MchToolCribDesc )crib;
            // checking DB for existing record
            CribReader reader = new CribReader( _db, CribType.Mill, crib_.Name );
            // OK means exactly one row with this name, so its id is reused and nothing is written.
            // Error covers both a failed read and several rows with the same name. Only
            // NotFoundInDB falls through to the insert.
            if ( reader.DBReadStatus == DBReadStatus.OK )
            {
                CWID = reader.CWID;
                return DBSaveStatus.OK;
            }
            else
            if ( reader.DBReadStatus == DBReadStatus.Error )
            {
                DBSaveStatus = DBSaveStatus.Failed;
                ErrorDesc = reader.ErrorDesc;
                return DBSaveStatus.Failed;
            }
            try
            {
                using ( ITransaction transaction = _db.SessionCurrent.BeginTransaction() )
                {
                    _db.SessionCurrent.Save( crib_ );
                    transaction.Commit();
                }
                CWID = crib_.Id;
                return DBSaveStatus.OK;
            }
            catch ( System.Exception e )
            {
                // A failed commit leaves the session unusable, so it is replaced before returning
                // Failed. CWID is not touched on this path.
                _db.UpdateSession();
                MessageAndLog.Logger( "Error inserting holder to database: ", e );
                return DBSaveStatus.Failed;
            }
        }
    }
}
