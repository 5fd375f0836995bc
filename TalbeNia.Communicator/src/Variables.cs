/*
 * Keeps one process-wide table of rule variables: ParseRule loads their declarations from XML, and
 * UpdateValue writes values taken from decoded data. A global variable holds a single shared
 * value. A non-global one acts as a template, and each sender gets its own entry keyed
 * "address:identifier", created on first update with the template's Type. ParseRule must run
 * first, or every assignment is logged as undefined and skipped. The GetContent overloads read
 * either a sender's copy or the plain entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using TalbeNia.Shared;
using TalbeNia.Communicator.NASA;

namespace TalbeNia.Communicator
{
    public class VariableContent
    {
        public string Type;
        public string Data;
        public bool IsGlobal;
    }

    class Variables
    {
        /// <summary>
        /// Plain identifiers and sender-local keys share this one dictionary.
        /// </summary>
        private static Dictionary<string, VariableContent> _variableTable = new Dictionary<string, VariableContent>();

       public static VariableContent GetContent(string identifier, string address)
        {
            VariableContent content;
            // Identifier "level" from sender address "12" is looked up as "12:level".
            string localIdentifier = MakeLocalIdentifier(identifier, address);
            if (_variableTable.TryGetValue(localIdentifier, out content))
            {
                return content;
            }
            return null;
        }

        public static VariableContent GetContent(string identifier)
        {
            VariableContent content;
            if (_variableTable.TryGetValue(identifier, out content))
            {
                return content;
            }
            return null;            
        }

        internal static void ParseRule(XPathNodeIterator xPathNodeIterator)
        {
            // Clearing also drops every sender-local entry, so their values start empty after a
            // reload.
            _variableTable.Clear();

            // Only the first node the iterator yields is read.
            if (!xPathNodeIterator.MoveNext())
                return;

            XPathNavigator xPathNavigator = xPathNodeIterator.Current;
            XPathNodeIterator variables = xPathNavigator.Select("child::ns:Variable", NPacketParser.NamespaceManager);

            foreach (XPathNavigator variable in variables)
            {
                string identifier    = variable.GetAttribute("Identifier", "");
                VariableContent cont = new VariableContent();
                cont.Type            = variable.GetAttribute("Type", "");
                // An absent attribute reads as an empty string, which Convert.ToBoolean rejects
                // with a FormatException.
                cont.IsGlobal        = Convert.ToBoolean(variable.GetAttribute("IsGlobal", ""));
                cont.Data            = variable.Value;
                // A repeated Identifier makes Add throw ArgumentException.
                _variableTable.Add(identifier, cont);
            }            
        }

        internal static void UpdateValue(DataEntity data, XPathNodeIterator variableAssigns)
        {
            foreach (XPathNavigator variable in variableAssigns)
            {
                string identifier = variable.GetAttribute("Identifier", "");     
     
                VariableContent cont;
                if (!_variableTable.TryGetValue(identifier, out cont))
                {
                    SystemLogger.WriteLine("Undefined variable is used. Identifier : " + identifier, false);
                    continue;
                }
                if (cont.IsGlobal)
                {
                    UpdateValue(cont, data);
                }
                else
                {
                    string localIdentifier = MakeLocalIdentifier(identifier, data.NSenderAddress.ToString());
                    VariableContent localCont;
                    if (!_variableTable.TryGetValue(localIdentifier, out localCont))
                    {
                        // Data stays null here until UpdateValue below fills it.
                        localCont = new VariableContent();
                        localCont.IsGlobal = false;
                        localCont.Type = cont.Type;
                        _variableTable.Add(localIdentifier, localCont);
                    }
                    UpdateValue(localCont, data);
                    System.Diagnostics.Debug.WriteLine("변수업데이트 : " + localIdentifier + "   " + data.NumericValue); 
                }
            }
        }

        private static string MakeLocalIdentifier(string identifier, string senderAddress)
        {
            return senderAddress.ToString() + ":" + identifier;
        }

        private static void UpdateValue(VariableContent variable, DataEntity data)
        {
            // Type is matched case-insensitively; any other type leaves Data unchanged.
            switch(variable.Type.ToUpper())
            {
                case "NUMERIC":
                    // The (int) cast keeps only the integer part, so Data holds a whole number as
                    // text.
                    int tmpNum = (int)data.NumericValue;
                    variable.Data = tmpNum.ToString();
                    break;
                case "STRING":
                    variable.Data = data.TextValue;
                    break;
            }

        }
    }
}
