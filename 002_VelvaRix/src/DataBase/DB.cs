/*
 * Owns the NHibernate session factory and the one current session shared by every reader and saver
 * that receives this instance. The constructor picks the backend: a string holding both '=' and
 * ';' is used as a SQL Server connection string, anything else as an SQLite file path. Both routes
 * build a Fluent NHibernate factory from the same mapping model and open a session.
 * DBConnValidated then comes from a probe query that must return a non-empty version string.
 * Connection failures are reported and become false rather than exceptions.
 */
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using log4net;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class DB
    {
        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public ISessionFactory SessionFactory;
        /// <summary>
        /// Replaced by UpdateSession after failures, which disposes the old one. A reference kept
        /// elsewhere can therefore point to a disposed session, so read this field at use time.
        /// </summary>
        public ISession SessionCurrent;
        /// <summary>
        /// Written only by the constructors; the parameterless constructor leaves it false.
        /// </summary>
        public bool DBConnValidated { get; private set; }
        private string _connString = "";
        /// <summary>
        /// Static, so every DB instance shares it. The last UpdateDbPath call decides which file
        /// any later SQLite factory opens.
        /// </summary>
        private static string _DBFile = "";
        /// <summary>
        /// Gets one line for each failed call to the Update methods below.
        /// </summary>
        private StringBuilder _saveStatus = new StringBuilder();
        #region Constructors
        /// <summary>
        /// Leaves the factory and session null until one of the Update connection methods is
        /// called.
        /// </summary>
        public DB()
        {
        }
        /// <summary>
        /// Database constructor
        /// </summary>
        /// <param name="filepath">path to SQLite data base or SQL Server connection string</param>
        public DB( string filepath )
        {
            // Example: "Server=srv;Database=Tools" holds both characters and goes to SQL Server.
            // "C:\data\tech.db" holds neither and is opened as an SQLite file. A file path
            // containing both characters would also be taken as a connection string.
            if ( filepath.Contains( "=" ) && filepath.Contains( ";" ) )
            {
                DBConnValidated = UpdateDbServer( filepath );
            }
            else
            {
                DBConnValidated = UpdateDbPath( filepath );
            }
        }
        /// <summary>
        /// Database constructor with SQL Server support
        /// </summary>
        /// <param name="server">SQLserver server name</param>
        /// <param name="database">SQLserver data base tables name</param>
        /// <param name="user">database access user name</param>
        /// <param name="pass">database user pass</param>
        public DB( string server, string database, string user, string pass )
        {
            DBConnValidated = UpdateDbServer( server, database, user, pass );
        }
        #endregion Constructors

        #region Private DB Connection settings
        public bool UpdateDbServer( string server, string database, string user, string pass )
        {
            try
            {
                // Example: server "srv", database "Tools", user "u" and pass "p" give server
                // =srv;database="Tools";User Id=u;Password=p, with the database name wrapped in
                // double quotes.
                _connString = "server =" + server + ";database=" + "\"" + database + "\"" + ";User Id=" + user + ";Password=" + pass;
                // The factory must exist before a session can be opened. Failure in building,
                // opening or probing shows the message and returns false.
                SessionFactory = CreateSessionFactorySQLSERV();
                SessionCurrent = SessionFactory.OpenSession();
                return SelectToTest();
            }
            catch ( Exception exc ) { MessageAndLog.MessageAndLogger( "Error connecting to SQL SERVER.", exc ); return false; }
        }

        public bool UpdateDbServer( string conStr )
        {
            try
            {
                _connString = conStr;
                SessionFactory = CreateSessionFactorySQLSERV();
                SessionCurrent = SessionFactory.OpenSession();
                return SelectToTest();
            }
            catch ( Exception exc ) { MessageAndLog.MessageAndLogger( "Error connecting to SQL SERVER.", exc ); return false; }
        }
        /// <summary>
        /// Update db session
        /// </summary>
        public void UpdateSession()
        {
            try
            {
                // Opens a fresh session and closes the old one; callers use it after a failed
                // commit because an NHibernate session is unusable once a flush has thrown.
                ISession old = SessionCurrent;
                SessionCurrent = SessionFactory.OpenSession();
                // The old session is disposed only after the new one opens. If OpenSession throws,
                // the old session stays current and the error is only logged.
                old?.Dispose();
            }
            catch ( Exception e ) { MessageAndLog.Logger( "SQL update session error: ", e ); }
        }

        /// <summary>
        /// Validates db connection to techdb file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool UpdateDbPath( string path )
        {
            // A missing file is reported and returns false before any factory is built, so an
            // existing factory and session stay in place.
            if ( System.IO.File.Exists( path ) )
            {
                try
                {
                    var dbRefs = AppDomain.CurrentDomain;
                    // Loads the SQLite provider and NHibernate assemblies by name before
                    // configuring. A load failure goes to the catch like a bad file.
                    dbRefs.Load( "System.Data.SQLite" );
                    dbRefs.Load( "NHibernate" );
                    // Must be set before CreateSessionFactory, which reads this static field.
                    _DBFile = path;
                    SessionFactory = CreateSessionFactory();
                    SessionCurrent = SessionFactory.OpenSession();
                }
                catch ( Exception e )
                {
                    MessageAndLog.MessageAndLogger( "TechDB file error. Select correct file.\n", e );
                    _logger.Error( e.ToString() + "\n" + e.InnerException );
                    return false;
                }
            }
            else
            {
                MessageAndLog.MessageAndLogger( "TechDB file error. Select correct file.", null );
                return false;
            }
            // Reached only after the session opened; the version probe decides the final result.
            return SelectToTest();
        }

        private NHibernate.Cfg.Configuration FluentyConfig()
        {
            return new NHibernate.Cfg.Configuration();
        }

        /// <summary>
        /// Create session factory to attach SQLite data base.
        /// </summary>
        /// <returns></returns>
        private ISessionFactory CreateSessionFactory()
        {
            // Uses the same mapping model as the SQL Server factory, so both backends expose the
            // same entity set.
            return Fluently.Configure()
                  .Database( SQLiteConfiguration.Standard.UsingFile( _DBFile ) )
                  .Mappings( m => m.UsePersistenceModel( MappingTypeSource.CreateModel() ) )
                    .BuildSessionFactory();
        }
        /// <summary>
        /// Create session factory to attach MS Server data base.
        /// </summary>
        /// <returns></returns>
        private ISessionFactory CreateSessionFactorySQLSERV()
        {
            return Fluently.Configure()
               .Database( MsSqlConfiguration.MsSql2008.ConnectionString( _connString ) )
               .Mappings( m => m.UsePersistenceModel( MappingTypeSource.CreateModel() ) )
                 .BuildSessionFactory();
        }
        /// <summary>
        /// Database validation test
        /// </summary>
        /// <returns></returns>
        private bool SelectToTest()
        {
            try
            {
                // Takes the Version of the first row in the version table. An empty table yields
                // null, and null or "" both fail the check.
                string ver = ( from p in SessionCurrent.Query<TechDbVerInfoTable>()
                               select p.Version ).FirstOrDefault();
                if ( ver != null && ver != "" )
                {
                    return true;
                }
                else
                {
                    // Shown directly, not through MessageAndLog, so the user sees it even though
                    // the exception path is not taken; an unattended run only logs it.
                    if ( MessageAndLog.ShowMessBox )
                        MessageBox.Show( "Bad TechDB version" );
                    _logger.Error( "Bad Tech DB version: " + ver );
                    return false;
                }
            }
            catch ( Exception e )
            {
                // Any query exception also counts as an invalid database and returns false.
                MessageAndLog.MessageAndLogger( "TechDB file error. Select correct file", e );
                return false;
            }
        }

        #endregion Private DB Connection settings
        #region Update
        /// <summary>
        /// Updates through this instance's own session and returns the assembly Id. On failure it
        /// refreshes the session, appends a line to _saveStatus, shows a message box with the inner
        /// exception text and returns 0.
        /// </summary>
        public int UpdateAssembly( ToolAssembly assembly )
        {
            try
            {
                using ( ITransaction transaction = SessionCurrent.BeginTransaction() )
                {
                    SessionCurrent.Update( assembly );
                    transaction.Commit();
                }
                return assembly.Id;
            }
            catch ( Exception e )
            {
                UpdateSession();
                string inner = "";
                if ( e.InnerException != null )
                    inner = "\n" + e.InnerException.ToString();
                _saveStatus.AppendLine( "Error inserting holders to DB" );
                // The box is shown without the ShowMessBox check that SelectToTest applies.
                MessageBox.Show( "Error inserting to database: " + e.Message + inner );
                return 0;
            }
        }
        /// <summary>
        /// Turn overload with the same contract: the Id on success, 0 after a refreshed session and
        /// a message box on failure.
        /// </summary>
        public int UpdateAssembly( TurnTool assembly )
        {
            try
            {
                using ( ITransaction transaction = SessionCurrent.BeginTransaction() )
                {
                    SessionCurrent.Update( assembly );
                    transaction.Commit();
                }
                return assembly.Id;
            }
            catch ( Exception e )
            {
                UpdateSession();
                string inner = "";
                if ( e.InnerException != null )
                    inner = "\n" + e.InnerException.ToString();
                _saveStatus.AppendLine( "Error inserting holders to DB" );
                MessageBox.Show( "Error inserting to database: " + e.Message + inner );
                return 0;
            }
        }
        #endregion Update
    }
}
