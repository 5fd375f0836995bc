/*
 * Holds a value map built from XPath map definitions. The public constructor walks every node of
 * the given iterator and passes over any node whose name is not MapDefinition.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using TalbeNia.Shared;

namespace TalbeNia.Communicator
{
    internal class EntityValueMap
    {
        /// <summary>
        /// Private, so instances come only from the XPath constructor.
        /// </summary>
        EntityValueMap()
        {
        }

        public EntityValueMap(XPathNodeIterator mapDefinitions){
            Dictionary<string, ValueIdMap> mapDefs = new Dictionary<string,ValueIdMap>();
            foreach (XPathNavigator node in mapDefinitions)
            {
                if (node.Name != "MapDefinition")
                    continue;
            }
        }

        private DataEntity GetMappedData(string keyId)
        {
            return null;
        }
    }
}
