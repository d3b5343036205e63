/*
 * Loads a tool list XML file into one AssemblyFromXML per ToolAssembly element, plus a CribFromXML
 * for the crib name. Each assembly is read in its own try, so a bad one is still added to
 * AssemblyList with an Error status and the rest keep loading. The crib name comes from
 * ToolListData when that element is present, and otherwise from the first assembly's Machine
 * field. A failure of the file as a whole is reported and logged, leaving whatever was filled so
 * far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using log4net;
using static VelvaRix.Model.Enums;

namespace VelvaRix.XML
{
    public class XMLFile 
    {
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CribFromXML CribXml;
        public List<AssemblyFromXML> AssemblyList = new List<AssemblyFromXML>();
     
        public XMLFile(string filepath)
        {
            try
            {
                XDocument xmlDoc = XDocument.Load(filepath);
                // A file without a ToolAssemblies element makes this throw into the outer catch,
                // which leaves AssemblyList empty and CribXml null.
                foreach (var x in xmlDoc.Root.Element("ToolAssemblies").Elements("ToolAssembly"))
                {
                    var asm = new AssemblyFromXML();
                    try
                    {
                        asm.ToolAssembly = GetDataFields(x);
                        // A missing PartCut, PartNG or PartHold element passes null to
                        // GetDataFields, which throws. The assembly is then kept with an Error
                        // status and whatever sections were already set.
                        var partCut = x.Element("PartCut");
                        asm.PartCut = GetDataFields(partCut);
                        var partNG = x.Element("PartNG");
                        asm.PartNG = GetDataFields(partNG);
                        var partHold = x.Element("PartHold");
                        asm.PartHold = GetDataFields(partHold);
                        AssemblyList.Add(asm);
                    }
                    catch (Exception ex)
                    {
                        asm.Status = XMLStatus.Error;
                        asm.ErrorDesc = ex.Message;
                        MessageAndLog.Logger("Error reading tool assembly from xml",ex);
                        AssemblyList.Add(asm);
                    }
                }

                var listData = xmlDoc.Root.Element("ToolListData");
                if (listData != null)
                {
                    CribXml = new CribFromXML(GetDataFields(listData));
                }
                else if (listData == null && AssemblyList.Count > 0)
                {
                    // A missing Machine field throws here into the outer catch, which leaves
                    // CribXml null.
                    CribXml = new CribFromXML(AssemblyList.First().GetToolAssemblyValue("Machine"));
                }
                else
                {
                    throw new Exception("XML file not valid, no list data and no tool assembly data,");
                }
            }
            catch (Exception ex)
            {
                MessageAndLog.MessageAndLogger("XML file not valid, select a valid xml file.", null);
                _logger.Error("XML file not valid.", ex);
            }
        }

        private List<DataField> GetDataFields(XElement element)
        {
            var list = new List<DataField>();
            foreach (var datafield in element.Elements("DataField").ToList())
            {
                // Each DataField needs name, dataType and value attributes. First throws when one
                // of them is missing, which fails the whole section.
                var name = datafield.Attributes().Where(x => x.Name == "name").Select(x => x.Value).First();
                var dataType = datafield.Attributes().Where(x => x.Name == "dataType").Select(x => x.Value).First();
                var value = datafield.Attributes().Where(x => x.Name == "value").Select(x => x.Value).First();
                var df = new DataField(name, value, dataType);
                list.Add(df);
            }
            return list;
        }

    }
}
