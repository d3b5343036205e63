/*
 * Builds a fresh SQLite database in its own temporary folder by running the TechDB.sql script from
 * the test output directory, then writes ToolList XML files next to it. The static helpers build
 * mill and turning assemblies as DataField elements, WriteXml wraps them under a crib Ident, and
 * Count and Scalar read back what was stored. Dispose removes the folder with everything written
 * into it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Tests.VelvaRix
{
    /// <summary>
    /// A TechDB made from the shipped schema, and tool assembly XML files, in a folder of their own.
    /// </summary>
    public sealed class TechDb : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits without dashes, so each instance gets a folder
        /// that no other test shares.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "velvarix-" + Guid.NewGuid().ToString("N"));
        public readonly string DbPath;

        public TechDb()
        {
            Directory.CreateDirectory(Folder);
            DbPath = Path.Combine(Folder, "TechDB.db");
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TechDB.sql"));
            // Opening the connection creates the empty database file, since it does not exist yet.
            using (var connection = new SQLiteConnection("Data Source=" + DbPath))
            {
                connection.Open();
                // The whole script goes in as one command text, so every statement in it runs in
                // this single call.
                using (var command = new SQLiteCommand(schema, connection))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The table name is spliced into the SQL text, so it must be a bare table name.
        /// </summary>
        public long Count(string table)
        {
            return Scalar("SELECT COUNT(*) FROM " + table);
        }

        /// <summary>
        /// Each query opens and closes its own connection. A query that yields no row gives 0,
        /// because ExecuteScalar returns null and Convert.ToInt64(null) is 0.
        /// </summary>
        public long Scalar(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + DbPath))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                    return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Saving to a name that already exists in the folder overwrites that file.
        /// </summary>
        public string WriteXml(string name, string cribName, params XElement[] assemblies)
        {
            string path = Path.Combine(Folder, name);
            new XDocument(new XElement("ToolList",
                new XElement("ToolListData", Field("Ident", cribName)),
                new XElement("ToolAssemblies", assemblies))).Save(path);
            return path;
        }

        /// <summary>
        /// Every field is typed "string", even numeric values such as "10".
        /// </summary>
        public static XElement Field(string name, string value)
        {
            return new XElement("DataField", new XAttribute("name", name), new XAttribute("dataType", "string"), new XAttribute("value", value));
        }

        /// <summary>
        /// Gives one DataField child per pair, in the dictionary's enumeration order.
        /// </summary>
        static XElement Section(string name, IEnumerable<KeyValuePair<string, string>> fields)
        {
            return new XElement(name, fields.Select(x => Field(x.Key, x.Value)));
        }

        /// <summary>
        /// A flat end mill (ClassName 211) in a SK 40 holder; leaveOut drops one ToolAssembly field.
        /// </summary>
        public static XElement MillAssembly(string id, string toolId, string holderId, string leaveOut = null)
        {
            var assembly = new Dictionary<string, string>
            {
                { "ID", id }, { "LColl", "40" }, { "DMC", "10" }, { "CLength", "22" }, { "CRadius", "0" },
                { "Teeth", "4" }, { "ConfiguredDescription", "FLAT END MILL D10" }, { "Descript", "Mill " + id },
                { "TNumber", "T1" }, { "ToolShiftX", "0" }, { "ToolShiftY", "0" }, { "ToolShiftZ", "0" }
            };
            // With no leaveOut, Remove("") finds no key and keeps all twelve fields; leaveOut
            // "TNumber" leaves eleven, and an unknown name also removes nothing.
            assembly.Remove(leaveOut ?? "");
            return new XElement("ToolAssembly", assembly.Select(x => Field(x.Key, x.Value)),
                Section("PartCut", new Dictionary<string, string> { { "Length", "72" }, { "SpinDir", "2" }, { "Sort", "HM" } }),
                Section("PartNG", new Dictionary<string, string> { { "UNr", toolId }, { "ClassName", "211 End mill" } }),
                Section("PartHold", new Dictionary<string, string>
                {
                    { "UNr", holderId }, { "Descript", "SK 40 chuck" }, { "DINNorm", "DIN 69871" },
                    { "DMC", "32" }, { "ZInfluence", "80" }, { "ZConflict", "20" }
                }));
        }

        /// <summary>
        /// A diamond insert turning tool (ClassName 61A).
        /// </summary>
        public static XElement TurnAssembly(string id, string insertId, string holderId)
        {
            // Carries only ID and LColl as assembly fields, unlike the twelve of a mill assembly.
            return new XElement("ToolAssembly",
                Field("ID", id), Field("LColl", "30"),
                Section("PartCut", new Dictionary<string, string> { { "Descript", "DCMT 11T304" }, { "Sort", "HM" } }),
                Section("PartNG", new Dictionary<string, string> { { "UNr", insertId }, { "ClassName", "61A Insert" } }),
                Section("PartHold", new Dictionary<string, string> { { "UNr", holderId }, { "Descript", "SDJCR 2020" } }));
        }

        public void Dispose()
        {
            // An IOException while deleting is swallowed, so cleanup never fails the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
