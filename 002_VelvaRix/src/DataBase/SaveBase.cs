/*
 * Result fields shared by the save classes: database handle, stored key, error text, save status.
 */
using static VelvaRix.Model.Enums;

namespace VelvaRix.DataBase
{
    public class SaveBase
    {
        protected DB _db;
        public int CWID;
        public string ErrorDesc;
        public DBSaveStatus DBSaveStatus;
    }
}
