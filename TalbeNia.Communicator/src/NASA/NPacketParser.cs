/*
 * Turns raw NASA frames from a tokenizer into DataEntity events, driven by a schema-validated rule
 * XML that maps each message number to a protocol element. Assigning PacketTokenizer subscribes to
 * its PacketReceived event and calls LoadProtocolRule, which fills the message map, the variable
 * rules and the optional mapping table. For each received packet,
 * Event_PacketTokenizer_PacketReceived decodes it, drops packets sent from this side's own address
 * and raises NasaPacketReceived. It then passes each registered message to ParsePacket.
 * ParsePacket walks the protocol element's children, and the Enum, Variable, Structure, Condition
 * and Range handlers fill entities, collecting most of them and raising some derived ones straight
 * away through EntityReceived. Shared state is the static namespace manager used by every XPath
 * query, plus the last outdoor main micom DB code text, which later EEPROM code messages read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using System.Diagnostics;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Globalization;

namespace TalbeNia.Communicator.NASA
{
    /// <summary>
    /// Each instance keeps its own message map, mapping table and remembered outdoor code. The
    /// XPath prefix manager is static, though, so whichever instance loads rules last supplies the
    /// manager that every instance and every static helper here uses. Nothing can be parsed until a
    /// tokenizer has been assigned, because that assignment is what loads the rules.
    /// </summary>
    public class NPacketParser
    {
        // static
        private static XmlNamespaceManager _namespaceManager;
        /// <summary>
        /// Created only inside LoadProtocolRule and null until then. The static Get* helpers pass
        /// it to every query that uses the ns prefix, so they depend on a rule file having been
        /// loaded by some instance first.
        /// </summary>
        public static XmlNamespaceManager NamespaceManager
        {
            get { return _namespaceManager; }
        }

        // ===================================
        // * field

        // 1. tokenizer
        private NPacketTokenizer _packetTokenizer;
        /// <summary>
        /// Every assignment, including assigning null or the same tokenizer, rereads and
        /// revalidates the rule file from disk. Assignment is the only path in this class that
        /// builds the message map and the mapping table.
        /// </summary>
        public NPacketTokenizer PacketTokenizer
        {
            get { return _packetTokenizer; }
            set
            {
                // The old tokenizer is detached only when a different one replaces it, so its
                // frames stop reaching this parser's handler.
                if (_packetTokenizer != value && _packetTokenizer != null)
                {
                    _packetTokenizer.PacketReceived -= Event_PacketTokenizer_PacketReceived;
                }
                _packetTokenizer = value;
                if (_packetTokenizer != null)
                {
                    // From here on, each frame that the tokenizer reports runs
                    // Event_PacketTokenizer_PacketReceived on whatever thread the tokenizer raises
                    // its event from.
                    _packetTokenizer.PacketReceived += Event_PacketTokenizer_PacketReceived;
                }

                // Runs after the handler is attached. An exception from reading or validating the
                // rule file therefore leaves this setter with the subscription already in place.
                LoadProtocolRule();
            }
        }

        // 2. protocol xml
        private Dictionary<ushort, XPathNavigator> _protocolByMessage;

        // 3. FFFFFFFF parsing result
        private MappingTable _mappingTable;

        /// <summary>
        /// Holds the formatted main micom DB code last received from an outdoor unit. It persists
        /// across packets, and STR_ad_dbcode_eeprom reads it to choose its text format, so the
        /// result depends on the main code message arriving first.
        /// </summary>
        private string OutdoorMicomDBCode;

        // ===================================
        // * event
        public event EventHandler<DataEntityEventArgs> EntityReceived;
        public int InstallPacketCount
        {
            get { return installPacketCount; }
            set { installPacketCount = value; }
        }

        int installPacketCount = 0;
        int inNormalPacketCount = 0;
        public bool isNormalconnectionEstd = false;
        int _normalPacketCount = 0;


        /// <summary>
        /// Raised once for every decoded packet not sent from this side's own address. It fires
        /// before any message-level parsing, and it fires whether or not the packet's messages are
        /// registered in the rule file.
        /// </summary>
        public event EventHandler<NPacketReceivedEventArgs> NasaPacketReceived;

        // ===================================
        // * method

        // -----------------------------------
        // 1. Rule XML 파일을 읽어들이고, Parsing 한다.
        // --> LoadProtocolRule - Event_ValidationError - GetByteProtocolXml - ParseDeviceModel
        private void LoadProtocolRule()
        {
            #region >> XML 검증
            // Schema 파일 지정
            XmlSchemaSet xmlSchema = new XmlSchemaSet();
            // Both the schema and the rule file are resolved relative to the application startup
            // folder. The schema's target namespace must be the same URN that is bound to the ns
            // prefix further down, or no query will match.
            xmlSchema.Add("urn:AirKitRuleSchema", Application.StartupPath + @"\Projects\RuleScript\AirKitRuleSchema.xsd");

            // XML Reader Setting
            XmlReaderSettings xmlSetting = new XmlReaderSettings();
            // DTDs are allowed in the rule file. Because the resolver is null, no external entity
            // or schema location is fetched while reading.
            xmlSetting.ProhibitDtd = false;
            xmlSetting.XmlResolver = null;
            xmlSetting.ValidationType = ValidationType.Schema;
            xmlSetting.Schemas = xmlSchema;
            // Every validation event goes to Event_ValidationError, and that handler throws.
            // Reading therefore stops at the first schema warning or error.
            xmlSetting.ValidationEventHandler += Event_ValidationError;
            #endregion

            // Read XML
            // -> Project의 Rule XML경로로 변경했습니다.
            byte[] protocolBuffer = GetBufferProtocolXml(Application.StartupPath + @"\Projects\RuleScript\NASA.ptc");
            // The file is read fully into memory by GetBufferProtocolXml before parsing. The file
            // handle is closed before the XML reader ever sees the data.
            System.IO.Stream ruleIO = new System.IO.MemoryStream(protocolBuffer);
            XmlReader xmlReader = XmlReader.Create(ruleIO, xmlSetting);
            // Validation happens while XPathDocument consumes the reader. A schema failure
            // surfaces at this point as the ApplicationException thrown by Event_ValidationError.
            XPathDocument xmlDoc = new XPathDocument(xmlReader);
            XPathNavigator xmlProtocol = xmlDoc.CreateNavigator();

            // Namespace 대리자 생성
            _namespaceManager = new XmlNamespaceManager(xmlProtocol.NameTable);
            // The prefix ns is what every XPath expression in this class uses, including the ones
            // in the static helpers and in GetEnumString.
            _namespaceManager.AddNamespace("ns", "urn:AirKitRuleSchema");

            // Device Model Protocol
            XPathNodeIterator deviceModelNodeIterator = xmlProtocol.Select("/ns:NasaProtocol", _namespaceManager);
            // Moves onto the NasaProtocol root element. ParseDeviceModel then receives that node
            // and reads its direct children.
            deviceModelNodeIterator.MoveNext();
            // The map is rebuilt from scratch on each load, so message numbers from an earlier
            // rule file do not survive a reload.
            _protocolByMessage = new Dictionary<ushort, XPathNavigator>();
            ParseDeviceModel(deviceModelNodeIterator.Current);

            //Variables
            Variables.ParseRule(xmlProtocol.Select("/ns:NasaProtocol/ns:VariableList", _namespaceManager));

            // Mapping Table
            XPathNodeIterator mappingTableIterator = xmlProtocol.Select("/ns:NasaProtocol/ns:MappingTable", _namespaceManager);
            // The MappingTable section is optional in the rule file. Its contents are parsed by
            // MappingTable's own constructor.
            if (mappingTableIterator.Count != 0)
            {
                _mappingTable = new MappingTable(mappingTableIterator);
            }
            else
            { // MappingTable이 없을 경우
                // Assigned explicitly, so a reload without a table does not keep the table from
                // the previous load.
                _mappingTable = null;
            }
        }

        // 1.1 Device Model을 Parsing한다.
        // --> 내부함수는 없음
        private void ParseDeviceModel(XPathNavigator deviceModel)
        {
            // Device Model Protocol Element들을 담을 NodeIterator생성. MappingTable, VariableList는 건너뜀.
            XPathNodeIterator protocols = deviceModel.SelectChildren(XPathNodeType.Element);
            // Only direct element children of the root are visited. Each remaining child is one
            // message's protocol definition.
            foreach (XPathNavigator protocol in protocols)
            {
                // These two sections are read separately, by Variables.ParseRule and by
                // MappingTable, and they carry no Index attribute.
                if (protocol.Name == "MappingTable" || protocol.Name == "VariableList") continue;

                // Dictionary에 Message No를 Key로 추가. ProtocolID는 구분용.
                string protocolID = protocol.GetAttribute("ProtocolID", "");
                // Index is hexadecimal text. For example, "0600" gives key 0x0600, which is 1536.
                // Text that is not hex throws FormatException, and that exception leaves
                // LoadProtocolRule.
                ushort messageNo = ushort.Parse(protocol.GetAttribute("Index", ""), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo);
                // Dictionary.Add throws on a repeated Index, so each message number may appear
                // only once in the rule file.
                _protocolByMessage.Add(messageNo, protocol);
            }
        }

        // 1.2 XML문서를 byte[]형태로 반환.
        // --> Event_ValidationError
        private byte[] GetBufferProtocolXml(string fileName)
        {
            // The file is opened read-only. A missing file throws to LoadProtocolRule's caller,
            // which is the PacketTokenizer setter.
            System.IO.FileStream ruleFileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // The buffer is sized to the whole file length, so a single Read is expected to fill
            // it.
            byte[] buffer = new byte[ruleFileStream.Length];

            ruleFileStream.Read(buffer, 0, buffer.Length);

            ruleFileStream.Close();
            return buffer;
        }

        #region >> PROTOCOL_NODE 내부 Node 처리
        // Node : Unit
        public static TalbeNia.Shared.MeasureType GetUnit(XPathNavigator thisNavigator)
        {
            // Only the first Unit child of the protocol element is used. Its text is handed to
            // Metric.Parse to get the measure type.
            XPathNodeIterator unitNodeIterator = thisNavigator.Select("./ns:Unit", _namespaceManager);
            unitNodeIterator.MoveNext();

            string unitString = unitNodeIterator.Current.Value;

            return Metric.Parse(unitString);
        }

        // Node : Arithmatic
        public static double GetScale(XPathNavigator thisNavigator)
        {
            // Looks only at the first Arithmatic child.
            XPathNavigator arithmaticNode = thisNavigator.SelectSingleNode("./ns:Arithmatic", _namespaceManager);
            if (arithmaticNode != null)
            {
                // This match is case-sensitive and looks only for "Division". An element with
                // Operation="Division" and text 10 gives 10. Any other operation, or no Arithmatic
                // child at all, gives 1. ProcessArithmaticElement, by contrast, upper-cases the
                // operation name before matching.
                if (arithmaticNode.GetAttribute("Operation", "").Equals("Division"))
                {
                    return arithmaticNode.ValueAsDouble;
                }
            }

            return 1;
        }

        // Type형식 반환. (값이 2개이상일 경우, Enum형 확인)
        public static string GetType(XPathNavigator thisNavigator)
        {
            // Precedence is Enum first, then Variable. "Structure" is the fallback for any element
            // that has neither child, even if it has no Structure child either.
            if (thisNavigator.SelectSingleNode("./ns:Enum", _namespaceManager) != null)
                return "Enum";
            else if (thisNavigator.SelectSingleNode("./ns:Variable", _namespaceManager) != null)
                return "Variable";
            else return "Structure";
        }

        // Node : Enum -> Item
        public static Dictionary<int, string> GetEnumItems(XPathNavigator thisNavigator)
        {
            // Returns null instead of an empty dictionary when the element has no Enum/Item
            // children.
            XPathNodeIterator nodes = thisNavigator.Select("./ns:Enum/ns:Item", _namespaceManager);
            if (nodes.Count == 0) return null;

            Dictionary<int, string> enumMapping = new Dictionary<int, string>();
            foreach (XPathNavigator node in nodes)
            {
                // Value is parsed as a decimal integer. A repeated Value makes Add throw.
                int value = int.Parse(node.GetAttribute("Value", ""));
                string name = node.SelectSingleNode("./ns:String", _namespaceManager).Value;

                enumMapping.Add(value, name);
            }

            return enumMapping;
        }

        // Node : Enum, Variable -> 분기처리 하위, ProcessVariableElement에 삽입된 함수
        private static string GetData(XPathNavigator operand, string address)
        {
            // A Value operand returns its literal text unchanged.
            if (operand.Name == "Value")
            {
                return operand.Value;
            }
            else if (operand.Name == "Variable")
            {
                string variableId = operand.Value;
                // The content is fetched without an address first, only to learn whether the
                // variable is global.
                VariableContent vc = Variables.GetContent(variableId); //전역변수먼저 가져옴

                string globalValue = vc.Data; //전역변수값을 저장해둠.
                // A non-global variable is looked up again per address. If there is no entry for
                // that address, control falls through to the empty string at the end.
                if (!vc.IsGlobal) //전역변수가 아닐은 분기해서 로컬변수값을 검색함.
                {
                    VariableContent valueContent = Variables.GetContent(variableId, address);
                    if (valueContent != null)
                        return valueContent.Data;
                }
                else //전역변수일 경우 전역변수값을 재사용
                {
                    return globalValue;
                }
            }

            // Returned for operand names other than Value and Variable, and for a local variable
            // that has no entry at the given address.
            return string.Empty;
        }
        #endregion

        // DataEntity 생성 헬퍼클래스 (private용)
        private DataEntity CreateVersionInfoDataEntity(NMessageSet thisMessage, TalbeNia.Shared.NASA.NAddress senderAddress, string id, int[] infoDigits)
        {
            // Builds a detached entity for one version field. The destination is this side's own
            // address and the type is Response. NumericValue carries the whole MsgValue, while the
            // text comes from the seven bytes chosen by infoDigits.
            DataEntity entity = new DataEntity();
            entity.ID = id;
            entity.NumericValue = thisMessage.MsgValue;
            entity.NSenderAddress = senderAddress;
            entity.NDestAddress = NAddress.GetMyAddress();
            entity.NCommandPacket.PacketType = NPacketType.Response;
            entity.TextValue = GetVersionInfoFromMessage(thisMessage, infoDigits);

            return entity;
        }

        // Version Info messages는 모두 7 bytes으로 구성된다.
        private string GetVersionInfoFromMessage(NMessageSet thisMessage, int[] infoDigits)
        {
            // infoDigits supplies seven indices into Structure, and the bytes at those indices
            // make up one version string. The layout is "DB", then byte 0, then "-", then bytes 1
            // to 3, a space, and bytes 4 to 6, each as two hex digits. For example, the bytes 12
            // 34 56 78 20 30 40 give "DB12-345678 203040".
            StringBuilder builder = new StringBuilder();
            // "DBXX-" string first.
            builder.Append("DB");
            builder.Append(thisMessage.Structure[infoDigits[0]].ToString("X2"));
            builder.Append("-");
            // for 2nd and 3rd digits
            builder.Append(thisMessage.Structure[infoDigits[1]].ToString("X2"));
            builder.Append(thisMessage.Structure[infoDigits[2]].ToString("X2"));
            // for 4th digit
            builder.Append(thisMessage.Structure[infoDigits[3]].ToString("X2"));
            // for space between .
            builder.Append(" ");
            // A byte 4 below 16 is shown as "*" plus its decimal value. For example, 0x09 gives
            // "*9" and 0x0A "*10", so "...09 20 30" becomes "... *92030".
            if (thisMessage.Structure[infoDigits[4]] < 16)
            {
                // "99" start with single charactor in 2 digitis format -> it should be shown in Two decimal digit format
                // pCycleMICOM_SW_Version_Major_Info : 99 => 0x99 Format - 1 Byte
                string version = thisMessage.Structure[infoDigits[4]].ToString("X2"); //9
                // Formatting as two hex digits and parsing back as base 16 just yields the byte's
                // own value, which is then written in decimal.
                version = "*" + Convert.ToInt32(version, 16).ToString();
                builder.Append(version);
            }
            else
            {
                builder.Append(thisMessage.Structure[infoDigits[4]].ToString("X2"));
            }
            builder.Append(thisMessage.Structure[infoDigits[5]].ToString("X2"));
            builder.Append(thisMessage.Structure[infoDigits[6]].ToString("X2"));
            // result ex) 00-00 01 01 => DB 00 - 0000 0101
            return builder.ToString();
        }

        /// <summary>
        /// Same layout as GetVersionInfoFromMessage except for the middle part. There, the first
        /// five hex digits of bytes 1 to 3 are reread as one hex number and written in decimal,
        /// padded to five digits, and the sixth hex digit is appended unchanged.
        /// </summary>
        private string GetEEPROMVersionForInitalOutdoorModel(NMessageSet thisMessage, int[] infoDigits)
        {
            StringBuilder builder = new StringBuilder();
            // "DBXX-" string first.
            builder.Append("DB");
            builder.Append(thisMessage.Structure[infoDigits[0]].ToString("X2"));
            builder.Append("-");

            // 최초 생산이 되는 시점부터 EEPROM CSV의 Version을 변경하여 관리하는 경우와 물류 채널에 FW다운로드가 진행되는 시점 부터 소스코드(정규 프리미엄)의 Version을 변경하여 관리하는 경우로 구분됨.
            string eepromVersion = thisMessage.Structure[infoDigits[1]].ToString("X2") + thisMessage.Structure[infoDigits[2]].ToString("X2") + thisMessage.Structure[infoDigits[3]].ToString("X2");
            // Keeps the final hex digit. With bytes 01 23 45 the text is "012345", so lastByte is
            // "5".
            string lastByte = eepromVersion.Substring(5, 1);
            eepromVersion = eepromVersion.Substring(0, 5);
            // "01234" read as hex is 4660. That makes the middle part "0" + "4660" + "5", which is
            // "046605".
            int eepromVersionAsInteger =  Convert.ToInt32(eepromVersion, 16);
            string priorZero = "";
            // Pads with zeros up to five decimal digits. Hex values above 99999 decimal, up to
            // FFFFF (1048575), get no padding and produce six or seven digits.
            for (int i = eepromVersionAsInteger.ToString().Length; i < 5; i++)
            {
                priorZero += "0";
            }
            builder.Append(priorZero);
            builder.Append(eepromVersionAsInteger);
            builder.Append(lastByte);
            builder.Append(" ");

            // Same single-digit rule for byte 4 as in GetVersionInfoFromMessage: a byte below 16
            // becomes "*" followed by its decimal value.
            if (thisMessage.Structure[infoDigits[4]] < 16)
            {
                string version = thisMessage.Structure[infoDigits[4]].ToString("X2"); //9
                version = "*" + Convert.ToInt32(version, 16).ToString();
                builder.Append(version);
            }
            else
            {
                builder.Append(thisMessage.Structure[infoDigits[4]].ToString("X2"));
            }
            builder.Append(thisMessage.Structure[infoDigits[5]].ToString("X2"));
            builder.Append(thisMessage.Structure[infoDigits[6]].ToString("X2"));
            // result ex) 00-00 01 01 => DB 00 - 0000 0101
            return builder.ToString();
        }

        /// <summary>
        /// Converts given structure byte array to corresponding Wi-Fi MAC address string format.
        /// </summary>
        /// <param name="thisMessage">Message with structure definition.</param>
        /// <returns>String representation of Wi-Fi MAC address.</returns>
        private string GetMacAddressInfoFromMessage(NMessageSet thisMessage)
        {
            // Byte 0 is skipped, and each later byte becomes two hex digits. A 7-byte structure {
            // x, AA, BB, CC, DD, EE, FF } gives "AA:BB:CC:DD:EE:FF".
            StringBuilder builder = new StringBuilder();
            for (int i = 1; i < thisMessage.Structure.Length; i++)
            {
                builder.Append(thisMessage.Structure[i].ToString("X2"));
                // A colon goes between bytes but not after the last one.
                if (i != thisMessage.Structure.Length - 1)
                {
                    builder.Append(":");
                }
            }

            return builder.ToString();
        }

        #region >> Public Method

        /// <summary>
        /// MessageNumber의 프로토콜을 반환한다
        /// </summary>
        public XPathNavigator GetMessageInfo(ushort messageNumber)
        {
            // Returns null for an unregistered number instead of throwing. It requires a rule file
            // to have been loaded, because the map is created only by LoadProtocolRule.
            if (_protocolByMessage.ContainsKey(messageNumber))
            {
                return _protocolByMessage[messageNumber];
            }
            else
            {
                return null;
            }
        }

        #endregion

        // 2. 파일에서 읽어들인 Protocol XML을 분석하여, DataEntity를 발생시킨다.
        private void ParsePacket(NPacket packet, NMessageSet thisMessage, DateTime timeStamp)
        {

            try
            {
                // The indexer throws for an unregistered number. The tokenizer handler checks
                // registration before calling, and the catch below absorbs any other case.
                XPathNavigator protocol = _protocolByMessage[thisMessage.MessageNumber];

                // Variable Assign목록과, Item목록을 가져와서 DataEntiry를 생성한다.
                XPathNodeIterator variableAssigns = protocol.Select("./ns:VariableAssign", _namespaceManager);

                DataEntity resultEntity = new DataEntity();
                // NaN means "no numeric value yet" until an Enum or Variable handler sets it. A
                // Range check never flags NaN, because every comparison with NaN is false.
                resultEntity.NumericValue = Double.NaN;
                resultEntity.NSenderAddress = packet.Sa;
                resultEntity.NDestAddress = packet.Da;

                // 패킷분석을 통해 Get/Notify/Response 타입을 Setting 한다.
                resultEntity.NCommandPacket.PacketType = packet.Command.PacketType;

                // The Variable and Structure handlers branch on this ID string. A replaceID
                // Condition can change it partway through the child loop, which affects any later
                // children.
                resultEntity.ID = protocol.GetAttribute("ProtocolID", "");
                // The unit is read once here. Handlers override it only on the clones they create,
                // or for the humidity enum.
                resultEntity.Unit = GetUnit(protocol);

                // Becomes false once a Condition fails. Range children from then on are neither
                // checked nor added.
                bool isGenEvent = true;
                List<DataEntity> sendEntities = new List<DataEntity>();

                // Child elements are handled in document order, and one entity instance is added
                // for each Enum, Variable or Range child; a Structure child adds its own. A failed
                // Condition clears whatever was collected before it. Elements after that point can still add the
                // entity again; only Range checks are suppressed from then on.
                XPathNodeIterator childNodeIterator = protocol.SelectChildren(XPathNodeType.Element);
                foreach (XPathNavigator element in childNodeIterator)
                {
                    // Names are matched exactly. Children such as Unit, VariableAssign or
                    // Arithmatic fall through this switch; Arithmatic is applied inside
                    // ProcessVariableElement instead.
                    switch (element.Name)
                    {
                        case "Enum":
                            ProcessEnumElement(element, thisMessage, protocol, resultEntity, element, timeStamp);
                            sendEntities.Add(resultEntity);
                            break;
                        case "Variable":
                            ProcessVariableElement(thisMessage, protocol, resultEntity, element, timeStamp);
                            sendEntities.Add(resultEntity);
                            break;
                        case "Structure":
                            ProcessStructureElemenet(thisMessage, protocol, resultEntity, element, sendEntities, timeStamp);
                            break;
                        case "Condition":
                            // A failed Condition drops everything collected so far. Entities that
                            // handlers have already raised directly through EntityReceived are not
                            // recalled.
                            if (!ProcessConditionElement(element, resultEntity, thisMessage))
                            {
                                sendEntities.Clear();
                                isGenEvent = false;
                            }
                            break;
                        case "Range":
                            if (isGenEvent)
                            {
                                processRangeElement(resultEntity, element);
                                sendEntities.Add(resultEntity);
                            }
                            break;
                    }
                }

                // Runs even when a Condition has rejected the entity, so variable assignments
                // still take effect for messages that raise nothing.
                Variables.UpdateValue(resultEntity, variableAssigns);

                foreach (DataEntity sendEntity in sendEntities)
                {
                    // The time stamp is set when the entity is raised. An entity object added
                    // several times is raised several times, each time with the same stamp.
                    sendEntity.TimeStamp = timeStamp;

                    if (EntityReceived != null)
                    {
                        // Subscribers receive the same DataEntity instance that this parser keeps
                        // mutating. Clones exist only where a handler made them.
                        EntityReceived(this, new DataEntityEventArgs(sendEntity));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in one message is written to debug output and swallowed.
                // The collected list for that message is discarded, but entities already raised
                // directly by handlers stay raised, and the other messages in the packet are still
                // parsed.
                System.Diagnostics.Debug.WriteLine(ex.Message); // NPackAnalyse 부분이 자꾸 에러가 나서 이렇게 처리 ㄱ-
            }
        }

        private void processRangeElement(DataEntity entity, XPathNavigator element)
        {
            // Min and Max are parsed as integers and act as inclusive bounds. With Min 0 and Max
            // 100, a value of 100 passes and 101 sets outOFRange. The flag is only ever set, never
            // cleared, on this object.
            if (int.Parse(element.GetAttribute("Min", "")) > entity.NumericValue || int.Parse(element.GetAttribute("Max", "")) < entity.NumericValue)
            {
                entity.outOFRange = true;
            }
        }

        // Item 부분이 Structure로 이루어 졋을 경우.
        private void ProcessStructureElemenet(NMessageSet thisMessage, XPathNavigator thisNavigator, DataEntity entity, XPathNavigator thisElement, List<DataEntity> resultEntities, DateTime timeStamp)
        {
            // Dispatches on the protocol ID, or on an ID already replaced by an earlier Condition.
            // Each case decides for itself which entities it adds.
            switch (entity.ID)
            {
                case "STR_ad_id_serial_number":
                    // ASCII decoding turns every byte above 0x7F into "?", so removing "?" drops
                    // those bytes along with any literal question marks.
                    entity.TextValue = Encoding.ASCII.GetString(thisMessage.Structure);
                    entity.TextValue = entity.TextValue.Replace("?", "");
                    resultEntities.Add(entity);
                    break;

                case "STR_ad_info_equip_position":
                    // Invalid UTF-8 sequences decode to the replacement character U+FFFD, and each
                    // one is shown as a space.
                    entity.TextValue = Encoding.UTF8.GetString(thisMessage.Structure);
                    entity.TextValue = entity.TextValue.Replace("�", " ");
                    resultEntities.Add(entity);
                    break;

                case "STR_ad_option_basic":
                case "STR_ad_option_install":
                case "STR_ad_option_install_2":
                case "STR_ad_option_cycle":
                    // Option codes are decoded only when the structure is exactly 10 bytes. Any
                    // other length adds nothing for these four IDs.
                    if (thisMessage.Structure.Length == 10)
                    {
                        // The parent entity gets the full option code text first. Every clone
                        // below inherits this TextValue unless it overwrites it.
                        entity.TextValue = IndoorOptionCode.ToString(thisMessage.Structure);
                        resultEntities.Add(entity);
                        if (entity.ID == "STR_ad_option_basic")
                        {
                            // The chassis size is the high nibble of byte 9. For example, 0x35
                            // gives 3.
                            int indoorCapacitySize = (thisMessage.Structure[9] & 0xf0) >> 4;
                            DataEntity capaEntity = entity.Clone();
                            capaEntity.TimeStamp = timeStamp;
                            capaEntity.ID = "ENUM_in_chassis_size";
                            capaEntity.NumericValue = indoorCapacitySize;
                            capaEntity.TextValue = string.Empty;
                            capaEntity.Unit = MeasureType.None;
                            resultEntities.Add(capaEntity);
                            // Cool capacity is the low nibble of byte 5 followed by the high
                            // nibble of byte 6, in tenths. With byte 5 = 0x12 and byte 6 = 0x34,
                            // (2 << 4) + 3 = 35, which gives 3.5.
                            double indoorCoolCapacity = (((thisMessage.Structure[5] & 0x0f) << 4) + ((thisMessage.Structure[6])>>4)) / 10.0;
                            double indoorHeatCapacity = (((thisMessage.Structure[6] & 0x0f) << 4) + ((thisMessage.Structure[7])>>4)) / 10.0;
                            // The high nibble of byte 5 selects the multiplier. 1 scales cool by
                            // 10, 2 scales heat, 3 scales both, and any other value leaves both as
                            // tenths. With byte 5 = 0x12 the flag is 1, so the 3.5 above becomes
                            // 35.
                            int variableFlag = (thisMessage.Structure[5] & 0xf0) >> 4;
                            switch (variableFlag)
                            {
                                case 1:
                                    indoorCoolCapacity *= 10;
                                    break;
                                case 2:
                                    indoorHeatCapacity *= 10;
                                    break;
                                case 3:
                                    indoorCoolCapacity *= 10;
                                    indoorHeatCapacity *= 10;
                                    break;
                            }
                            DataEntity indoorCoolCapaEntity = entity.Clone();
                            indoorCoolCapaEntity.TimeStamp = timeStamp;
                            indoorCoolCapaEntity.ID = "VAR_in_capacity_cool_absolute";
                            indoorCoolCapaEntity.NumericValue = indoorCoolCapacity;
                            indoorCoolCapaEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorCoolCapaEntity);
                            DataEntity indoorHeatCapaEntity = entity.Clone();
                            indoorHeatCapaEntity.TimeStamp = timeStamp;
                            indoorHeatCapaEntity.ID = "VAR_in_capacity_heat_absolute";
                            indoorHeatCapaEntity.NumericValue = indoorHeatCapacity;
                            indoorHeatCapaEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorHeatCapaEntity);
                            // The fan type is the low nibble of byte 2.
                            int indoorFanType = thisMessage.Structure[2] & 0x0f;
                            DataEntity indoorFanTypeEntity = entity.Clone();
                            indoorFanTypeEntity.TimeStamp = timeStamp;
                            indoorFanTypeEntity.ID = "ENUM_in_fan_type";
                            indoorFanTypeEntity.NumericValue = indoorFanType;
                            indoorFanTypeEntity.TextValue = string.Empty;
                            indoorFanTypeEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorFanTypeEntity);
                            // Packs five nibbles into one number. The low nibble of byte 0 goes to
                            // bits 16–19, fan type to bits 12–15, the low nibble of byte 5 to bits
                            // 8–11, the high nibble of byte 6 stays at bits 4–7, and chassis size
                            // takes bits 0–3. For example, 0x05, fan 2, 0x1A, 0x34 and size 3 give
                            // 0x52A33, which is 338483.
                            int refrigerantId = ((thisMessage.Structure[0] & 0x0f) << 16) + (indoorFanType << 12) + ((thisMessage.Structure[5] & 0x0f) << 8) + (thisMessage.Structure[6] & 0xf0) + indoorCapacitySize;
                            DataEntity refrigerantIdEntity = entity.Clone();
                            refrigerantIdEntity.TimeStamp = timeStamp;
                            refrigerantIdEntity.ID = "VAR_in_refrigerant_id";
                            refrigerantIdEntity.NumericValue = refrigerantId;
                            refrigerantIdEntity.TextValue = string.Empty;
                            refrigerantIdEntity.Unit = MeasureType.None;
                            resultEntities.Add(refrigerantIdEntity);
                            // The operation type is the high nibble of byte 8.
                            int indoorOperationType = thisMessage.Structure[8] >> 4;
                            DataEntity indoorOperationTypeEntity = entity.Clone();
                            indoorOperationTypeEntity.TimeStamp = timeStamp;
                            indoorOperationTypeEntity.ID = "ENUM_IN_OPERATION_TYPE";
                            indoorOperationTypeEntity.NumericValue = indoorOperationType;
                            indoorOperationTypeEntity.TextValue = string.Empty;
                            indoorOperationTypeEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorOperationTypeEntity);
                        }
                        if (entity.ID == "STR_ad_option_install")
                        {
                            // Bit 0 of byte 9. Both possible values have text, Common or DOAS.
                            int indoorUCKType = (thisMessage.Structure[9] & 0x01);
                            DataEntity indoorUCKTypeEntity = entity.Clone();
                            indoorUCKTypeEntity.TimeStamp = timeStamp;
                            indoorUCKTypeEntity.ID = "ENUM_IN_UCK_INDOOR_TYPE";
                            indoorUCKTypeEntity.NumericValue = indoorUCKType;

                            switch (indoorUCKType)
                            {
                                case 0:
                                    indoorUCKTypeEntity.TextValue = "Common";
                                    break;
                                case 1:
                                    indoorUCKTypeEntity.TextValue = "DOAS";
                                    break;
                            }

                            indoorUCKTypeEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorUCKTypeEntity);
                            // Bit 1 of byte 9. The text is cleared, so only the number is
                            // meaningful.
                            int enthalpyType = (thisMessage.Structure[9] & 0x02) >> 1;
                            DataEntity indoorUCKEnthalpyTypeEntity = entity.Clone();
                            indoorUCKEnthalpyTypeEntity.TimeStamp = timeStamp;
                            indoorUCKEnthalpyTypeEntity.ID = "ENUM_IN_UCK_ENTHALPY_SENSOR_USE";
                            indoorUCKEnthalpyTypeEntity.NumericValue = enthalpyType;
                            indoorUCKEnthalpyTypeEntity.TextValue = string.Empty;
                            indoorUCKEnthalpyTypeEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorUCKEnthalpyTypeEntity);
                            // Bit 2 of byte 9, which selects between fixed and variable fan speed
                            // text.
                            int fanSpeedControl = (thisMessage.Structure[9] & 0x04) >> 2;
                            DataEntity indoorUCKFanSpeedControlEntity = entity.Clone();
                            indoorUCKFanSpeedControlEntity.TimeStamp = timeStamp;
                            indoorUCKFanSpeedControlEntity.ID = "ENUM_IN_UCK_FAN_SPEED_CONTROL";
                            indoorUCKFanSpeedControlEntity.NumericValue = fanSpeedControl;
                            switch (fanSpeedControl)
                            {
                                case 0:
                                    indoorUCKFanSpeedControlEntity.TextValue = "Fixed(High)";
                                    break;
                                case 1:
                                    indoorUCKFanSpeedControlEntity.TextValue = "Variable(H/M/L)";
                                    break;
                            }
                            indoorUCKFanSpeedControlEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorUCKFanSpeedControlEntity);
                        }
                        if (entity.ID == "STR_ad_option_install_2")
                        {
                            // enthalpy_const = Content 값으로 내려오는 값에 * 5 를 해주고, 35를 더해주면 됩니다.
                            int enthalpyConst = (thisMessage.Structure[4] & 0x0f) * 5 + 35;
                            DataEntity indoorUCKEnthalpyConstEntity = entity.Clone();
                            indoorUCKEnthalpyConstEntity.TimeStamp = timeStamp;
                            indoorUCKEnthalpyConstEntity.ID = "ENUM_IN_UCK_CRITERION_ENTHALPY";
                            indoorUCKEnthalpyConstEntity.NumericValue = enthalpyConst;
                            indoorUCKEnthalpyConstEntity.TextValue = string.Empty;
                            indoorUCKEnthalpyConstEntity.Unit = MeasureType.KJKgDA;
                            resultEntities.Add(indoorUCKEnthalpyConstEntity);

                            // damper_min_operation = Content 값으로 내려오는 값에 * 10 을 해주고, 10을 더해주면 됩니다.
                            int damperMinimumOutput = ((thisMessage.Structure[5] & 0xf0) >> 4) * 10 + 10;
                            DataEntity indoorUCKDamperMinimumOutputEntity = entity.Clone();
                            indoorUCKDamperMinimumOutputEntity.TimeStamp = timeStamp;
                            indoorUCKDamperMinimumOutputEntity.ID = "ENUM_IN_UCK_DAMPER_MINIMUM_OUTPUT";
                            indoorUCKDamperMinimumOutputEntity.NumericValue = damperMinimumOutput;
                            indoorUCKDamperMinimumOutputEntity.TextValue = string.Empty;
                            indoorUCKDamperMinimumOutputEntity.Unit = MeasureType.Percent;
                            resultEntities.Add(indoorUCKDamperMinimumOutputEntity);

                            // damper_open_const = Content 값으로 내려오는 값에 *(-5) 을 해주고, 20을 더해주면 됩니다.
                            int damperMinimumTemp = (thisMessage.Structure[5] & 0x0f) * (-5) + 20;
                            DataEntity indoorUCKDamperMinimumTempEntity = entity.Clone();
                            indoorUCKDamperMinimumTempEntity.TimeStamp = timeStamp;
                            indoorUCKDamperMinimumTempEntity.ID = "ENUM_IN_UCK_DAMPER_OPENING_MINIMUM_TEMP";
                            indoorUCKDamperMinimumTempEntity.NumericValue = damperMinimumTemp;
                            indoorUCKDamperMinimumTempEntity.TextValue = string.Empty;
                            indoorUCKDamperMinimumTempEntity.Unit = MeasureType.Celcius;
                            resultEntities.Add(indoorUCKDamperMinimumTempEntity);

                            // One nibble drives both the room sensor entity and the discharge
                            // sensor entity. Values 5–9 repeat the texts of 0–4, 10 gives Master
                            // Indoor to both, and 11–15 leave the option-code text inherited from
                            // the parent.
                            int sensorType = thisMessage.Structure[9] & 0x0f;
                            DataEntity indoorUCKRoomTempSensorTypeEntity = entity.Clone();
                            DataEntity indoorUCKDischargeTempSensorTypeEntity = entity.Clone();

                            indoorUCKRoomTempSensorTypeEntity.TimeStamp = timeStamp;
                            indoorUCKDischargeTempSensorTypeEntity.TimeStamp = timeStamp;

                            indoorUCKRoomTempSensorTypeEntity.ID = "ENUM_IN_UCK_ROOM_TEMP_SENSOR_TYPE";
                            indoorUCKDischargeTempSensorTypeEntity.ID = "ENUM_IN_UCK_DISCHARGE_TEMP_SENSOR_TYPE";

                            indoorUCKRoomTempSensorTypeEntity.NumericValue = sensorType;
                            indoorUCKDischargeTempSensorTypeEntity.NumericValue = sensorType;
                            switch (sensorType)
                            {
                                case 0:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Supplied";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Supplied";
                                    break;
                                case 1:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "PT1000";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Supplied";
                                    break;
                                case 2:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Supplied";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "PT1000";
                                    break;
                                case 3:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Wired remote controller";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Supplied";
                                    break;
                                case 4:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Wired remote controller";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "PT1000";
                                    break;
                                case 5:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Supplied";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Supplied";
                                    break;
                                case 6:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "PT1000";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Supplied";
                                    break;
                                case 7:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Supplied";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "PT1000";
                                    break;
                                case 8:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Wired remote controller";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Supplied";
                                    break;
                                case 9:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Wired remote controller";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "PT1000";
                                    break;
                                case 10:
                                    indoorUCKRoomTempSensorTypeEntity.TextValue = "Master Indoor";
                                    indoorUCKDischargeTempSensorTypeEntity.TextValue = "Master Indoor";
                                    break;
                            }
                            indoorUCKRoomTempSensorTypeEntity.Unit = MeasureType.None;
                            indoorUCKDischargeTempSensorTypeEntity.Unit = MeasureType.None;
                            resultEntities.Add(indoorUCKRoomTempSensorTypeEntity);
                            resultEntities.Add(indoorUCKDischargeTempSensorTypeEntity);
                        }
                    }
                    break;

                case "STR_ad_dbcode_micom_main":
                    // More than 6 means at least the seven bytes at indices 0 to 6 that the
                    // formatter reads.
                    if (thisMessage.Structure.Length > 6)
                    {
                        entity.TextValue = GetVersionInfoFromMessage(thisMessage, new int[] { 0, 1, 2, 3, 4, 5, 6 });

                        resultEntities.Add(entity);
                    }
                    // An outdoor sender's code is stored here so that a later EEPROM code message
                    // can test it.
                    if (entity.NSenderAddress.Class == NAddress.AddressClass.OutdoorUnit)
                    {
                        OutdoorMicomDBCode = entity.TextValue;
                    }
                    break;

                case "STR_ad_dbcode_eeprom":
                    if (thisMessage.Structure.Length > 6)
                    {
                        entity.TextValue = GetVersionInfoFromMessage(thisMessage, new int[] { 0, 1, 2, 3, 4, 5, 6 });
                        // When the remembered outdoor main code contains this text, the alternate
                        // EEPROM layout of GetEEPROMVersionForInitalOutdoorModel is used.
                        // Otherwise the standard version layout is used. The result depends on a
                        // main code message from an outdoor unit having been parsed earlier by
                        // this instance.
                        if (OutdoorMicomDBCode != null && OutdoorMicomDBCode.Contains("DB91-01472A"))
                        {
                            entity.TextValue = GetEEPROMVersionForInitalOutdoorModel(thisMessage, new int[] { 0, 1, 2, 3, 4, 5, 6 });
                        }
                        else
                        {
                            entity.TextValue = GetVersionInfoFromMessage(thisMessage, new int[] { 0, 1, 2, 3, 4, 5, 6 });
                        }

                        resultEntities.Add(entity);
                    }
                    break;

                case "STR_out_Base_Option":
                    // Each byte position stands for one option, and ParseOutdoorBasicOption names
                    // it. Positions without a case return null and are skipped, so extra bytes
                    // beyond the known ones add nothing.
                    for (int i = 0; i < thisMessage.Structure.Length; i++ )
                    {
                        DataEntity newEntity = ParseOutdoorBasicOption(i, thisMessage.Structure[i], entity.NSenderAddress, entity);
                        if (newEntity != null)
                        {
                            newEntity.TimeStamp = timeStamp;
                            resultEntities.Add(newEntity);
                        }
                    }
                    break;

                case "STR_out_install_inverter_and_bootloader_info":
                    // More than 34 means at least 35 bytes, so index 34 exists. That is the
                    // highest index used by the five entries below.
                    if (thisMessage.Structure.Length > 34)
                    {
                        resultEntities.Add(CreateVersionInfoDataEntity(thisMessage, entity.NSenderAddress, "SubMicomInfo", new int[] { 28, 29, 30, 31, 32, 33, 34 }));
                        resultEntities.Add(CreateVersionInfoDataEntity(thisMessage, entity.NSenderAddress, "InverterMicom1Info", new int[] { 0, 1, 2, 3, 8, 9, 10 }));
                        resultEntities.Add(CreateVersionInfoDataEntity(thisMessage, entity.NSenderAddress, "InverterMicom2Info", new int[] { 4, 5, 6, 7, 11, 12, 13 }));
                        resultEntities.Add(CreateVersionInfoDataEntity(thisMessage, entity.NSenderAddress, "FanMicom1Info", new int[] { 14, 15, 16, 17, 22, 23, 24 }));
                        resultEntities.Add(CreateVersionInfoDataEntity(thisMessage, entity.NSenderAddress, "FanMicom2Info", new int[] { 18, 19, 20, 21, 25, 26, 27 }));

                    }
                    // Only a structure of exactly 42 bytes adds the sixth entry, read from indices
                    // 35 to 41.
                    if (thisMessage.Structure.Length == 42)
                    {
                        resultEntities.Add(CreateVersionInfoDataEntity(thisMessage, entity.NSenderAddress, "HubMicom2Info", new int[] { 35, 36, 37, 38, 39, 40, 41 }));
                    }
                    break;

                case "STR_IN_ERROR_HISTORY_FOR_HASS":
                    DataEntity latestErrorEntity1 = entity.Clone();
                    latestErrorEntity1.TimeStamp = timeStamp;
                    latestErrorEntity1.ID = "VAR_IN_LATEST_ERROR1";
                    // Each error takes two bytes, written as four hex digits, and the first digit
                    // is dropped. Bytes 0x01 and 0x23 give "0123" and then "123". Five errors need
                    // 10 bytes, and a shorter structure throws into ParsePacket's catch.
                    latestErrorEntity1.TextValue = (thisMessage.Structure[0].ToString("X2") + thisMessage.Structure[1].ToString("X2")).Substring(1, 3);
                    resultEntities.Add(latestErrorEntity1);
                    DataEntity latestErrorEntity2 = entity.Clone();
                    latestErrorEntity2.TimeStamp = timeStamp;
                    latestErrorEntity2.ID = "VAR_IN_LATEST_ERROR2";
                    latestErrorEntity2.TextValue = (thisMessage.Structure[2].ToString("X2") + thisMessage.Structure[3].ToString("X2")).Substring(1, 3);
                    resultEntities.Add(latestErrorEntity2);
                    DataEntity latestErrorEntity3 = entity.Clone();
                    latestErrorEntity3.TimeStamp = timeStamp;
                    latestErrorEntity3.ID = "VAR_IN_LATEST_ERROR3";
                    latestErrorEntity3.TextValue = (thisMessage.Structure[4].ToString("X2") + thisMessage.Structure[5].ToString("X2")).Substring(1, 3);
                    resultEntities.Add(latestErrorEntity3);
                    DataEntity latestErrorEntity4 = entity.Clone();
                    latestErrorEntity4.TimeStamp = timeStamp;
                    latestErrorEntity4.ID = "VAR_IN_LATEST_ERROR4";
                    latestErrorEntity4.TextValue = (thisMessage.Structure[6].ToString("X2") + thisMessage.Structure[7].ToString("X2")).Substring(1, 3);
                    resultEntities.Add(latestErrorEntity4);
                    DataEntity latestErrorEntity5 = entity.Clone();
                    latestErrorEntity5.TimeStamp = timeStamp;
                    latestErrorEntity5.ID = "VAR_IN_LATEST_ERROR5";
                    latestErrorEntity5.TextValue = (thisMessage.Structure[8].ToString("X2") + thisMessage.Structure[9].ToString("X2")).Substring(1, 3);
                    resultEntities.Add(latestErrorEntity5);
                    break;

                case "STR_IN_INSTALL_INDOOR_SETUP_INFO":
                    // Requires at least 12 bytes. The value is bit 3 of byte 8.
                    if (!(thisMessage.Structure.Length < 12))
                    {
                        DataEntity newEntity = entity.Clone();
                        newEntity.TimeStamp = timeStamp;
                        newEntity.ID = "Enum_Mtfc_Exist";
                        int enumMtfcExist = (thisMessage.Structure[8] & 0x08) >> 3;
                        newEntity.NumericValue = enumMtfcExist;
                        resultEntities.Add(newEntity);
                    }
                    break;
                case "STR_OUT_INSTALL_MODEL_INFO":
                    // The text is byte 4 in decimal and the number is byte 3. The parent entity
                    // itself is added with these values.
                    entity.TextValue = thisMessage.Structure[4].ToString();
                    entity.NumericValue = thisMessage.Structure[3];
                    resultEntities.Add(entity);

                    DataEntity heatPumpOrHeatRecoveryResultEntity = entity.Clone();
                    heatPumpOrHeatRecoveryResultEntity.TimeStamp = timeStamp;
                    heatPumpOrHeatRecoveryResultEntity.ID = "ENUM_OUT_HEAT_COOL_TYPE";

                    // Bit 1 of byte 0 gives the heat pump or heat recovery type, and it is shown
                    // as "0" or "1".
                    int heatPumpOrHeatRecoveryResult = (thisMessage.Structure[0] & 0x02) >> 1 ;
                    heatPumpOrHeatRecoveryResultEntity.NumericValue = heatPumpOrHeatRecoveryResult;
                    heatPumpOrHeatRecoveryResultEntity.TextValue = heatPumpOrHeatRecoveryResult.ToString();
                    resultEntities.Add(heatPumpOrHeatRecoveryResultEntity);

                    DataEntity isEhsResultEntity = entity.Clone();
                    isEhsResultEntity.TimeStamp = timeStamp;
                    isEhsResultEntity.ID = "ENUM_OUT_EHS_TYPE";

                    // Bit 3 of byte 1 gives the EHS flag, also shown as "0" or "1".
                    int isEhsResult = (thisMessage.Structure[1] & 0x08) >> 3 ;
                    isEhsResultEntity.NumericValue = isEhsResult;
                    isEhsResultEntity.TextValue = isEhsResult.ToString();
                    resultEntities.Add(isEhsResultEntity);
                    break;
                case "STR_AD_PRODUCT_MODEL_NAME":
                    // A first byte of 0x0F or less is zeroed so that the "\0" removal below drops
                    // it. This writes into the message's own Structure array, so later readers of
                    // this NMessageSet see the zero.
                    if(thisMessage.Structure[0] <= 0x0F) thisMessage.Structure[0] = 0x00;
                    entity.TextValue = Encoding.ASCII.GetString(thisMessage.Structure);
                    entity.TimeStamp = timeStamp;
                    entity.TextValue = entity.TextValue.Replace("\t", "").Replace("\0", "").Replace("\n", "");
                    // Removes exactly a run of sixteen "?", the text that ASCII decoding gives for
                    // sixteen bytes above 0x7F. Shorter runs stay in the text.
                    entity.TextValue = entity.TextValue.Replace("????????????????", "");
                    resultEntities.Add(entity);
                    break;
                case "STR_AD_PRODUCT_MAC_ADDRESS":
                    // check data length since first 5 bytes of wireless pcb wi-fi mid-range packet is not structure information.
                    if (thisMessage.Structure.Length > 5)
                    {
                        entity.TextValue = GetMacAddressInfoFromMessage(thisMessage);
                        resultEntities.Add(entity);
                    }
                    break;
                case "STR_OUT_INSTALL_OUTDOOR_SETUP_INFO":
                    // Reads bit 2 of byte 5 and bits 1 and 5 of byte 12, so the structure needs at
                    // least 13 bytes to get through this branch.
                    if (thisMessage.Structure.Length > 0)
                    {
                        int enum4WayValveResult = (thisMessage.Structure[5] & 0x04) >> 2;
                        DataEntity enum4WayValveEntity = entity.Clone();
                        enum4WayValveEntity.TimeStamp = timeStamp;
                        enum4WayValveEntity.ID = "ENUM_OUT_EXIST_4WAY_VALVE";
                        enum4WayValveEntity.NumericValue = enum4WayValveResult;
                        resultEntities.Add(enum4WayValveEntity);

                        int enumMainEevResult = (thisMessage.Structure[12] & 0x02) >> 1;
                        DataEntity enumMainEevEntity = entity.Clone();
                        enumMainEevEntity.TimeStamp = timeStamp;
                        enumMainEevEntity.ID = "ENUM_OUT_EXIST_MAIN_EEV2";
                        enumMainEevEntity.NumericValue = enumMainEevResult;
                        resultEntities.Add(enumMainEevEntity);

                        int enumEviEevResult = (thisMessage.Structure[12] & 0x20) >> 5;
                        DataEntity enumEviEevEntity = entity.Clone();
                        enumEviEevEntity.TimeStamp = timeStamp;
                        enumEviEevEntity.ID = "ENUM_OUT_EXIST_EVI_EEV";
                        enumEviEevEntity.NumericValue = enumEviEevResult;
                        resultEntities.Add(enumEviEevEntity);
                    }
                    else
                    {
                        // OU ERROR CASE -> ENUM_OUT_EXIST_MAIN_EEV2 Undetermined.
                        // OU ERROR CASE -> SET 1 value

                        DataEntity enumMainEevEntity = entity.Clone();
                        // With an empty structure only the MAIN_EEV2 entity is added, and its
                        // value is 0.
                        enumMainEevEntity.TimeStamp = timeStamp;
                        enumMainEevEntity.ID = "ENUM_OUT_EXIST_MAIN_EEV2";
                        int enumMainEevResult = 0;
                        enumMainEevEntity.NumericValue = enumMainEevResult;
                        resultEntities.Add(enumMainEevEntity);
                    }
                    break;

                default:
                    // Structure elements with any other ID add nothing. The parent entity is then
                    // raised only if another child adds it.
                    break;
            }
        }

        // Item 부분이 Variable로 이루어 졋을 경우
        private void ProcessVariableElement(NMessageSet thisMessage, XPathNavigator thisNavigator, DataEntity entity, XPathNavigator element, DateTime timeStamp)
        {
            // 특정 예외 상황에 대한 처리
            if (entity.ID == "VAR_ad_error_code1" && thisMessage.MsgValue == 0xFFFF)
            {
                // This writes into the shared NMessageSet. Everything after this point, including
                // the bit-field branches below, reads 0 instead of 0xFFFF.
                thisMessage.MsgValue = 0x0000; // 예외상황에서는 0000 을 표현함.
            }

            entity.NumericValue = thisMessage.MsgValue;
            // The attribute is compared after upper-casing, so "true" and "True" both enable the
            // sign conversion.
            if (element.GetAttribute("Signed", "") != string.Empty && element.GetAttribute("Signed", "").ToUpper() == "TRUE")
            {
                if (entity.NumericValue > 32767)
                {
                    // Any value above 32767 is shifted down by 65536. For example, 65535 gives −1
                    // and 32768 gives −32768.
                    entity.NumericValue = entity.NumericValue - 65535 - 1;
                }
            }

            // Arithmatic 정보가 있다면, Numeric값에 영향을 줌.
            entity.NumericValue = ProcessArithmaticElement(thisNavigator, entity.NumericValue);

            // Arithmatic has already been applied at this point, so clones of entity start from
            // the scaled value. The bit-field branches read thisMessage.MsgValue directly, so they
            // ignore any scaling. Entities raised here reach subscribers before ParsePacket raises
            // the parent entity.
            if (entity.ID == "LVAR_OUT_AUTO_INSPECT_RESULT0")
            {
                //Valve, Presure Sensor, Comp1, 
                if (EntityReceived != null)
                {
                    // Each call reads one 2-bit result from the byte and bit position given. These
                    // sixteen fields cover bytes 0 to 3 of the first inspection result.
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_SvcValve", 0, 0)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_PressureSensor", 0, 2)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_RunComp1", 0, 4)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_RunComp2", 0, 6)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_RunComp3", 1, 0)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_HighPressure", 1, 2)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_LowPressure", 1, 4)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_IndoorSensor", 1, 6)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_OutSensor", 2, 0)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_CurrentComp1", 2, 2)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_CurrentComp2", 2, 4)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_CurrentComp3", 2, 6)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_Dsh", 3, 0)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_PwmValve", 3, 2)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_LiquidValve", 3, 4)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_OilGasValve", 3, 6)));
                }
            }
            else if (entity.ID == "LVAR_OUT_AUTO_INSPECT_RESULT1")
            {
                //HGV, EviEev, Main Eev, 4_Way Valve, 
                //DischargeSen, CondOutSen, IndoorEevOpen, IndoorEevClose
                if (EntityReceived != null)
                {
                    // The second inspection result uses the same 2-bit layout, but only its first
                    // two bytes.
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_HotGasValve", 0, 0)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_EviEev", 0, 2)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_MainEev", 0, 4)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_4wayValve", 0, 6)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_DischargeSensor", 1, 0)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_CondoutSensor", 1, 2)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_IndoorEevOpen", 1, 4)));
                    EntityReceived(this, new DataEntityEventArgs(CreateTestRunDataEntity(thisMessage, entity.NSenderAddress, "AutoCheck_IndoorEevClose", 1, 6)));
                }
            }
            else if (entity.ID == "LVAR_IN_EMPTY_ROOM_CONTROL_DATA")
            {
                if (EntityReceived != null)
                {
                    // The layout is: low byte for the operation mode, byte 1 for the fan mode, and
                    // the upper 16 bits for the set temperature in tenths. MsgValue 0x00FA0203
                    // gives Fan, Mid and 25.0.
                    DataEntity operationModeEntity = entity.Clone();
                    operationModeEntity.ID = "Enum_in_Empty_Room_Operation_Mode";
                    operationModeEntity.NumericValue = thisMessage.MsgValue & 0xFF;
                    operationModeEntity.TimeStamp = timeStamp;

                    // The switch uses the integer value. Codes above 4 get the text "Unknown".
                    switch ((int)operationModeEntity.NumericValue)
                    {
                        case 0:
                            operationModeEntity.TextValue = "Auto";
                            break;
                        case 1:
                            operationModeEntity.TextValue = "Cool";
                            break;
                        case 2:
                            operationModeEntity.TextValue = "Dry";
                            break;
                        case 3:
                            operationModeEntity.TextValue = "Fan";
                            break;
                        case 4:
                            operationModeEntity.TextValue = "Heat";
                            break;
                        default:
                            operationModeEntity.TextValue = "Unknown";
                            break;
                    }

                    EntityReceived(this, new DataEntityEventArgs(operationModeEntity));

                    DataEntity fanModeEntity = entity.Clone();
                    fanModeEntity.TimeStamp = timeStamp;
                    fanModeEntity.ID = "Enum_in_Empty_Room_Fan_Mode";
                    fanModeEntity.NumericValue = (thisMessage.MsgValue & 0xFF00) >> 8;

                    switch ((int)fanModeEntity.NumericValue)
                    {
                        case 0:
                            fanModeEntity.TextValue = "Auto";
                            break;
                        case 1:
                            fanModeEntity.TextValue = "Low";
                            break;
                        case 2:
                            fanModeEntity.TextValue = "Mid";
                            break;
                        case 3:
                            fanModeEntity.TextValue = "High";
                            break;
                        case 4:
                            fanModeEntity.TextValue = "Turbo";
                            break;
                        default:
                            fanModeEntity.TextValue = "Unknown";
                            break;
                    }

                    EntityReceived(this, new DataEntityEventArgs(fanModeEntity));

                    DataEntity setTempEntity = entity.Clone();
                    setTempEntity.TimeStamp = timeStamp;
                    setTempEntity.ID = "VAR_in_Empty_Room_Set_Temp";
                    // The upper 16 bits hold tenths of a degree. 0x00FA is 250, which becomes
                    // 25.0.
                    setTempEntity.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                    setTempEntity.Unit = MeasureType.Celcius;

                    EntityReceived(this, new DataEntityEventArgs(setTempEntity));
                }
            }
            else if (entity.ID == "LVAR_IN_ENTER_ROOM_CONTROL_DATA")
            {
                if (EntityReceived != null)
                {
                    // Same byte layout and text tables as the empty-room data, under the
                    // Enter_Room IDs.
                    DataEntity operationModeEntity = entity.Clone();
                    operationModeEntity.TimeStamp = timeStamp;
                    operationModeEntity.ID = "Enum_in_Enter_Room_Operation_Mode";
                    operationModeEntity.NumericValue = thisMessage.MsgValue & 0xFF;

                    switch ((int)operationModeEntity.NumericValue)
                    {
                        case 0:
                            operationModeEntity.TextValue = "Auto";
                            break;
                        case 1:
                            operationModeEntity.TextValue = "Cool";
                            break;
                        case 2:
                            operationModeEntity.TextValue = "Dry";
                            break;
                        case 3:
                            operationModeEntity.TextValue = "Fan";
                            break;
                        case 4:
                            operationModeEntity.TextValue = "Heat";
                            break;
                        default:
                            operationModeEntity.TextValue = "Unknown";
                            break;
                    }

                    EntityReceived(this, new DataEntityEventArgs(operationModeEntity));

                    DataEntity fanModeEntity = entity.Clone();
                    fanModeEntity.TimeStamp = timeStamp;
                    fanModeEntity.ID = "Enum_in_Enter_Room_Fan_Mode";
                    fanModeEntity.NumericValue = (thisMessage.MsgValue & 0xFF00) >> 8;

                    switch ((int)fanModeEntity.NumericValue)
                    {
                        case 0:
                            fanModeEntity.TextValue = "Auto";
                            break;
                        case 1:
                            fanModeEntity.TextValue = "Low";
                            break;
                        case 2:
                            fanModeEntity.TextValue = "Mid";
                            break;
                        case 3:
                            fanModeEntity.TextValue = "High";
                            break;
                        case 4:
                            fanModeEntity.TextValue = "Turbo";
                            break;
                        default:
                            fanModeEntity.TextValue = "Unknown";
                            break;
                    }

                    EntityReceived(this, new DataEntityEventArgs(fanModeEntity));

                    DataEntity setTempEntity = entity.Clone();
                    setTempEntity.TimeStamp = timeStamp;
                    setTempEntity.ID = "VAR_in_Enter_Room_Set_Temp";
                    setTempEntity.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                    setTempEntity.Unit = MeasureType.Celcius;

                    EntityReceived(this, new DataEntityEventArgs(setTempEntity));
                }
            }
            else if (entity.ID == "LVAR_IN_ETO_COOL_CONTROL_DATA")
            {
                if (EntityReceived != null)
                {
                    DataEntity etoUsageCoolEntity = entity.Clone();
                    etoUsageCoolEntity.ID = "ENUM_IN_EMERGENCY_TEMPERATURE_OUTPUT_COOL_USED";
                    etoUsageCoolEntity.NumericValue = thisMessage.MsgValue & 0xFF;
                    // Only a value of 1 reads as Enable here, so any other nonzero low byte shows
                    // Disable. The heat variant below treats every nonzero value as Enable.
                    etoUsageCoolEntity.TextValue = etoUsageCoolEntity.NumericValue == 1 ? "Enable" : "Disable";
                    etoUsageCoolEntity.TimeStamp = timeStamp;

                    EntityReceived(this, new DataEntityEventArgs(etoUsageCoolEntity));

                    DataEntity etoCoolTimeEntity = entity.Clone();
                    etoCoolTimeEntity.TimeStamp = timeStamp;
                    etoCoolTimeEntity.ID = "VAR_IN_EMERGENCY_TEMPERATURE_OUTPUT_COOL_SET_TIME";
                    // Byte 1 is multiplied by 10. For example, 6 gives 60.
                    etoCoolTimeEntity.NumericValue = ((thisMessage.MsgValue & 0xFF00) >> 8) * 10;

                    EntityReceived(this, new DataEntityEventArgs(etoCoolTimeEntity));

                    DataEntity etoCoolTempEntity = entity.Clone();
                    etoCoolTempEntity.TimeStamp = timeStamp;
                    etoCoolTempEntity.ID = "VAR_IN_EMERGENCY_TEMPERATURE_OUTPUT_COOL_SET_TEMP";
                    // The upper 16 bits are tenths of a degree, as for the room control data.
                    etoCoolTempEntity.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                    etoCoolTempEntity.Unit = MeasureType.Celcius;

                    EntityReceived(this, new DataEntityEventArgs(etoCoolTempEntity));
                }
            }
            else if (entity.ID == "LVAR_IN_ETO_HEAT_CONTROL_DATA")
            {
                if (EntityReceived != null)
                {
                    DataEntity etoUsageHeatEntity = entity.Clone();
                    etoUsageHeatEntity.ID = "ENUM_IN_EMERGENCY_TEMPERATURE_OUTPUT_HEAT_USED";
                    etoUsageHeatEntity.NumericValue = thisMessage.MsgValue & 0xFF;
                    // Zero is Disable and every other low-byte value is Enable.
                    etoUsageHeatEntity.TextValue = etoUsageHeatEntity.NumericValue == 0 ? "Disable" : "Enable";
                    etoUsageHeatEntity.TimeStamp = timeStamp;

                    EntityReceived(this, new DataEntityEventArgs(etoUsageHeatEntity));

                    DataEntity etoHeatTimeEntity = entity.Clone();
                    etoHeatTimeEntity.TimeStamp = timeStamp;
                    etoHeatTimeEntity.ID = "VAR_IN_EMERGENCY_TEMPERATURE_OUTPUT_HEAT_SET_TIME";
                    etoHeatTimeEntity.NumericValue = ((thisMessage.MsgValue & 0xFF00) >> 8) * 10;

                    EntityReceived(this, new DataEntityEventArgs(etoHeatTimeEntity));

                    DataEntity etoHeatTempEntity = entity.Clone();
                    etoHeatTempEntity.TimeStamp = timeStamp;
                    etoHeatTempEntity.ID = "VAR_IN_EMERGENCY_TEMPERATURE_OUTPUT_HEAT_SET_TEMP";
                    etoHeatTempEntity.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                    etoHeatTempEntity.Unit = MeasureType.Celcius;

                    EntityReceived(this, new DataEntityEventArgs(etoHeatTempEntity));
                }
            }

            else if (entity.ID == "LVAR_OUT_CONTROL_WATTMETER_1W_1MIN_SUM")
            {
                DataEntity displayWattMeterEntity = entity.Clone();
                displayWattMeterEntity.TimeStamp = timeStamp;
                displayWattMeterEntity.ID = "LVAR_OUT_CONTROL_WATTMETER_1W_1MIN_SUM_Display";
                displayWattMeterEntity.Unit = MeasureType.watt;
                // The text is the scaled numeric value formatted with the current culture, and the
                // unit is set to watts.
                displayWattMeterEntity.TextValue = displayWattMeterEntity.NumericValue.ToString(); //2.20151030 Wattmeter Error - Show only last 1 min value

                EntityReceived(this, new DataEntityEventArgs(displayWattMeterEntity));
            }
            //First Gen Heat Pump Boiler uses Water out instead of Water leaving. //Installation Mode Water Flow Rate
            else if (entity.ID == "LVAR_In_Device_staus_Heatpump_Boiler")
            {
                DataEntity statusHeatpumpBoiler = entity.Clone();
                statusHeatpumpBoiler.TimeStamp = timeStamp;
                // Only bit 1 of the raw value is kept, so the clone is 0 or 1.
                statusHeatpumpBoiler.NumericValue = (thisMessage.MsgValue & 0x02) >> 1;
                statusHeatpumpBoiler.TextValue = statusHeatpumpBoiler.NumericValue.ToString();

                EntityReceived(this, new DataEntityEventArgs(statusHeatpumpBoiler));
            }
            // Module MCC - DB88-00104A
            else if (entity.ID == "VAR_IN_MCC_GROUP_MODULE_ADDRESS")
            {
                // The high byte is the group and the low byte is the module. 0x0203 gives "Group:2
                // / Module:3", and a zero byte reads "Not setting".
                int groupStateNumber = (thisMessage.MsgValue & 0xff00) >> 8;
                int numberValue = thisMessage.MsgValue & 0x00ff;
                String groupState, numberConfig;
                if (groupStateNumber == 0)
                {

                    groupState = "Group:Not setting";
                }
                else
                {
                    groupState = "Group:" + groupStateNumber;
                }

                if(numberValue ==0)
                {
                    numberConfig = "Module:Not setting";
                }
                else 
                {
                    numberConfig = "Module:" + numberValue;    
                }

                string displayModuleChillerStatus = groupState + " / " + numberConfig;
                entity.TextValue = displayModuleChillerStatus;
                EntityReceived(this, new DataEntityEventArgs(entity));
                // Need to parse MCC's module address as well as channel group address to compare their information.
                DataEntity getModuleAddressEntity = entity.Clone();
                getModuleAddressEntity.TimeStamp = timeStamp;
                getModuleAddressEntity.ID = "ModuleChiller_ChannelAddress";
                // The sender's channel is raised under a separate ID so that the module address
                // above can be compared with it.
                getModuleAddressEntity.NumericValue = entity.NSenderAddress.Channel;
                getModuleAddressEntity.TextValue = entity.NSenderAddress.Channel.ToString();
                EntityReceived(this, new DataEntityEventArgs(getModuleAddressEntity));
            }
            else if (entity.ID == "VAR_IN_MCC_GROUP_MAIN")
            {
                int mccGroupAddress = (thisMessage.MsgValue & 0xff00) >> 8;
                int mccCurrentAddress = thisMessage.MsgValue & 0x00ff;

                string result;
                // "Main" requires a nonzero high byte and a low byte equal to the sender's
                // channel. With 0x0105 from channel 5 the result is Main; with 0x0005 it is no.
                if (mccGroupAddress != 0 && entity.NSenderAddress.Channel == mccCurrentAddress)
                {
                    result = "Main";
                }
                else
                {
                    result = "no";
                }
                entity.TextValue = result;
                EntityReceived(this, new DataEntityEventArgs(entity));
            }
            else if (entity.ID == "VAR_IN_MCC_MODULE_MAIN")
            {
                int mccModuleAddressValue = (thisMessage.MsgValue & 0xff00) >> 8;
                int mccCurrentAddress = thisMessage.MsgValue & 0x00ff;

                string result;
                // Same test as the group check, but on the module byte.
                if (mccModuleAddressValue != 0 && entity.NSenderAddress.Channel == mccCurrentAddress)
                {
                    result = "Main";
                }
                else
                {
                    result = "no";
                }
                entity.TextValue = result;
                EntityReceived(this, new DataEntityEventArgs(entity));
            }
            else if (entity.ID == "VAR_IN_TEMP_WATER_OUT_F")
            {
                DataEntity waterEntity = entity.Clone();
                waterEntity.TimeStamp = timeStamp;
                entity.ID = "VAR_IN_TEMP_WATER_OUT_EXTERNAL_F";
                EntityReceived(this, new DataEntityEventArgs(waterEntity));
            }
            else if (entity.ID == "VAR_IN_CHILLER_PHE_IN_P" || entity.ID == "VAR_IN_CHILLER_PHE_OUT_P")
            {
                // The text is the numeric value after sign conversion and Arithmatic, formatted
                // with the current culture.
                entity.TextValue = entity.NumericValue.ToString();
                EntityReceived(this, new DataEntityEventArgs(entity));
            }

            else if (entity.ID == "VAR_out_sensor_highpress" || entity.ID == "VAR_out_sensor_lowpress")
            {
                DataEntity displaysensorTemp = entity.Clone();
                displaysensorTemp.TimeStamp = timeStamp;
                if (entity.ID == "VAR_out_sensor_highpress")
                    displaysensorTemp.ID = "Saturated T_Pd";
                else displaysensorTemp.ID = "Saturated T_Ps";

                // The lookup key is the numeric value formatted with the current culture. The
                // table's answer is parsed with the invariant culture, and a non-numeric answer
                // raises no saturated temperature entity.
                string pressTemp = _mappingTable.GetValue("SaturatedPressTempMap", entity.NumericValue.ToString());
                double pressTempDouble;
                if (double.TryParse(pressTemp, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out pressTempDouble))
                {
                    displaysensorTemp.NumericValue = pressTempDouble;
                    displaysensorTemp.NSenderAddress = entity.NSenderAddress;
                    displaysensorTemp.NDestAddress = entity.NDestAddress;
                    // Marked as a Response with the Celsius unit, and it keeps the original sender
                    // and destination.
                    displaysensorTemp.NCommandPacket.PacketType = NPacketType.Response;
                    displaysensorTemp.Unit = MeasureType.Celcius;
                    if (EntityReceived != null)
                        EntityReceived(this, new DataEntityEventArgs(displaysensorTemp));
                }
            }
            
            else if (entity.ID == "LVAR_AD_MCU_PORT_SETUP")
            {
                DataEntity mcuIdEntity = entity.Clone();
                DataEntity mcuPortEntity = entity.Clone();
                mcuIdEntity.TimeStamp = timeStamp;
                mcuPortEntity.TimeStamp = timeStamp;
                mcuIdEntity.ID = "ENUM_IN_MCU_ID";
                mcuPortEntity.ID = "ENUM_IN_MCU_PORT";

                // Bits 4–7 give the MCU id, shown in decimal. Bits 0–3 give the port, shown as one
                // hex digit. For example, 0x3B gives id 3 and port "B".
                mcuIdEntity.NumericValue = (thisMessage.MsgValue& 0xF0) >> 0x04;
                mcuIdEntity.TextValue = ((int)mcuIdEntity.NumericValue).ToString();

                mcuPortEntity.NumericValue = thisMessage.MsgValue& 0x0F;
                mcuPortEntity.TextValue = ((int)mcuPortEntity.NumericValue).ToString("X");

                EntityReceived(this, new DataEntityEventArgs(mcuIdEntity));
                EntityReceived(this, new DataEntityEventArgs(mcuPortEntity));
            }

            else if (entity.ID == "LVAR_IN_AUTO_STATIC_PRESSURE")
            {
                if (EntityReceived != null)
                {
                    DataEntity autoEspUsageEntity = entity.Clone();
                    autoEspUsageEntity.ID = "ENUM_IN_AUTO_ESP_USED";
                    // The low byte carries the auto ESP flag. Any nonzero value shows Enable.
                    autoEspUsageEntity.NumericValue = thisMessage.MsgValue & 0xFF;
                    autoEspUsageEntity.TextValue = autoEspUsageEntity.NumericValue == 0 ? "Disable" : "Enable";
                    autoEspUsageEntity.TimeStamp = timeStamp;

                    EntityReceived(this, new DataEntityEventArgs(autoEspUsageEntity));
                }
            }

            else if (entity.ID == "LVAR_AD_INSTALL_LEVEL_COOL_MODE_UPPER")
            {
                DataEntity cmUpper = entity.Clone();
                cmUpper.TimeStamp = timeStamp;
                cmUpper.ID = "VAR_IN_COOL_MODE_UPPER";
                // The upper 16 bits are tenths of a degree. 0x00FA0000 gives 25.0. The same layout
                // is used for the three install level messages below.
                cmUpper.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                cmUpper.Unit = MeasureType.Celcius;

                EntityReceived(this, new DataEntityEventArgs(cmUpper));
            }

            else if (entity.ID == "LVAR_AD_INSTALL_LEVEL_COOL_MODE_LOWER")
            {
                DataEntity cmLower = entity.Clone();
                cmLower.TimeStamp = timeStamp;
                cmLower.ID = "VAR_IN_COOL_MODE_LOWER";
                cmLower.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                cmLower.Unit = MeasureType.Celcius;

                EntityReceived(this, new DataEntityEventArgs(cmLower));
            }

            else if (entity.ID == "LVAR_AD_INSTALL_LEVEL_HEAT_MODE_UPPER")
            {
                DataEntity hmUpper = entity.Clone();
                hmUpper.TimeStamp = timeStamp;
                hmUpper.ID = "VAR_IN_HEAT_MODE_UPPER";
                hmUpper.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                hmUpper.Unit = MeasureType.Celcius;

                EntityReceived(this, new DataEntityEventArgs(hmUpper));
            }

            else if (entity.ID == "LVAR_AD_INSTALL_LEVEL_HEAT_MODE_LOWER")
            {
                DataEntity hmLower = entity.Clone();
                hmLower.TimeStamp = timeStamp;
                hmLower.ID = "VAR_IN_HEAT_MODE_LOWER";
                hmLower.NumericValue = ((thisMessage.MsgValue & 0xFFFF0000) >> 16) / 10.0;
                hmLower.Unit = MeasureType.Celcius;

                EntityReceived(this, new DataEntityEventArgs(hmLower));
            }
        }

        // Enum 부분이 있을 경우, 해당 Enum값에 맞는 String을 반환
        // -> 각종 리턴값 방식 설정.(if enum)
        private void ProcessEnumElement(XPathNavigator thisElement, NMessageSet thisMessage, XPathNavigator thisNavigator, DataEntity entity, XPathNavigator element, DateTime timeStamp)
        {
            //For '(Main)VAR_in_model_information', it is needed.
            if (entity.ID == "VAR_in_model_information")
            {
                // Only the low byte is used for this ID, so its enum lookup sees values 0 to 255
                // and ignores the upper bytes.
                entity.NumericValue = thisMessage.MsgValue & 0xFF;
            }
            else
            {
                entity.NumericValue = thisMessage.MsgValue;
            }
            // The value is cast to int before the lookup, which drops any fraction.
            entity.TextValue = GetEnumString(thisElement, (int)entity.NumericValue);

            if (entity.ID == "ENUM_IN_2WAY_VALVE")
            {
                DataEntity valveEntity1 = entity.Clone();
                DataEntity valveEntity2 = entity.Clone();
                valveEntity1.TimeStamp = timeStamp;
                valveEntity2.TimeStamp = timeStamp;
                valveEntity1.ID = "ENUM_IN_2WAY_VALVE1";
                valveEntity2.ID = "ENUM_IN_2WAY_VALVE2";

                // The value is treated as two flags: bit 0 is valve 1 and bit 1 is valve 2. So 3
                // turns both on, and values above 3 set both to 0.
                switch ((int)entity.NumericValue)
                {
                    case 0:
                        valveEntity1.NumericValue = 0;
                        valveEntity2.NumericValue = 0;
                        break;

                    case 1:
                        valveEntity1.NumericValue = 1;
                        valveEntity2.NumericValue = 0;
                        break;

                    case 2:
                        valveEntity1.NumericValue = 0;
                        valveEntity2.NumericValue = 1;
                        break;

                    case 3:
                        valveEntity1.NumericValue = 1;
                        valveEntity2.NumericValue = 1;
                        break;

                    default:
                        valveEntity1.NumericValue = 0;
                        valveEntity2.NumericValue = 0;
                        break;
                }

                // The two valve entities are raised immediately. They are not added to
                // ParsePacket's list, so a later failing Condition does not suppress them.
                if (EntityReceived != null)
                {
                    EntityReceived(this, new DataEntityEventArgs(valveEntity1));
                    EntityReceived(this, new DataEntityEventArgs(valveEntity2));
                }
            }
            else if (entity.ID == "ENUM_IN_STATE_HUMIDITY_PERCENT")
            {
                // Raised here with the Percent unit before ParsePacket has set the time stamp.
                // ParsePacket also adds this same object to its list, so it is raised again later.
                entity.Unit = MeasureType.Percent;
                EntityReceived(this, new DataEntityEventArgs(entity));
            }
        }

        // Condition Element 처리.
        // 발생되었던 Entity가 조건을 통과하지 못할경우 false 통과시 true
        private bool ProcessConditionElement(XPathNavigator conditionElement, DataEntity entity, NMessageSet thisMessage)
        {
            // condition 판단 웹으로 return 하는 변수.
            bool result = true;

            // Each LogicalOperation child is evaluated in document order. All of them feed a
            // single pass/fail flag, returnvalue.
            XPathNodeIterator logicNavigator = conditionElement.Select("./ns:LogicalOperation", _namespaceManager);

            //default return value for multi condition tag
            bool returnvalue = true;
            //parent : compound, child = simple -> default true
            double[] conditionValue = null;
            string[] addressValue = null;
            string[] stringValue = null;
            bool ischangeID = false;

            foreach (XPathNavigator simpleLogical in logicNavigator)
            {
                string Operator = simpleLogical.GetAttribute("Operator", "");

                //get operand from child node of compound
                XPathNodeIterator logicChildNavigator = simpleLogical.SelectChildren(XPathNodeType.Element);
                // The kind of operand is chosen by searching the operation's inner XML for the
                // type text. Address operands are checked first, then string operands, and numeric
                // operands are the default.
                if (logicChildNavigator.Current.InnerXml.Contains("addressvariable"))
                {
                    addressValue = GetAddressValue(logicChildNavigator, entity.NSenderAddress);
                }
                else if (logicChildNavigator.Current.InnerXml.Contains("stringvariable"))
                {
                    stringValue = GetStringValue(logicChildNavigator, entity.NSenderAddress);
                }
                else
                {
                    conditionValue = GetOperandValue(logicChildNavigator, entity.NSenderAddress);
                }

                // 여러개의 condition 통과 여부 판단. EQUAL : 모든 condition 통과, GREATER : 판단하는 var 모두가 GREATER 해야한다. LESS 도 동일.

                if (conditionValue != null)
                {
                    if (Operator == "Equal")
                    {
                        // Equal overwrites the flag whatever came before. Greater Than and Less
                        // Than are evaluated only while the flag is still true, so once one of
                        // them fails it stays failed until a later Equal resets it. A NaN operand,
                        // from a missing variable, makes every comparison false.
                        if (conditionValue[0] == conditionValue[1]) returnvalue = true;
                        else returnvalue = false;
                    }
                    else if (Operator == "Greater Than" && returnvalue == true)
                    {
                        if (conditionValue[0] > conditionValue[1]) returnvalue = true;
                        else returnvalue = false;
                    }
                    else if (Operator == "Less Than" && returnvalue == true)
                    {
                        if (conditionValue[0] < conditionValue[1]) returnvalue = true;
                        else returnvalue = false;
                    }
                }
                else if (stringValue != null)
                {
                    if (Operator == "Equal")
                    {
                        // String "Equal" is a containment test. "AR09" passes against "AR", and an
                        // empty second operand always passes.
                        if(stringValue[0].Contains(stringValue[1])) returnvalue = true;
                        else returnvalue = false;
                    }
                }
                else
                {
                    if (Operator == "Equal")
                    {
                        // Only "DA" as the first operand is handled. The flag is true either way,
                        // and a match only records that the ID may be replaced.
                        switch (addressValue[0])
                        {
                            case "DA":
                                // The destination address's ToString text must equal the constant
                                // text exactly.
                                if (entity.NDestAddress.ToString() == addressValue[1])
                                {
                                    returnvalue = true;
                                    ischangeID = true;
                                }
                                else
                                {
                                    returnvalue = true;
                                    ischangeID = false;
                                }
                                break;
                        }
                    }
                }
            }

            // 3. Condition에 대한 Action 분류
            XPathNavigator actionNavigator = conditionElement.SelectSingleNode("./ns:Action", _namespaceManager);

            // Action이 Enable일 경우, Condition을 통과했다면 데이터 생성 아니면 예외 처리
            if (actionNavigator.GetAttribute("KindOfAction", "") == "enable")
            {
                // For enable, the condition result becomes the return value directly.
                if (returnvalue) result = true;
                else result = false;
            }

            // Action이 ReplaceValue일 경우, 값을 연산결과로 처리 -> 전역변수 보고 판단하여 값 변경
            else if (actionNavigator.GetAttribute("KindOfAction", "") == "replaceValue")
            {
                // For replaceValue, a failing condition leaves the entity unchanged and still
                // accepted. A passing condition substitutes the variable stored for the sender
                // address, parsed with the invariant culture, and if no such variable exists the
                // entity is rejected.
                if (returnvalue)
                {
                    VariableContent valueContent = Variables.GetContent(actionNavigator.Value, entity.NSenderAddress.ToString());
                    if (valueContent != null)
                        entity.NumericValue = Double.Parse(valueContent.Data, CultureInfo.InvariantCulture);
                    else
                        result = false;
                }
            }

            // Action이 ReplaceID일 경우, ID를 변경하여 처리 -> 조건 통과 하였을 경우 값 변경 
            else if (actionNavigator.GetAttribute("KindOfAction", "") == "replaceID")
            {
                // For replaceID, the entity is always accepted. The ID changes only when a DA
                // address operand matched, and later Structure or Variable children then branch on
                // the new ID.
                if (returnvalue)
                {
                    if(ischangeID==true)
                    {
                        entity.ID = actionNavigator.Value;
                    }

                    result = true;
                }
            }
            // Any other KindOfAction value keeps the default result, which is true.
            return result;
        }

        // Arithmatic Element 처리. 연산을 처리한 숫자를 반환.
        private double ProcessArithmaticElement(XPathNavigator thisNavigator, double value)
        {
            // Selects every Arithmatic child of the protocol element, so an element may list
            // several operations.
            XPathNodeIterator arithmaticNodeIterator = thisNavigator.Select("ns:Arithmatic", _namespaceManager);

            // XPathNodeIterator 내부 InnerXML은 $값으로 돌아옴.
            double returnValue = value;

            // Operations are applied in document order to a running value. Raw 0x1234 with
            // LogicalAnd 0x00FF gives 0x34, which is 52, and a following Division by 10 gives 5.2.
            foreach (XPathNavigator arithmaticNode in arithmaticNodeIterator)
            {
                double number;
                string convertData = null;
                string operation = arithmaticNode.GetAttribute("Operation", "");

                if (operation.Equals("LogicalAnd"))
                {
                    // Hex parsing applies only when the text contains "0x". The first two
                    // characters are stripped, so "0x00FF" becomes "00FF", which is 255.
                    if (arithmaticNode.Value.Contains("0x"))
                    {
                        convertData = arithmaticNode.Value;
                        convertData = convertData.Substring(2, convertData.Length - 2);
                    }

                    number = int.Parse(convertData, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    number = double.Parse(arithmaticNode.Value, CultureInfo.InvariantCulture);
                }

                // Upper-casing makes the switch below case-insensitive. Hex detection, however,
                // has already been decided above by the exact spelling "LogicalAnd".
                operation = operation.ToUpper(CultureInfo.InvariantCulture);

                switch (operation)
                {
                    // variable를 연산.
                    case "ADD":
                    case "ADDITION":
                        returnValue += number;
                        break;

                    case "SUB":
                    case "SUBTRACT":
                        returnValue -= number;
                        break;

                    case "MUL":
                    case "MULTIPLY":
                        returnValue *= number;
                        break;

                    case "DIV":
                    case "DIVISION":
                        // This is double division, so dividing by 0 gives infinity or NaN rather
                        // than throwing.
                        returnValue /= number;
                        break;

                    case "SUBSTITUTION":
                        returnValue = number;
                        break;

                    case "LOGICALAND":
                        // Both sides are cast to int, which truncates first. 300.7 AND 0xFF gives
                        // 300 & 255, which is 44.
                        returnValue = (int)returnValue & (int)number;
                        break;
                }
            }

            return returnValue;
        }
        private DataEntity CreateTestRunDataEntity(NMessageSet thisMessage, NAddress senderAddress, string id, int byteIndex, int bitIndex)
        {
            DataEntity resultEntity = new DataEntity();

            // Selects one byte of MsgValue. With byteIndex 1, 0x2100 masked with 0xFF00 and
            // shifted right by 8 gives 0x21.
            int maskingByte = (thisMessage.MsgValue & (0xFF << byteIndex * 8)) >> byteIndex * 8;
            // Takes two bits starting at bitIndex. 0x21 with bitIndex 4 gives (0x21 & 0x30) >> 4,
            // which is 2.
            int result = (maskingByte & (0x03 << bitIndex)) >> bitIndex;

            resultEntity.ID = id;
            resultEntity.NumericValue = result;
            resultEntity.NSenderAddress = senderAddress;
            resultEntity.NCommandPacket.PacketType = NPacketType.Response;
            resultEntity.NDestAddress = NAddress.GetMyAddress();

            // 1 shows OK and 2 shows NG. 0 and 3 both use the localized undetermined text.
            switch (result)
            {
                case 1:
                    resultEntity.TextValue = "OK";
                    break;
                case 2:
                    resultEntity.TextValue = "NG";
                    break;
                default:
                    resultEntity.TextValue = LocalText.GetInstance().GetAppText("TestRun_Undetermined");
                    break;
            }

            return resultEntity;
        }

        // OperandList 에서 연산가능한 숫자들 가져오기.
        private string[] GetAddressValue(XPathNodeIterator operands, NAddress targetAddress)
        {
            List<string> resultList = new List<string>();
            foreach (XPathNavigator operand in operands)
            {
                string addressValue = "";
                string valueType = operand.GetAttribute("Type", "");

                // Both address types take the element's raw text. The result array keeps the
                // operands' document order, and ProcessConditionElement reads the first two
                // entries.
                if (valueType == "addressvariable")
                {
                    addressValue = operand.Value;
                }
                else if (valueType == "addressconstant")
                {
                    addressValue = operand.Value;
                }
                resultList.Add(addressValue);
            }
            return resultList.ToArray();
        }

        private string[] GetStringValue(XPathNodeIterator operands, NAddress targetAddress)
        {
            List<string> resultList = new List<string>();
            foreach (XPathNavigator operand in operands)
            {
                string stringValue = string.Empty;
                string valueType = operand.GetAttribute("Type", "");

                if (valueType == "stringvariable")
                {
                    // Variables are looked up for the sender's address. A missing one becomes an
                    // empty string, which makes the containment test pass.
                    VariableContent oppData = Variables.GetContent(operand.Value, targetAddress.ToString());
                    if (oppData == null)
                    {
                        stringValue = string.Empty;
                    }
                    else
                    {
                        stringValue = oppData.Data;
                    }
                }
                else if (valueType == "stringconstant")
                {
                    stringValue = operand.Value;
                }
                resultList.Add(stringValue);
            }

            return resultList.ToArray();
        }

        private double[] GetOperandValue(XPathNodeIterator operands, NAddress targetAddress)
        {
            List<double> resultList = new List<double>();
            foreach (XPathNavigator operand in operands)
            {
                double numberValue = 0;
                string valueType = operand.GetAttribute("Type", "");

                if (valueType == "variable")
                {
                    // A missing variable becomes NaN, which fails every numeric comparison.
                    // Present values are parsed with the invariant culture.
                    VariableContent oppData = Variables.GetContent(operand.Value, targetAddress.ToString());
                    if (oppData == null)
                    {
                        numberValue = Double.NaN;
                    }
                    else
                    {
                        numberValue = double.Parse(oppData.Data, CultureInfo.InvariantCulture);
                    }
                }
                else if (valueType == "constant")
                {
                    // A constant is read as a double straight from the element text.
                    numberValue = operand.ValueAsDouble;
                }


                // Operands of any other type contribute 0.
                resultList.Add(numberValue);
            }
            return resultList.ToArray();
        }

        private DataEntity ParseOutdoorBasicOption(int index, byte value, NAddress nAddress, DataEntity entity)
        {           
            // The clone keeps the parent's addresses, NumericValue and TextValue. Only ID and
            // TextValue are changed below, so the raw byte is not stored as a number.
            DataEntity subEntity = entity.Clone();
            switch (index)
            {
                // index is the byte's position in the structure, and each position names one
                // option.
                case 0:
                    subEntity.ID = "BoptID_CompCut";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "Comp1 Cut";
                            break;
                        case 2:
                            subEntity.TextValue = "Comp2 Cut";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;

                case 1:
                    subEntity.ID = "BoptID_CapaRevC";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "7~9°";
                            break;
                        case 1:
                            subEntity.TextValue = "5~7°";
                            break;
                        case 2:
                            subEntity.TextValue = "9~11°";
                            break;
                        case 3:
                            subEntity.TextValue = "10~12°";
                            break;
                        case 4:
                            subEntity.TextValue = "11~13°";
                            break;
                        case 5:
                            subEntity.TextValue = "12~14°";
                            break;
                        case 6:
                            subEntity.TextValue = "13~15°";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;

                case 2:
                    subEntity.ID = "BoptID_CapaRevH";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "30";
                            break;
                        case 1:
                            subEntity.TextValue = "25";
                            break;
                        case 2:
                            subEntity.TextValue = "26";
                            break;
                        case 3:
                            subEntity.TextValue = "27";
                            break;
                        case 4:
                            subEntity.TextValue = "28";
                            break;
                        case 5:
                            subEntity.TextValue = "29";
                            break;
                        case 6:
                            subEntity.TextValue = "31";
                            break;
                        case 7:
                            subEntity.TextValue = "32";
                            break;
                        case 8:
                            subEntity.TextValue = "33";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;

                case 3:
                    subEntity.ID = "BoptID_CurLimit";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "100%";
                            break;
                        case 1:
                            subEntity.TextValue = "95%";
                            break;
                        case 2:
                            subEntity.TextValue = "90%";
                            break;
                        case 3:
                            subEntity.TextValue = "85%";
                            break;
                        case 4:
                            subEntity.TextValue = "80%";
                            break;
                        case 5:
                            subEntity.TextValue = "75%";
                            break;
                        case 6:
                            subEntity.TextValue = "70%";
                            break;
                        case 7:
                            subEntity.TextValue = "65%";
                            break;
                        case 8:
                            subEntity.TextValue = "60%";
                            break;
                        case 9:
                            subEntity.TextValue = "55%";
                            break;
                        case 10:
                            subEntity.TextValue = "50%";
                            break;
                        case 11:
                            subEntity.TextValue = "No Limit";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 4:
                    subEntity.ID = "BoptID_OilRec";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Option";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 5:
                    subEntity.ID = "BoptID_Defrost";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Option";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;

                case 6:
                    subEntity.ID = "BoptID_FanRev";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Option";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 7:
                    subEntity.ID = "BoptID_Silence";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Level1";
                            break;
                        case 2:
                            subEntity.TextValue = "Level2";
                            break;
                        case 3:
                            subEntity.TextValue = "Level3";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 8:
                    subEntity.ID = "BoptID_Drop";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "Reverse Head Level1";
                            break;
                        case 2:
                            subEntity.TextValue = "Reverse Head Level2";
                            break;
                        case 3:
                            subEntity.TextValue = "Forward Head";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 9:
                    subEntity.ID = "BoptID_PipeLen";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Level1";
                            break;
                        case 2:
                            subEntity.TextValue = "Level2";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 10:
                    subEntity.ID = "BoptID_PowerSav";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;

                case 11:
                    subEntity.ID = "BoptID_RotatDefrost";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 12:
                    subEntity.ID = "BoptID_CoolingLowTempArea";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;

                case 13:
                    subEntity.ID = "BoptID_CurLimit_UPL";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "7~9°";
                            break;
                        case 1:
                            subEntity.TextValue = "5~7°";
                            break;
                        case 2:
                            subEntity.TextValue = "9~11°";
                            break;
                        case 3:
                            subEntity.TextValue = "10~12°";
                            break;
                        case 4:
                            subEntity.TextValue = "11~13°";
                            break;
                        case 5:
                            subEntity.TextValue = "12~14°";
                            break;
                        case 6:
                            subEntity.TextValue = "13~15°";
                            break;
                        // 127 is accepted as "No Apply" only for positions 13 to 15. For the
                        // earlier positions it falls to "Undefined".
                        case 127:
                            subEntity.TextValue = "No Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 14:
                    subEntity.ID = "BoptID_CapaRevH_UPL";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "30%";
                            break;
                        case 1:
                            subEntity.TextValue = "25%";
                            break;
                        case 2:
                            subEntity.TextValue = "26%";
                            break;
                        case 3:
                            subEntity.TextValue = "27%";
                            break;
                        case 4:
                            subEntity.TextValue = "28%";
                            break;
                        case 5:
                            subEntity.TextValue = "29%";
                            break;
                        case 6:
                            subEntity.TextValue = "31%";
                            break;
                        case 7:
                            subEntity.TextValue = "32%";
                            break;
                        case 8:
                            subEntity.TextValue = "33%";
                            break;
                        case 127:
                            subEntity.TextValue = "No Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 15:
                    subEntity.ID = "BoptID_CapaRevC_UPL";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "100%";
                            break;
                        case 1:
                            subEntity.TextValue = "95%";
                            break;
                        case 2:
                            subEntity.TextValue = "90%";
                            break;
                        case 3:
                            subEntity.TextValue = "85%";
                            break;
                        case 4:
                            subEntity.TextValue = "80%";
                            break;
                        case 5:
                            subEntity.TextValue = "75%";
                            break;
                        case 6:
                            subEntity.TextValue = "70%";
                            break;
                        case 7:
                            subEntity.TextValue = "65%";
                            break;
                        case 8:
                            subEntity.TextValue = "60%";
                            break;
                        case 9:
                            subEntity.TextValue = "55%";
                            break;
                        case 10:
                            subEntity.TextValue = "50%";
                            break;
                        case 11:
                            subEntity.TextValue = "No Limit";
                            break;
                        case 127:
                            subEntity.TextValue = "No Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 16:
                    subEntity.ID = "BoptID_NasaChannel";
                    // Values 0 to 15 are a manual channel, so 5 gives "Manual Setting : 5". 16
                    // means auto addressing, and anything higher is Undefined.
                    if (value < 16)
                    {
                        subEntity.TextValue = "Manual Setting : " + value.ToString();
                    }
                    else if (value == 16)
                    {
                        subEntity.TextValue = "Auto Addressing";
                    }
                    else
                    {
                        subEntity.TextValue = "Undefined";
                    }
                    break;
                case 17:
                    subEntity.ID = "BoptID_SnowProtectionControl";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "No Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 18:
                    subEntity.ID = "BoptID_FlowWaterControl";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "N/A";
                            break;
                        case 1:
                            subEntity.TextValue = "7~10V";
                            break;
                        case 2:
                            subEntity.TextValue = "5~10V";
                            break;
                        case 3:
                            subEntity.TextValue = "3~10V";
                            break;
                        default:
                            // Values outside 0 to 3 get this different text instead of
                            // "Undefined".
                            subEntity.TextValue = "Value:Out of bound";
                            break;
                    }
                    break;
                case 19:
                    subEntity.ID = "BoptID_ForcedSilence";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Level1";
                            break;
                        case 2:
                            subEntity.TextValue = "Level2";
                            break;
                        case 3:
                            subEntity.TextValue = "Level3";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 20:
                    subEntity.ID = "BoptID_FastStart";
                    // Positions 20 to 22 have no default case, so any value other than 0 or 1
                    // keeps the TextValue inherited from the parent.
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Option";
                            break;
                    }
                    break;
                case 21:
                    subEntity.ID = "BoptID_LimitMaximumCoolCapa";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Option";
                            break;
                    }
                    break;
                case 22:
                    subEntity.ID = "BoptID_GasLeakRefrigerantRecovery";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "Basic";
                            break;
                        case 1:
                            subEntity.TextValue = "Option";
                            break;
                    }
                    break;
                case 23:
                    subEntity.ID = "BoptID_FlowWaterSetting";
                    switch (value)
                    {
                        case 0:
                            // These texts come from the localized string table. Codes 0 and 3 use
                            // the same key.
                            subEntity.TextValue = LocalText.GetInstance().GetAppText("OutdoorTableCirculationSetting_Water");
                            break;
                        case 1:
                            subEntity.TextValue = LocalText.GetInstance().GetAppText("OutdoorTableCirculationSetting_AntiFreeze1");
                            break;
                        case 2:
                            subEntity.TextValue = LocalText.GetInstance().GetAppText("OutdoorTableCirculationSetting_AntiFreeze2");
                            break;
                        case 3:
                            subEntity.TextValue = LocalText.GetInstance().GetAppText("OutdoorTableCirculationSetting_Water");
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 24:
                    subEntity.ID = "BoptID_LAKitSetting";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "Apply";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
                case 25:
                    subEntity.ID = "BoptID_EmergencyOperation";
                    switch (value)
                    {
                        case 0:
                            subEntity.TextValue = "No Apply";
                            break;
                        case 1:
                            subEntity.TextValue = "High humidity";
                            break;
                        case 2:
                            subEntity.TextValue = "Low humidity";
                            break;
                        default:
                            subEntity.TextValue = "Undefined";
                            break;
                    }
                    break;
            }
            // The clone starts with the parent's ID, so a position without a case still has it
            // and gives no entity.
            if (subEntity.ID == entity.ID)
            {
                return null;
            }
            return subEntity;
        }

        // Enum 방식, Structure(CR-USB/LU18) 방식 추가
        // Return value 설정 공용함수(?)
        private string ParseStructure(ushort messageNumber, byte[] structure)
        {
            switch (messageNumber)
            {
                case 0x0600:
                    if (structure.Length != 10)
                    {
                        return string.Empty;
                    }

                    string value = "1";
                    for (int i = 0; i <= 9; ++i)
                    {
                        //(008000 - 008001) OPTIONCODE_FIRST
                        int high = structure[i] >> 4;
                        int low = structure[i] & 0x0F;
                        value += high.ToString("X");
                        value += low.ToString("X");
                    }
                    break;
            }
            return null;
        }

        // PtcDataEntity 에 들어있는 Data Parsing
        // -> 등록값 변경
        private string GetEnumString(XPathNavigator xPathNavigator, int matchingValue)
        {
            // 계산된 숫자값으로 개별 Item(숫자) 을 검색하여 맞는 String 반환.
            string retString = string.Empty;
            // The XPath is built from the decimal value. For example, 3 becomes
            // Item[@Value='3']/String, and the first exact match wins.
            XPathNavigator itemElement = xPathNavigator.SelectSingleNode("child::ns:Item[@Value='" + matchingValue.ToString() + "']/ns:String", _namespaceManager);
            if (itemElement != null)
            {
                retString = itemElement.Value;
            }
            else
            {
                // Range items are searched only when no exact item matches. Bounds are inclusive,
                // the first range in document order wins, and its text is the string value of the
                // whole Item element.
                XPathNodeIterator rangeNodeIterator = xPathNavigator.Select("child::ns:Item[@ValueFrom]", _namespaceManager);
                foreach (XPathNavigator itemRange in rangeNodeIterator)
                {
                    // ValueFrom and ValueTo are decimal integers. A range item missing either
                    // attribute makes int.Parse throw into ParsePacket's catch.
                    int valueFrom = int.Parse(itemRange.GetAttribute("ValueFrom", ""));
                    int valueTo = int.Parse(itemRange.GetAttribute("ValueTo", ""));

                    if (matchingValue >= valueFrom && matchingValue <= valueTo)
                    {
                        retString = itemRange.Value;
                        break;
                    }
                }
            }

            // default value 처리
            if (retString == string.Empty)
            {
                // The Default text is used when nothing matched, and also when the matched text
                // was empty. With no Default either, the empty string is returned.
                XPathNavigator defaultElement = xPathNavigator.SelectSingleNode("child::ns:Default/ns:String", _namespaceManager);
                if (defaultElement != null)
                {
                    retString = defaultElement.Value;
                }
            }

            return retString;
        }

        #region >> 패킷 유무에 따른 정상통신 결과 확인을 위한 로직 Start

        private void Event_PacketTokenizer_PacketReceived(object sender, BytesReceiveEventArgs e)
        {
            #region >> Debug Text
            Debug.WriteLineIf(false, "RCV: " + ByteUtility.ToString(e.Data, e.Data.Length));
            #endregion

            // 패킷을 분석한다.
            NPacket packet = NPacket.Decode(e.Data);

            // Packets whose sender key equals this side's own address are dropped before any event
            // is raised, so frames that this side sent itself are not parsed.
            if (packet.Sa.Key == NAddress.GetMyAddress().Key) { return; }

            if (NasaPacketReceived != null)
            {
                // Subscribers get the whole decoded packet and the tokenizer's time stamp before
                // any DataEntity is raised.
                NasaPacketReceived(this, new NPacketReceivedEventArgs(packet, e.TimeStamp));
            }

            // 패킷 내부의 Message 가 사전에 등록된 것과 동일한 것이 있는지 더블체트해서
            // 있으면 EventDataEntity 발생.
            foreach (NMessageSet message in packet.MessageSetList)
            {
                // 등록된 Message가 아닐경우, 예외처리 해서 다음 메세지셋으로 이동
                if (!_protocolByMessage.ContainsKey(message.MessageNumber)) continue;

                // Each registered message is parsed separately, with the same packet and time
                // stamp. A failure in one message does not stop the others, because ParsePacket
                // catches its own exceptions.
                ParsePacket(packet, message, e.TimeStamp);
            }


        }
        #endregion

        #region for debuging

        private void Event_ValidationError(object sender, ValidationEventArgs e)
        {
            // Every validation event, warning or error, becomes an ApplicationException that wraps
            // the message and the inner exception. It leaves LoadProtocolRule and then the
            // PacketTokenizer setter.
            throw new ApplicationException(e.Message, e.Exception);
        }

        #endregion
    }
}
