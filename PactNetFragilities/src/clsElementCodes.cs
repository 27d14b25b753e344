using System;
using System.Collections.Generic;
using System.Xml.Linq;
using DalvoVel;

namespace PactNet.Fragilities
{
    /// <summary>
    /// Descriptions of the element codes (levels 1-4 of a fragility ID, e.g. "B", "B10", "B104", "B1044")
    /// </summary>
    public static class clsElementCodes
    {
        private static Dictionary<string, string> _descriptions = new Dictionary<string, string>();

        /// <summary>
        /// Reads ElementCodes/Element{Code, Description}
        /// </summary>
        public static void LoadElementDescriptions(string FileName)
        {
            Dictionary<string, string> Descriptions = new Dictionary<string, string>();
            foreach (XElement ElementNode in XDocument.Load(FileName).Root.Elements("Element"))
            {
                Descriptions[SSXML.ReadXML(ElementNode, "Code", "")] = SSXML.ReadXML(ElementNode, "Description", "");
            }
            _descriptions = Descriptions;
        }

        /// <summary>
        /// The description of the code, or "" when it is unknown
        /// </summary>
        public static string GetElementCodeDescription(string Code)
        {
            string Description;
            if (Code != null && _descriptions.TryGetValue(Code, out Description)) return Description;
            return "";
        }
    }
}
