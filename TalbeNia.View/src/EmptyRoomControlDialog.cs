/*
 * Backs a two-tab dialog that writes per-unit settings to indoor units: one tab holds
 * unoccupied-room values and the other occupied-room values, each with its own checked device
 * list, Enable/Disable radios, mode and fan combo boxes and temperature box. Initialize builds
 * both lists' columns, loads the indoor units from the device service, and subscribes to each
 * unit's EntityUpdated and to the service's DeviceAdded so the rows stay current. On Apply, a
 * tab's validator checks the selection and inputs, then each checked row's NAddress gets one
 * packet carrying either a disable message alone or an enable message plus a packed mode, fan and
 * temperature value. The two tabs run through twin methods that differ only in controls and
 * message IDs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

using TalbeNia.Communicator.NASA;

using TalbeNia.Service;

namespace TalbeNia.View
{
    public partial class EmptyRoomControlDialog : Form
    {
        /// <summary>
        /// Indoor units already listed, keyed by NAddress.Key; DeviceUnitService_DeviceAdded checks
        /// it so a unit is subscribed and listed once, and Dictionary.Add throws ArgumentException
        /// if a key repeats.
        /// </summary>
        private Dictionary<int, DeviceUnit> _foundIndoorUnits = new Dictionary<int, DeviceUnit>();
        /// <summary>
        /// Gate for adding rows when a unit arrives through DeviceAdded; it starts true and nothing
        /// in this class changes it, so every accepted new unit gets a row in both lists.
        /// </summary>
        private bool _deviceUnitUpdateWhenAdd = true;

        /// <summary>
        /// Read once in Initialize from the configured temperature unit; it picks the validation
        /// ranges and whether entered values go through Fahrenheit-to-Celsius conversion before
        /// packing. A later change of the setting is not seen by an open dialog.
        /// </summary>
        private bool _isCelsius;

        /// <summary>
        /// 초기화
        /// </summary>
        private void Initialize()
        {
            //Indoor List View
            SetupIndoorListView();

            // Columns must exist before rows are built, because UpdateListViewItem creates one
            // subitem per named column. This initial load takes every indoor unit without the
            // channel filter that DeviceUnitService_DeviceAdded applies.
            List<DeviceUnit> devices = ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.Indoor);

            foreach (DeviceUnit device in devices)
            {
                // Dictionary.Add throws if the service returns two units with the same key.
                _foundIndoorUnits.Add(device.Address.Key, device);
                // One handler serves all units; it finds the rows by the device's formatted
                // address text.
                device.EntityUpdated += new EventHandler<DataEntityEventArgs>(DeviceEntityUpdated);
                // Each unit gets a row in both tabs' lists, filled from its current DataEntities.
                UpdateListViewItem(device, "", 0);
                UpdateListViewItem_EnterRoom(device, "", 0);
            }

            // Units found later arrive through this subscription; the handler adds the channel and
            // duplicate filtering.
            ServiceManager.DeviceUnitService.DeviceAdded += new EventHandler<DeviceAddedEventArgs>(DeviceUnitService_DeviceAdded);

            //온도 단위 확인
            if(ServiceManager.ConfigService.CurrentMetric.Temperature == MeasureType.Celsius)
            {
                _isCelsius = true;
            }
            else
            {
                // Any measure other than Celsius lands here, so the Fahrenheit ranges and
                // conversion apply.
                _isCelsius = false;
            }

            //Text
            Text = LocalText.GetInstance().GetAppText("EmptyAndEnterRoomControl"); 
            //Text_Table
            _uiEmtyRoomTabPage.Text = LocalText.GetInstance().GetAppText("EmptyRoomControl");
            // Titles and labels are replaced with localized text at run time, overriding the
            // designer's fixed strings.
            _uiEmptyRoomControlLabel.Text = LocalText.GetInstance().GetDomainText("EmptyRoomControl_EmptyRoomControlLabel");
            _uiApplyButton.Text = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_Apply");
            _uiOperationLabel.Text = LocalText.GetInstance().GetDomainText("Idiom_OpMode");
            _uiFanSpeedLabel.Text = LocalText.GetInstance().GetDomainText("Indoor_FanSpeed");
            _uiSetTempLabel.Text = LocalText.GetInstance().GetDomainText("Indoor_SetTemp");
            _uiCloseButton.Text = LocalText.GetInstance().GetAppText("Idiom_Close");
            _uiRadioUsed.Text = LocalText.GetInstance().GetDomainText("EmptyRoomControl_Used");
            _uiRadioUnused.Text = LocalText.GetInstance().GetDomainText("EmptyRoomControl_Unused");

            // Item order is a contract: SendApplyWork maps SelectedIndex 0 to 4 straight to
            // operation codes 0 to 4, and CheckWriteCondition treats index 4 as heating for its
            // range check, so inserting or reordering items changes what is sent and validated.
            _uiOperationComboBox.Items.AddRange(new object[] {
            LocalText.GetInstance().GetDomainText("Idiom_OpAuto"),
            LocalText.GetInstance().GetDomainText("Idiom_OpCool"),
            LocalText.GetInstance().GetDomainText("Idiom_OpDry"),
            LocalText.GetInstance().GetDomainText("Idiom_OpFan"),
            LocalText.GetInstance().GetDomainText("Idiom_OpHeat")});

            // Order matters here too: SendApplyWork turns index n into fanMode n times 0x100, so
            // index 2 gives 0x200.
            _uiFanSpeedComboBox.Items.AddRange(new object[] {
            LocalText.GetInstance().GetDomainText("Idiom_FanAuto"),
            LocalText.GetInstance().GetDomainText("Idiom_FanLow"),
            LocalText.GetInstance().GetDomainText("Idiom_FanMid"),
            LocalText.GetInstance().GetDomainText("Idiom_FanHigh"),
            LocalText.GetInstance().GetDomainText("Idiom_FanTurbo")});

            //Enter Room Control
            _uiEnterRoomTabPage.Text = LocalText.GetInstance().GetAppText("OccupiedRoomControl");
            _uiEnterRoomControlLabel.Text = LocalText.GetInstance().GetDomainText("OccupiedRoomControl_OccupiedRoomControlLabel");
            _uiApplyButton_Enter.Text = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_Apply");
            _uiOperationLabel_Enter.Text = LocalText.GetInstance().GetDomainText("Idiom_OpMode");
            _uiFanSpeedLabel_Enter.Text = LocalText.GetInstance().GetDomainText("Indoor_FanSpeed");
            _uiSetTempLabel_Enter.Text = LocalText.GetInstance().GetDomainText("Indoor_SetTemp");
            _uiCloseButton_Enter.Text = LocalText.GetInstance().GetAppText("Idiom_Close");
            // The occupied tab's radio captions reuse the unoccupied-room text keys.
            _uiRadioUsed_Enter.Text = LocalText.GetInstance().GetDomainText("EmptyRoomControl_Used");
            _uiRadioUnused_Enter.Text = LocalText.GetInstance().GetDomainText("EmptyRoomControl_Unused");

            // Same five-item order as the unoccupied tab; SendApplyWork_Enter and
            // CheckWriteCondition_Enter depend on it in the same way.
            _uiOperationComboBox_Enter.Items.AddRange(new object[] {
            LocalText.GetInstance().GetDomainText("Idiom_OpAuto"),
            LocalText.GetInstance().GetDomainText("Idiom_OpCool"),
            LocalText.GetInstance().GetDomainText("Idiom_OpDry"),
            LocalText.GetInstance().GetDomainText("Idiom_OpFan"),
            LocalText.GetInstance().GetDomainText("Idiom_OpHeat")});

            _uiFanSpeedComboBox_Enter.Items.AddRange(new object[] {
               LocalText.GetInstance().GetDomainText("Idiom_FanAuto"),
               LocalText.GetInstance().GetDomainText("Idiom_FanLow"),
               LocalText.GetInstance().GetDomainText("Idiom_FanMid"),
               LocalText.GetInstance().GetDomainText("Idiom_FanHigh"),
               LocalText.GetInstance().GetDomainText("Idiom_FanTurbo")});

            //Icon
            Icon = Properties.Resources.IndoorOptionIcon;
        }

        /// <summary>
        /// Copies a changed data entity into both lists' rows for the sending unit. A row is found
        /// by comparing its text with the address re-formatted exactly as UpdateListViewItem
        /// formats it; then the subitem whose Name equals the entity ID takes the new text, and an
        /// entity with no matching column changes nothing.
        /// </summary>
        private void DeviceEntityUpdated(object sender, DataEntityEventArgs e)
        {
            DeviceUnit device = sender as DeviceUnit;

            // Both the empty-room list and the room-entry list are refreshed here.
            foreach (ListView listView in new ListView[] { _uiDeviceListView, _uiDeviceListView_Enter })
            foreach (ListViewItem lvi in listView.Items)
            {
                string deviceAddr =  device.Address.ToString();
                // The address is re-formatted for every row; the result is the same on each pass
                // and must match the text UpdateListViewItem stored.
                string chValue = deviceAddr.Substring(deviceAddr.LastIndexOf(".") + 1, 2);
                string unitValue = deviceAddr.Substring(deviceAddr.IndexOf(".") + 1, 2);
                deviceAddr = deviceAddr.Substring(0, 3) + ConvertToDecimal(unitValue) + "." + ConvertToDecimal(chValue);

                // Text, not the NAddress tag, decides the match, so two addresses that format
                // alike would both be updated.
                if (lvi.Text == deviceAddr)
                {
                    foreach (ListViewItem.ListViewSubItem sitem in lvi.SubItems)
                    {
                        // Subitem names are the protocol IDs given to the columns in
                        // SetupIndoorListView, so e.DataEntity.ID must equal one of those strings
                        // to show up.
                        if (sitem.Name == e.DataEntity.ID)
                        {
                            sitem.Text = e.DataEntity.TextValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds or creates the unoccupied-tab row for a device and fills its cells from the
        /// device's current DataEntities. Rows are matched by the NAddress.Key kept in Tag; if
        /// several match, the last one wins.
        /// </summary>
        private void UpdateListViewItem(DeviceUnit device, string message, int progress)
        {
            ListViewItem item = null;

            foreach (ListViewItem lvi in _uiDeviceListView.Items)
            {
                // Every row this class adds gets an NAddress Tag when created below, so the cast
                // holds for those rows.
                if ((lvi.Tag as NAddress).Key == device.Address.Key)
                {
                    item = lvi;
                }
            }

            if (item == null)
            {
                item = new ListViewItem();
                string deviceAddr = device.Address.ToString();
                // Builds the display address: the first three characters are kept, then the two
                // characters after the first dot and the two after the last dot are read as hex
                // and printed as two-digit decimals. For the text "AB.0A.1F" that gives
                // "AB.10.31". Substring throws if fewer than two characters follow either dot.
                string chValue = deviceAddr.Substring(deviceAddr.LastIndexOf(".") + 1, 2);
                string unitValue = deviceAddr.Substring(deviceAddr.IndexOf(".") + 1, 2);
                deviceAddr = deviceAddr.Substring(0, 3) + ConvertToDecimal(unitValue) + "." + ConvertToDecimal(chValue);
                item.Text = deviceAddr;
                // The tag keeps the real address for lookup and for Apply, since the display text
                // is only a derived form.
                item.Tag = device.Address;

                foreach (ColumnHeader ch in _uiDeviceListView.Columns)
                {
                    // The address column has an empty Name and shows through item.Text, so only
                    // the named protocol-ID columns get subitems, keeping subitem order aligned
                    // with columns 1 to 4.
                    if (ch.Name != "")
                    {
                        ListViewItem.ListViewSubItem sitem = new ListViewItem.ListViewSubItem();
                        sitem.Name = ch.Name;
                        item.SubItems.Add(sitem);
                    }
                }

                _uiDeviceListView.Items.Add(item);
            }

            foreach (ListViewItem.ListViewSubItem sitem in item.SubItems)
            {
                // Cells whose ID the device lacks keep their previous text, which is blank for a
                // new row.
                if (device.DataEntities.ContainsKey(sitem.Name))
                {
                    sitem.Text = device.DataEntities[sitem.Name].TextValue;
                }
            }

            // Refresh forces an immediate repaint after the cells change.
            _uiDeviceListView.Refresh();
        }

        /// <summary>
        /// Twin of UpdateListViewItem for the occupied-room list; the two must stay in step, since
        /// each device gets one row in each list and DeviceEntityUpdated uses the same address
        /// formatting for both.
        /// </summary>
        private void UpdateListViewItem_EnterRoom(DeviceUnit device, string message, int progress)
        {
            ListViewItem item = null;

            foreach (ListViewItem lvi in _uiDeviceListView_Enter.Items)
            {
                if ((lvi.Tag as NAddress).Key == device.Address.Key)
                {
                    item = lvi;
                }
            }

            if (item == null)
            {
                item = new ListViewItem();
                string deviceAddr = device.Address.ToString();
                string chValue = deviceAddr.Substring(deviceAddr.LastIndexOf(".") + 1, 2);
                string unitValue = deviceAddr.Substring(deviceAddr.IndexOf(".") + 1, 2);
                deviceAddr = deviceAddr.Substring(0, 3) + ConvertToDecimal(unitValue) + "." + ConvertToDecimal(chValue);
                item.Text = deviceAddr;
                item.Tag = device.Address;

                // Subitems come from this list's own columns, whose names are the occupied-room
                // protocol IDs.
                foreach (ColumnHeader ch in _uiDeviceListView_Enter.Columns)
                {
                    if (ch.Name != "")
                    {
                        ListViewItem.ListViewSubItem sitem = new ListViewItem.ListViewSubItem();
                        sitem.Name = ch.Name;
                        item.SubItems.Add(sitem);
                    }
                }

                _uiDeviceListView_Enter.Items.Add(item);
            }

            foreach (ListViewItem.ListViewSubItem sitem in item.SubItems)
            {
                if (device.DataEntities.ContainsKey(sitem.Name))
                {
                    sitem.Text = device.DataEntities[sitem.Name].TextValue;
                }
            }

            _uiDeviceListView_Enter.Refresh();
        }

        /// <summary>
        /// decimal로 convert하기
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        private string ConvertToDecimal(string addr)
        {
            // Reads the text as hexadecimal and writes it as decimal padded to at least two
            // digits: "0A" gives "10", "05" gives "05", "FF" gives "255". int.Parse throws
            // FormatException on non-hex text and ArgumentNullException on null.
            int toDecimal = int.Parse(addr, NumberStyles.HexNumber);
            return toDecimal.ToString("D2");
        }

        /// <summary>
        /// Runs when the device service reports a new unit; only indoor units on the same channel
        /// as the currently selected control unit are taken, and a key already in _foundIndoorUnits
        /// is ignored, so a repeated report neither subscribes twice nor adds a second row.
        /// </summary>
        private void DeviceUnitService_DeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            // SelectedControlUnit is read on every event, so the filter follows whichever unit is
            // selected at that moment.
            if (e.Device.Address.Class == NAddress.AddressClass.Indoor &&
                e.Device.Address.Channel == ServiceManager.ControlLayerService.SelectedControlUnit.Address.Channel)
            {
                if (!_foundIndoorUnits.ContainsKey(e.Device.Address.Key))
                {
                    _foundIndoorUnits.Add(e.Device.Address.Key, e.Device);
                    e.Device.EntityUpdated += new EventHandler<DataEntityEventArgs>(DeviceEntityUpdated);

                    if (_deviceUnitUpdateWhenAdd == true)
                    {
                        UpdateListViewItem(e.Device, "", 0);
                        UpdateListViewItem_EnterRoom(e.Device, "", 0);
                    }
                }

            }
        }

        /// <summary>
        /// Indoor ListViewItem 생성
        /// </summary>
        public void SetupIndoorListView()
        {
            // Called once from Initialize before any rows exist. Column order defines cell order:
            // the first, unnamed column holds the address text, and each later column's Name is
            // the protocol ID used to look up data entities and to match EntityUpdated IDs.
            _uiDeviceListView.Items.Clear();
            IndoorListViewCreateInsertColumnHeader("", LocalText.GetInstance().GetDomainText("Idiom_Address"), 80);
            IndoorListViewCreateInsertColumnHeader("ENUM_IN_EMPTY_ROOM_CONTROL_USED", LocalText.GetInstance().GetDomainText("EmptyRoomControl_EmptyRoomControlLabel"), 120);
            IndoorListViewCreateInsertColumnHeader("Enum_in_Empty_Room_Operation_Mode", LocalText.GetInstance().GetDomainText("Idiom_OpMode"), 90);
            IndoorListViewCreateInsertColumnHeader("Enum_in_Empty_Room_Fan_Mode", LocalText.GetInstance().GetDomainText("Indoor_FanSpeed"), 90);
            IndoorListViewCreateInsertColumnHeader("VAR_in_Empty_Room_Set_Temp", LocalText.GetInstance().GetDomainText("Indoor_SetTemp"), 90);
 
            //Enter Room
            _uiDeviceListView_Enter.Items.Clear();
            IndoorListViewCreateInsertColumnHeader_Enter("", LocalText.GetInstance().GetDomainText("Idiom_Address"), 80);
            // The occupied-room columns carry their own protocol IDs, so the two lists show
            // different data for the same unit.
            IndoorListViewCreateInsertColumnHeader_Enter("ENUM_IN_ENTER_ROOM_CONTROL_USED", LocalText.GetInstance().GetDomainText("OccupiedRoomControl_OccupiedRoomControlLabel"), 120);
            IndoorListViewCreateInsertColumnHeader_Enter("Enum_in_Enter_Room_Operation_Mode", LocalText.GetInstance().GetDomainText("Idiom_OpMode"), 90);
            IndoorListViewCreateInsertColumnHeader_Enter("Enum_in_Enter_Room_Fan_Mode", LocalText.GetInstance().GetDomainText("Indoor_FanSpeed"), 90);
            IndoorListViewCreateInsertColumnHeader_Enter("VAR_in_Enter_Room_Set_Temp", LocalText.GetInstance().GetDomainText("Indoor_SetTemp"), 90);      
        }

        /// <summary>
        /// Indoor ListViewItem Header 생성
        /// </summary>
        /// <param name="title"></param>
        /// <param name="width"></param>
        private void IndoorListViewCreateInsertColumnHeader(string protocolID, string title, int width)
        {
            // Name carries the protocol ID that cells are matched by; the visible title comes from
            // the localized text.
            ColumnHeader columnHeader = new ColumnHeader();
            columnHeader.TextAlign = HorizontalAlignment.Center;
            columnHeader.Name = protocolID;
            columnHeader.Text = title;
            columnHeader.Width = width;

            _uiDeviceListView.Columns.Add(columnHeader);
        }

        private void IndoorListViewCreateInsertColumnHeader_Enter(string protocolID, string title, int width)
        {
            ColumnHeader columnHeader = new ColumnHeader();
            columnHeader.TextAlign = HorizontalAlignment.Center;
            columnHeader.Name = protocolID;
            columnHeader.Text = title;
            columnHeader.Width = width;

            _uiDeviceListView_Enter.Columns.Add(columnHeader);
        }

        /// <summary>
        /// 설정변경하기 (NASA PROTOCOL을 이용하여 DATA를 전달함)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiApplyButton_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless validation passes; it covers the selection and, when Enable
            // is chosen, the mode, fan and temperature inputs.
            if(!CheckWriteCondition()) return;

            // Sends to each checked row in turn; a failed send shows a message but does not stop
            // the loop, so later units are still sent.
            foreach (ListViewItem item in _uiDeviceListView.Items)
            {
                if (item.Checked)
                    SendApplyWork((NAddress)item.Tag);
            }
        }
        
        /// <summary>
        /// Sends one command to a unit. With Disable selected it sends message 0x40BD with value 0
        /// alone. With Enable it packs mode, fan and temperature into one int for message 0x4418
        /// and puts message 0x40BD with value 1 in front of it in the same packet. NSend's result
        /// state is checked at once and a failed state shows a message box.
        /// </summary>
        private void SendApplyWork(NAddress nAddress)
        {
            int operation = 0;
            int fanMode = 0;
            int setTemp;
            double tempValue;

            NPacket pkt = null;
            NPacket turnOffPkt = null;

            CrpResult result = null;
            CrpResult turnOffResult = null;

            // Only the Enable radio is tested; whenever it is unchecked, the single-message path
            // runs and the combo boxes and text box are not read.
            if (!_uiRadioUsed.Checked)
            {
                turnOffPkt = NPacket.Create(nAddress, NPacketType.Command, NDataType.Enum, 0x40BD, 0);
                turnOffResult = ServiceManager.CommunicationService.NSend(turnOffPkt);
                if (turnOffResult.State != CrpState.Done)
                {
                    MessageBox.Show("Command Failed");
                }
            }
            else
            {
                //운전 모드
                switch (_uiOperationComboBox.SelectedIndex)
                {
                    // SelectedIndex maps to the same number; no selection (-1) falls to default
                    // and leaves 0, but validation has already required a picked mode when Enable
                    // is checked.
                    case 0: //Auto
                        operation = 0;
                        break;
                    case 1: //Cool
                        operation = 1;
                        break;
                    case 2: //Dry
                        operation = 2;
                        break;
                    case 3: //Fan
                        operation = 3;
                        break;
                    case 4: //Heat
                        operation = 4;
                        break;
                    default:
                        break;
                }

                //풍량 설정
                switch (_uiFanSpeedComboBox.SelectedIndex)
                {
                    // Fan speed sits in the second byte: index n becomes n times 0x100, so High
                    // (3) gives 0x300.
                    case 0: //Auto
                        fanMode = 0;
                        break;
                    case 1: //Low
                        fanMode = 0x100;
                        break;
                    case 2: //Mid
                        fanMode = 0x200;
                        break;
                    case 3: //High
                        fanMode = 0x300;
                        break;
                    case 4: //Turbo disable
                        fanMode = 0x400;
                        break;
                    default:
                        break;
                }

                //온도 설정
                tempValue = Convert.ToDouble(_uiTempTextBox.Text.ToString());

                //화씨
                if (!_isCelsius)
                {
                    // Fahrenheit input goes through Metric.Convert from Fahrenheit to Celsius
                    // before packing, so both branches pack Celsius tenths.
                    tempValue = Metric.Convert(MeasureType.Fahrenheit, MeasureType.Celsius, tempValue);

                    // Tenths of a degree go into bits 16 and up; Convert.ToInt32 rounds to
                    // nearest, halves to even, so a converted 211.1 tenths becomes 211.
                    setTemp = Convert.ToInt32(tempValue * 10) << 16;
                  
                }
                //섭씨
                else
                {
                    // Example: 24 entered becomes 240, shifted to 0xF00000.
                    setTemp = Convert.ToInt32(tempValue * 10) << 16;
       
                }
                
                // Worked example: Cool (1) + Mid (0x200) + 24 degrees (0xF00000) gives 0xF00201,
                // i.e. 15729153. The fields don't overlap while operation stays below 0x100 and
                // fanMode below 0x10000, so the sum acts like a bitwise OR.
                int airConFunctionUsed = operation + fanMode + setTemp;

                //Make & Send Packet
                pkt = NPacket.Create(nAddress, NPacketType.Command, NDataType.Enum, 0x4418, airConFunctionUsed);
                // Insert at index 0 puts the 0x40BD message with value 1 before the 0x4418
                // message, so one packet carries both in that order.
                pkt.MessageSetList.Insert(0, new NMessageSet(0x40BD, 1));

                result = ServiceManager.CommunicationService.NSend(pkt);

                if (result.State != CrpState.Done)
                {
                    MessageBox.Show("Command Failed");
                    // The return ends only this unit's send; the caller moves on to the next
                    // checked row.
                    return;
                }
            }
        }

        /// <summary>
        /// 설정하려고 하는 대상과 value들이 possible한 값인지 체크
        /// </summary>
        /// <returns></returns>
        private bool CheckWriteCondition()
        {
            #region 선택된 댁내기 미존재
            //선택된 댁내기 체크
            if (!HasSelectedIndoor())
            {
                // Each failing check shows a localized warning and returns false at once, so only
                // the first problem found is reported.
                ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgSelectIndoorUnit"));
                return false;
            }
            #endregion

            // With Disable chosen, only the selection check applies; the mode, fan and temperature
            // controls are not read.
            if (_uiRadioUsed.Checked)
            {
                #region 운전모드 미선택
                //Operation Mode 미선택
                if (_uiOperationComboBox.Text == "")
                {
                    // With the DropDownList style nothing can be typed, so this checks that an
                    // item has been picked.
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_Operation_Warning"));

                    return false;
                }
                #endregion

                #region 풍량 설정 미선택
                if (_uiFanSpeedComboBox.Text == "")
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_Fanspeed_Warning"));

                    return false;
                }
                #endregion

                #region 설정온도 미입력
                if (_uiTempTextBox.Text == "")
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_Warning"));
                    return false;
                }

                double settemp;
                // TryParse catches text that is not a number; the KeyPress filter limits typed
                // input to digits.
                if (!double.TryParse(_uiTempTextBox.Text, out settemp))
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_Warning"));
                    return false;
                }

                //섭씨일떄
                if (_isCelsius)
                {
                    //난방일때
                    if (_uiOperationComboBox.SelectedIndex == 4)
                    {
                        // The Celsius range depends on mode: heating (index 4) allows 16 to 30,
                        // any other mode 18 to 30, both ends inclusive; so 17 passes for Heat but
                        // fails for Cool.
                        if (settemp < 16 || settemp > 30)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_C"));

                            return false;
                        }
                    }
                    //난방을 제외한 나머지
                    else
                    {
                        if (settemp < 18 || settemp > 30)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_C"));


                            return false;
                        }
                    }
                }
                else
                {
                    //난방일때
                    if (_uiOperationComboBox.SelectedIndex == 4)
                    {
                        // Fahrenheit ranges: heating 61 to 86, other modes 65 to 86, inclusive; so
                        // 63 passes only for Heat.
                        if (settemp < 61 || settemp > 86)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_F"));

                            return false;
                        }
                    }
                    //난방을 제외한 나머지
                    else
                    {
                        if (settemp < 65 || settemp > 86)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_F"));

                            return false;
                        }


                    }
                } 
                        
                #endregion
            }

            // Reached when a row is checked and, with Enable chosen, all inputs are present and in
            // range.
            return true;     
        }


        /// <summary>
        /// 지정한 window box에 메시지 박스를 show시키는 함수
        /// </summary>
        /// <param name="title"></param>
        /// <param name="contents"></param>
        public void ShowWarningMessageBox(string title, string contents)
        {
            // Modal: the call blocks until OK is pressed, so the validator returns false only
            // after the warning is dismissed.
            MessageBox.Show(contents, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
          
        /// <summary>
        /// Indoor 선택된 항목이 있는지 확인하기
        /// </summary>
        /// <returns></returns>
        private bool HasSelectedIndoor()
        {
            // True if at least one row in the unoccupied list is checked, false for an empty list;
            // every row is scanned with no early exit.
            bool hasSelected = false;

            foreach (ListViewItem item in _uiDeviceListView.Items)
            {
                if (item.Checked)
                    hasSelected = true;
            }

            return hasSelected;
        }

        /// <summary>
        /// 창닫기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiCloseButton_Click(object sender, EventArgs e)
        {
            // Both tabs' Close buttons share this handler, so either one closes the whole dialog.
            this.Close();
        }

        /// <summary>
        /// 전체 선택 및 해제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _checkBox_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the box's Click event; it reads the box's new state and sets every row in
            // the unoccupied list to match, overriding any individual checks.
            if (_checkBox_SelectAll.Checked)
            {
                foreach (ListViewItem lvi in _uiDeviceListView.Items)
                {
                    lvi.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem lvi in _uiDeviceListView.Items)
                {
                    lvi.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same as the unoccupied version but wired to CheckedChanged, so it also runs when Checked
        /// is set in code.
        /// </summary>
        private void _checkBox_SelectAll_Enter_CheckedChanged(object sender, EventArgs e)
        {

            if (_checkBox_SelectAll_Enter.Checked)
            {
                foreach (ListViewItem lvi in _uiDeviceListView_Enter.Items)
                {
                    lvi.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem lvi in _uiDeviceListView_Enter.Items)
                {
                    lvi.Checked = false;
                }
            }
        }

        private void _uiTempTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by both temperature boxes through the designer, so it works on the sender
            // rather than a named field.
            TextBox textBox = sender as TextBox;
            // apart from backspace, accept only digits and at most three characters
            if (e.KeyChar != Convert.ToChar(Keys.Back))
            {
                // Setting Handled drops the key. Backspace always passes; other keys pass only if
                // they are digits and the box holds fewer than three characters, so typed values
                // run from 0 to 999 with no sign or decimal point. With "24" in the box, '5' is
                // accepted and '.' is rejected.
                if (!Char.IsDigit (e.KeyChar) || textBox.Text.Length >= 3)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 사용안함 선택시 정보 비활성화 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiRadioUnused_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the Disable radio's Click; it greys out the mode, fan and temperature
            // groups, whose values Apply does not read on the Disable path.
            groupBox2.Enabled = false;
            groupBox3.Enabled = false;
            groupBox4.Enabled = false;
        }

        // 사용 선택시 정보 활성화 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiRadioUsed_CheckedChanged(object sender, EventArgs e)
        {
            // Re-enables the three input groups; the designer starts with Enable checked, so they
            // start enabled.
            groupBox2.Enabled = true;
            groupBox3.Enabled = true;
            groupBox4.Enabled = true;
        }

        /// <summary>
        /// 사용안함 선택시 정보 비활성화 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiRadioUnused_Enter_CheckedChanged(object sender, EventArgs e)
        {
            // Groups 5, 6 and 7 hold the occupied tab's fan, temperature and mode controls; this
            // handler is wired to CheckedChanged rather than Click.
            groupBox5.Enabled = false;
            groupBox6.Enabled = false;
            groupBox7.Enabled = false;
        }

        // 사용 선택시 정보 활성화 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiRadioUsed_Enter_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the occupied tab's three input groups.
            groupBox5.Enabled = true;
            groupBox6.Enabled = true;
            groupBox7.Enabled = true;
        }

        /// <summary>
        /// 설정변경하기 (NASA PROTOCOL을 이용하여 DATA를 전달함)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _uiApplyButton_Enter_Click(object sender, EventArgs e)
        {
            // Same flow as the unoccupied Apply, using the occupied tab's validator, list and send
            // method.
            if (!CheckWriteCondition_Enter()) return;

            foreach (ListViewItem item in _uiDeviceListView_Enter.Items)
            {
                if (item.Checked)
                    SendApplyWork_Enter((NAddress)item.Tag);
            }
        }

        /// <summary>
        /// 설정하려고 하는 대상과 value들이 possible한 값인지 체크
        /// </summary>
        /// <returns></returns>
        private bool CheckWriteCondition_Enter()
        {
            #region 선택된 댁내기 미존재
            //선택된 댁내기 체크
            if (!HasSelectedIndoor_Enter())
            {
                // Mirrors CheckWriteCondition step for step with the occupied tab's controls; the
                // warning text keys are shared with the unoccupied tab.
                ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgSelectIndoorUnit"));
                return false;
            }
            #endregion

            if (_uiRadioUsed_Enter.Checked)
            {
                #region 운전모드 미선택
                //Operation Mode 미선택
                if (_uiOperationComboBox_Enter.Text == "")
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_Operation_Warning"));

                    return false;
                }
                #endregion

                #region 풍량 설정 미선택
                if (_uiFanSpeedComboBox_Enter.Text == "")
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_Fanspeed_Warning"));

                    return false;
                }
                #endregion

                #region 설정온도 미입력
                if (_uiTempTextBox_Enter.Text == "")
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_Warning"));
                    return false;
                }

                double settemp;
                if (!double.TryParse(_uiTempTextBox_Enter.Text, out settemp))
                {
                    ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_Warning"));
                    return false;
                }

                //섭씨일떄
                if (_isCelsius)
                {
                    //난방일때
                    if (_uiOperationComboBox_Enter.SelectedIndex == 4)
                    {
                        // Same inclusive ranges as the unoccupied tab: 16 to 30 for heating, 18 to
                        // 30 otherwise.
                        if (settemp < 16 || settemp > 30)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_C"));

                            return false;
                        }
                    }
                    //난방을 제외한 나머지
                    else
                    {
                        if (settemp < 18 || settemp > 30)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_C"));

                            return false;
                        }
                    }
                }
                else
                {
                    //난방일때
                    if (_uiOperationComboBox_Enter.SelectedIndex == 4)
                    {
                        // Fahrenheit: 61 to 86 for heating, 65 to 86 otherwise.
                        if (settemp < 61 || settemp > 86)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_F"));

                            return false;
                        }
                    }
                    //난방을 제외한 나머지
                    else
                    {
                        if (settemp < 65 || settemp > 86)
                        {
                            ShowWarningMessageBox(LocalText.GetInstance().GetAppText("Idiom_Warning"), LocalText.GetInstance().GetAppText("EmptyRoomControl_SetTemp_F"));

                            return false;
                        }
                    }
                }

                #endregion
            }

            return true;
        }

        /// <summary>
        /// Indoor 선택된 항목이 있는지 확인하기
        /// </summary>
        /// <returns></returns>
        private bool HasSelectedIndoor_Enter()
        {
            // True when any row of the occupied list is checked; an empty list gives false.
            bool hasSelected = false;

            foreach (ListViewItem item in _uiDeviceListView_Enter.Items)
            {
                if (item.Checked)
                    hasSelected = true;
            }

            return hasSelected;
        }

        /// <summary>
        /// Occupied-room twin of SendApplyWork: message 0x40D5 takes the place of 0x40BD and 0x441B
        /// the place of 0x4418, and the packing is identical.
        /// </summary>
        private void SendApplyWork_Enter(NAddress nAddress)
        {
            int operation = 0;
            int fanMode = 0;
            int setTemp;
            double tempValue;

            NPacket pkt = null;
            NPacket turnOffPkt = null;

            CrpResult result = null;
            CrpResult turnOffResult = null;

            if (!_uiRadioUsed_Enter.Checked)
            {
                // Disable path: 0x40D5 with value 0 is sent alone, and a failed result shows a
                // message.
                turnOffPkt = NPacket.Create(nAddress, NPacketType.Command, NDataType.Enum, 0x40D5, 0);
                turnOffResult = ServiceManager.CommunicationService.NSend(turnOffPkt);
                if (turnOffResult.State != CrpState.Done)
                {
                    MessageBox.Show("Command Failed");
                }
            }
            else
            {
                //운전 모드
                switch (_uiOperationComboBox_Enter.SelectedIndex)
                {
                    case 0: //Auto
                        operation = 0;
                        break;
                    case 1: //Cool
                        operation = 1;
                        break;
                    case 2: //Dry
                        operation = 2;
                        break;
                    case 3: //Fan
                        operation = 3;
                        break;
                    case 4: //Heat
                        operation = 4;
                        break;
                    default:
                        break;
                }

                //풍량 설정
                switch (_uiFanSpeedComboBox_Enter.SelectedIndex)
                {
                    case 0: //Auto
                        fanMode = 0;
                        break;
                    case 1: //Low
                        fanMode = 0x100;
                        break;
                    case 2: //Mid
                        fanMode = 0x200;
                        break;
                    case 3: //High
                        fanMode = 0x300;
                        break;
                    case 4: //Turbo disable
                        fanMode = 0x400;
                        break;
                    default:
                        break;
                }

                //온도 설정
                tempValue = Convert.ToDouble(_uiTempTextBox_Enter.Text.ToString());

                //화씨
                if (!_isCelsius)
                {
                    tempValue = Metric.Convert(MeasureType.Fahrenheit, MeasureType.Celsius, tempValue);

                    setTemp = Convert.ToInt32(tempValue * 10) << 16;

                }
                //섭씨
                else
                {
                    setTemp = Convert.ToInt32(tempValue * 10) << 16;

                }

                // Packed as in SendApplyWork: Heat (4), Low (0x100) and 20 degrees (200 shifted by
                // 16, 0xC80000) give 0xC80104.
                int airConFunctionUsed = operation + fanMode + setTemp;

                //Make & Send Packet
                pkt = NPacket.Create(nAddress, NPacketType.Command, NDataType.Enum, 0x441B, airConFunctionUsed);
                // The 0x40D5 message with value 1 goes first in the packet, ahead of the 0x441B
                // value.
                pkt.MessageSetList.Insert(0, new NMessageSet(0x40D5, 1));

                result = ServiceManager.CommunicationService.NSend(pkt);

                if (result.State != CrpState.Done)
                {
                    // A failure shows a message and returns; the caller's loop continues with the
                    // next checked unit.
                    MessageBox.Show("Command Failed");
                    return;
                }
            }
        }

    }
}
