/*
 * Shared check for a DataField lookup. Given the fields that matched a name, it returns the single
 * value, or throws an exception whose message names the assembly, section and field. Optional
 * fields never throw for missing or duplicate entries; they return null in those cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelvaRix.XML
{
    public abstract class XMLBase
    {
        protected string GetValidateResult(List<DataField> result, string section, string dataFieldName, bool requested, bool notZero, string ID)
        {
            string r = requested ? "Requested" : "Optional";
            string nz = notZero ? "Not Zero" : "";

            if (result == null || result.Count == 0)
            {
                if (requested)
                {
                    throw new Exception("No DataField in XML, ToolAssembly ID: " + ID + ", Section: " + section + ", DataField name: " + dataFieldName + " " + r);
                }
            }
            else
            {
                if (result.Count == 1)  //ok
                {
                    var v = result.First().Value;
                    // An empty value fails only for requested fields, and an optional empty value
                    // is returned unchanged.
                    if ((v == null || v == "") & requested)
                    {
                        throw new Exception("Empty requested value in XML, ToolAssembly ID: " + ID + ", Section: " + section + ", DataField name: " + dataFieldName + " " + r);
                    }
                    else if (v == "0" & notZero)
                    {
                        // notZero matches only the exact text "0", so "0.0" is returned. The check
                        // applies to optional fields too.
                        throw new Exception("Zero requested value in XML, ToolAssembly ID: " + ID + ", Section: " + section + ", DataField name: " + dataFieldName + " " + r + nz);
                    }
                    return v;
                }
                else
                {//error
                    // Duplicates are always logged but throw only when the field is requested. An
                    // optional duplicate falls through and returns null.
                    MessageAndLog.Logger("More than one datafield in XML, ToolAssembly ID: " + ID + ", Section: " + section + ", DataField name: " + dataFieldName + " " + r, null);
                    if (requested)
                    {
                        throw new Exception("Empty value error in XML.");
                    }
                }
            }
            return null;
        }

    }
}
