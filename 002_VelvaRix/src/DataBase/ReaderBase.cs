/*
 * Turns query results into a read status shared by all database readers. Each reader runs its
 * query and passes the result to one CheckResultFromDB overload. Every overload maps the list the
 * same way: null gives Error, an empty list NotFoundInDB, one element OK with CWID set to its key,
 * and several elements Error plus a log line. The entity overloads also return the single match,
 * or null in every other case. Callers check DBReadStatus first and rely on CWID only when it is
 * OK.
 */
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public abstract class ReaderBase
    {
        protected DB _db;
        /// <summary>
        /// Written only on OK. After NotFoundInDB or Error it keeps its earlier value, which is 0
        /// for a new reader.
        /// </summary>
        public int CWID;
        /// <summary>
        /// Set for null and duplicate results and by derived readers on exceptions. NotFoundInDB
        /// leaves it as it was.
        /// </summary>
        public string ErrorDesc;
        public DBReadStatus DBReadStatus;
        /// <summary>
        /// Example: [17] gives OK with CWID 17. [17, 42] with elementType "Holder" gives Error and
        /// "More than one Holder in database.". [] gives NotFoundInDB. ID appears only in the log
        /// line.
        /// </summary>
        protected void CheckResultFromDB( List<int> list, string elementType, string ID )
        {
            if ( list == null )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading " + elementType + " database";
            }
            else
            if ( list.Count == 0 )
            {
                // not in DB
                DBReadStatus = DBReadStatus.NotFoundInDB;
            }
            else
            if ( list.Count == 1 )  // if one item found - it's ID
            {
                DBReadStatus = DBReadStatus.OK;
                CWID = list.First<int>();
            }
            else
            if ( list.Count > 1 ) // if many items - we have problem
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "More than one " + elementType + " in database.";
                MessageAndLog.Logger( "More than 1 element in database, Type: " + elementType + ", ID: " + ID, null );
            }
            else // something wrong - look at the log.
            {
                DBReadStatus = DBReadStatus.Error;
            }
        }

        /// <summary>
        /// Crib lookup by name. Returns the single found descriptor and sets CWID to its Id, and
        /// returns null for every other outcome. A null return alone does not separate a missing
        /// crib from an error, so check DBReadStatus.
        /// </summary>
        protected MchToolCribDesc CheckResultFromDB( List<MchToolCribDesc> list, string name )
        {
            if ( list == null )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading mill tool crib database: " + name;
                return null;
            }
            else
            if ( list.Count == 0 )
            {
                // not in DB
                DBReadStatus = DBReadStatus.NotFoundInDB;
                return null;
            }
            else
            if ( list.Count == 1 )  // if one item found - it's ID
            {
                DBReadStatus = DBReadStatus.OK;
                CWID = list.First<MchToolCribDesc>().Id;
                return list.First<MchToolCribDesc>();
            }
            else
            if ( list.Count > 1 ) // if many items - we have problem
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "More than one mill tool crib in database: " + name;
                MessageAndLog.Logger( "More than 1 element in database, Type: mill tool crib, Name: " + name, null );
                return null;
            }
            else // something wrong - look at the log.
            {
                DBReadStatus = DBReadStatus.Error;
                return null;
            }
        }
        /// <summary>
        /// Turret descriptors go through the same mapping. The single match is returned with CWID
        /// set to its Id, and null otherwise.
        /// </summary>
        protected TurnToolTurretDesc CheckResultFromDB( List<TurnToolTurretDesc> list, string name )
        {
            if ( list == null )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading mill tool crib database: " + name;
                return null;
            }
            else
            if ( list.Count == 0 )
            {
                // not in DB
                DBReadStatus = DBReadStatus.NotFoundInDB;
                return null;
            }
            else
            if ( list.Count == 1 )  // if one item found - it's ID
            {
                DBReadStatus = DBReadStatus.OK;
                CWID = list.First<TurnToolTurretDesc>().Id;
                return list.First<TurnToolTurretDesc>();
            }
            else
            if ( list.Count > 1 ) // if many items - we have problem
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "More than one mill tool crib in database: " + name;
                MessageAndLog.Logger( "More than 1 element in database, Type: mill tool crib, Name: " + name, null );
                return null;
            }
            else // something wrong - look at the log.
            {
                DBReadStatus = DBReadStatus.Error;
                return null;
            }
        }
        /// <summary>
        /// Same mapping for MtToolCribDesc lists: the single match is returned with its Id in CWID,
        /// otherwise null with the status set.
        /// </summary>
        protected MtToolCribDesc CheckResultFromDB( List<MtToolCribDesc> list, string name )
        {
            if ( list == null )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading mill tool crib database: " + name;
                return null;
            }
            else
            if ( list.Count == 0 )
            {
                // not in DB
                DBReadStatus = DBReadStatus.NotFoundInDB;
                return null;
            }
            else
            if ( list.Count == 1 )  // if one item found - it's ID
            {
                DBReadStatus = DBReadStatus.OK;
                CWID = list.First<MtToolCribDesc>().Id;
                return list.First<MtToolCribDesc>();
            }
            else
            if ( list.Count > 1 ) // if many items - we have problem
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "More than one mill tool crib in database: " + name;
                MessageAndLog.Logger( "More than 1 element in database, Type: mill tool crib, Name: " + name, null );
                return null;
            }
            else // something wrong - look at the log.
            {
                DBReadStatus = DBReadStatus.Error;
                return null;
            }
        }
        /// <summary>
        /// Assembly overload. elementType and ID only feed the duplicate log line, while the
        /// ErrorDesc texts are fixed. On OK both the entity and its Id are available.
        /// </summary>
        protected ToolAssembly CheckResultFromDB( List<ToolAssembly> list, string elementType, string ID )
        {
            if ( list == null )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading assembly database";
                return null;
            }
            else
            if ( list.Count == 0 )
            {
                // not in DB
                DBReadStatus = DBReadStatus.NotFoundInDB;
                return null;
            }
            else
            if ( list.Count == 1 )  // if one item found - it's ID
            {
                DBReadStatus = DBReadStatus.OK;
                CWID = list.First<ToolAssembly>().Id;
                return list.First<ToolAssembly>();
            }
            else
            if ( list.Count > 1 ) // if many items - we have problem
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "More than 1 assembly in database.";
                MessageAndLog.Logger( "More than 1 element in database, Type: " + elementType + ", ID: " + ID, null );
                return null;
            }
            else // something wrong - look at the log.
            {
                DBReadStatus = DBReadStatus.Error;
                return null;
            }
        }
        /// <summary>
        /// Turn tool overload with the same rules. One match returns the TurnTool and sets CWID,
        /// and every other outcome returns null.
        /// </summary>
        protected TurnTool CheckResultFromDB( List<TurnTool> list, string elementType, string ID )
        {
            if ( list == null )
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "Error reading assembly turn database";
                return null;
            }
            else
            if ( list.Count == 0 )
            {
                // not in DB
                DBReadStatus = DBReadStatus.NotFoundInDB;
                return null;
            }
            else
            if ( list.Count == 1 )  // if one item found - it's ID
            {
                DBReadStatus = DBReadStatus.OK;
                CWID = list.First<TurnTool>().Id;
                return list.First<TurnTool>();
            }
            else
            if ( list.Count > 1 ) // if many items - we have problem
            {
                DBReadStatus = DBReadStatus.Error;
                ErrorDesc = "More than one assembly turn in database.";
                MessageAndLog.Logger( "More than 1 element in database, Type: " + elementType + ", ID: " + ID, null );
                return null;
            }
            else // something wrong - look at the log.
            {
                DBReadStatus = DBReadStatus.Error;
                return null;
            }
        }
    }
}
