/*
 * Builds a plain-text report for one WTList. The report has a header line for the list, a line for
 * its crib, and one line per tool assembly. Each of these lines gets an " Error: ..." suffix only
 * when that item's status is Error. The whole text is built once in the constructor and exposed
 * through Output. A trailing blank line keeps reports separated when several are appended one
 * after another.
 */
using System;
using System.Text;
using VelvaRix.Model;
using VelvaRix.ToolTypes;

namespace VelvaRix.LogsMsgReports
{
    /// <summary>
    /// It returns a ListItem report.
    /// </summary>
    public class ListReport
    {
        public string Output;

        private StringBuilder _sBuilder = new StringBuilder();

        /// <summary>
        /// Assembles a detaild report of the List including Status and error in the assembly.
        /// </summary>
        public ListReport(WTList list)
        {
            // The three GetErrorDesc overloads are chosen by the enum type of the status argument,
            // so list, crib and assembly statuses are each compared with their own Error member.
            _sBuilder.AppendLine("List:" + list.Name + " List/Machine:" + list.ListType + " CribType:" +
                                    list.CribType + " ListStatus:" + list.ListStatus +
                                     GetErrorDesc(list.ListStatus, list.ErrorDesc));
            _sBuilder.AppendLine("Crib:" + list.CwCrib.CwName + " CribStatus:" + list.CwCrib.Status +
                               GetErrorDesc(list.CwCrib.Status, list.CwCrib.ErrorDesc));
            // An empty AsseList produces only the list and crib lines.
            foreach (AsseTypeMillTurn m in list.AsseList)
                _sBuilder.AppendLine("Tool Assembly: WTID:" + m.AssemblyWTID + " Type:" +
                           m.AsseType + " WTToolID:" + m.ToolXMLId + " WTToolType:" +
                           m.ToolXMLType + " WTHolderID:" + m.HolderXMLId + " CWID:" +
                           m.AssemblyCWID + " CWToolType:" + m.ToolCWType + " CWToolID:" +
                           m.ToolCWID + " CWHolderID:" + m.HolderCWId + " Status:" +
                           m.AssemblyStatus + GetErrorDesc(m.AssemblyStatus, m.ErrorDesc));
            _sBuilder.AppendLine();
            Output = _sBuilder.ToString();
        }

        private string GetErrorDesc(Enums.AssemblyStatus status, string desc)
        {
            if (status == Enums.AssemblyStatus.Error) return " Error: " + desc;
            else return "";
        }

        private string GetErrorDesc(Enums.CribStatus status, string desc)
        {
            if (status == Enums.CribStatus.Error) return " Error: " + desc;
            else return "";
        }

        private string GetErrorDesc(Enums.ListStatus status, string desc)
        {
            if (status == Enums.ListStatus.Error) return " Error: " + desc;
            else return "";
        }
    }
}
