/*
 * Reads typed setting values from LINQ to XML elements and builds nodes and XPath strings for
 * XmlDocument trees. ReadXML infers the wanted type from the default value, converts the found
 * text with a TypeDescriptor converter, and falls back to the default on any failure.
 * ReturnXpathString walks parents recursively to build an absolute path. The create helpers share
 * one attribute builder, and the nodes they return are not yet attached to the document.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Xml;

namespace DalvoVel
{
    public class SSXML
    {
        /// <param name="ParentNode">XElement container</param>
        /// <param name="SubElementName">XElement name</param>
        /// <param name="DefaultData">Default value of appropriate type. The type will be used to determine the return type</param>
        /// <returns>The value found in the XML tree </returns>
        public static object ReadXML(XElement ParentNode, string SubElementName, object DefaultData)
        {
            return SSXML.ReadXML(ParentNode, SubElementName, DefaultData, null);
        }

        public static T ReadXML<T>(XElement ParentNode, string SubElementName, T DefaultData)
        {
            return (T)SSXML.ReadXML(ParentNode, SubElementName, DefaultData, typeof(T));
        }


        /// <summary>
        /// DataType wins when given; otherwise the type of DefaultData is used, and a null default
        /// means string.
        /// </summary>
        public static object ReadXML(XElement ParentNode, string SubElementName, object DefaultData, Type DataType)
        {
            try
            {
                //Get data type
                if ((DataType == null))
                    //If DefaultData is Nothing then we will get a invalid cast exception
                    if ((DefaultData == null))
                        DataType = typeof(string);
                    else
                    {
                        DataType = DefaultData.GetType();

                        //If a type cannot be determined return a string
                        if ((DataType == null))
                            DataType = typeof(string);
                    }

                //Return default if no subelement
                if (ParentNode.Elements(SubElementName).Any())
                {
                    string x = null;    // don't use object as VS issue coverts to dynamic
                    x = ParentNode.Elements(SubElementName).First().Value;

                    //No subelement data - return default
                    if ((x == ""))
                        return DefaultData;

                    // Newlines in string values are widened to CRLF before they are returned.
                    if ((DataType == typeof(string)))
                        x = x.Replace("\n", "\r\n");

                    TypeConverter currConv = TypeDescriptor.GetConverter(DataType);
                    try
                    {
                        // The invariant culture makes parsing independent of locale: with a
                        // default of 0.0, the text "3.5" converts to the double 3.5 everywhere.
                        return currConv.ConvertFromInvariantString(x);
                    }
                    catch
                    {
                        // Fail inversion
                        return DefaultData;
                    }
                }
                else
                {
                    //Return default if no element

                    return DefaultData;

                }
            }
            catch
            {
			    //Exception - returns default
			    return DefaultData;
            }

        }


        public static string ReturnXpathString(XmlNode SourceNode, string UniqueString)
        {
            string xpathString = "";
            xpathString = "/" + SourceNode.Name;

            XmlAttribute currAtt = SourceNode.Attributes[UniqueString];
            if ((currAtt != null))
            {
                // The attribute value is placed inside single quotes exactly as stored, or inside double quotes when it contains a single quote.
                string quote = currAtt.Value.Contains("'") ? "\"" : "'";
                xpathString = xpathString + "[@" + UniqueString + "=" + quote + currAtt.Value + quote + "]";
            }

            //Stop at the top level, the node only needs to be unique within its own file 
            if (SourceNode.ParentNode.Name != "#document")
                xpathString = ReturnXpathString(SourceNode.ParentNode, UniqueString) + xpathString;

            return xpathString;

        }

        //Creates a fully formed XmlNode with attributes
        public static XmlNode CreateElementNode(XmlDocument RootDoc, string NodeName, params string[][] Attributes)
        {
            XmlNode NewNode = RootDoc.CreateElement(NodeName);


            // Each entry is a name/value pair. Entries whose length is not exactly 2 are skipped
            // without error.
            foreach (string[] CurrAtttibute in Attributes)
            {
                if (CurrAtttibute.GetLength(0) == 2)
                {
                    XmlAttribute NewAtt = CreateAttribute(RootDoc, CurrAtttibute[0], CurrAtttibute[1]);
                    NewNode.Attributes.Append(NewAtt);
                }
            }

            return NewNode;

        }

        public static XmlAttribute CreateAttribute(XmlDocument RootDoc, string AttributeName, string AttributValue)
        {

            XmlAttribute NewAttribute = RootDoc.CreateAttribute(AttributeName);
            NewAttribute.Value = AttributValue;

            return NewAttribute;

        }

        public static XmlNode CreateElementAndTextNode(XmlDocument RootDoc, string ElementNodeName, string ValueText, params string[][]ElementAttributes)
        {
            XmlNode NewNode = CreateElementNode(RootDoc, ElementNodeName, ElementAttributes);
            // The text node is added after the attributes, and the element is returned unattached,
            // so the caller must insert it.
            NewNode.AppendChild(RootDoc.CreateTextNode(ValueText));

            return NewNode;

        }
    }
}
