/*
 * Supplies the tool crib name. It is either passed in directly or read as the Ident value from the
 * ToolListData fields, which must be present, non-empty and not "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelvaRix.XML
{
    public class CribFromXML : XMLBase
    {
        private List<DataField> _listDataField;
        public string CribName;

        public CribFromXML(string nameFromToolAssembly)
        {
            CribName = nameFromToolAssembly;
        }

        public CribFromXML(List<DataField> list)
        {
            try
            {
                _listDataField = list;

                if (list != null && list.Count > 0)
                {
                    // A failed Ident check throws into the catch below, which reports it and
                    // leaves CribName null. An empty or null list also leaves CribName null.
                    CribName = GetDataFieldValue("Ident");
                }
            }
            catch (Exception ex)
            {
                MessageAndLog.MessageAndLogger("Error reading tool crib name from list: ",ex);
            }
        }

        public string GetDataFieldValue(string name)
        {
            var result =  _listDataField.Where(x => x.Name == name).ToList();
            return GetValidateResult(result, "ListData - CribName", name, true, true, "");
        }
    }
}
