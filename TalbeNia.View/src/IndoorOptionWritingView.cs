/*
 * Lets the user type or load four groups of indoor-unit option codes and queue them as EEPROM
 * write tasks, either for the checked indoor units or, in direct mode, for one fixed address.
 * Initialize lists the known indoor units and keeps them in _foundIndoorUnits. It also subscribes
 * to device additions, entity updates and write feedback, which keep the list rows current, and
 * closing the form detaches those handlers. Each group is four masked boxes whose joined text must
 * pass CheckWriteCondition and the ValidateUserInput checks before SendWriteWork pushes one task
 * per valid group. Option files are XML whose Page0 to Page3 values fill the boxes once
 * CheckValueValid accepts them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Windows.Forms.Design;
using System.Xml.XPath;

using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using TalbeNia.Service;
using TalbeNia.Service.EEPROM;
using TalbeNia.View.Properties;
using System.Globalization;

using System.ComponentModel.Design.Serialization;

namespace TalbeNia.View
{
    public partial class IndoorOptionWritingView : Form
    {
        #region Member Variables

        /// <summary>
        /// Chooses the columns and visible groups: UserInfo.Sem adds the cycle column, and
        /// UserInfo.Engineer hides the cycle group.
        /// </summary>
        private UserInfo _userLevel;

        /// <summary>
        /// When true, writes go to one fixed address instead of the checked rows. It is read by
        /// Load, the Write button and CheckWriteCondition, so it must be set before the form is
        /// first shown for Load to disable the list.
        /// </summary>
        public bool IsDirectComm = false;

        public event EventHandler OptionCodeWriting;

        /// <summary>
        /// Write-only switch for the Write button; there is no getter, so the current state has to
        /// be read from _uiWriteButton.Enabled.
        /// </summary>
        public bool IsWritable
        {
            set
            {
                _uiWriteButton.Enabled = value;
            }
        }

        /// <summary>
        /// Indoor units seen by this form, keyed by Address.Key. The key check in
        /// DeviceUnitService_DeviceAdded keeps one entry per unit, and FormClosed uses the values
        /// to detach EntityUpdated.
        /// </summary>
        private Dictionary<int, DeviceUnit> _foundIndoorUnits = new Dictionary<int, DeviceUnit>();

        /// <summary>
        /// Decides whether DeviceUnitService_DeviceAdded adds a list row; when false, the unit is
        /// still tracked and subscribed.
        /// </summary>
        private bool _deviceUnitUpdateWhenAdd = true;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// The user level must be stored before Initialize runs, because Initialize reads it to
        /// choose the columns and to hide the cycle group.
        /// </summary>
        public IndoorOptionWritingView(UserInfo userLevel)
        {
           
            this._userLevel = userLevel;

            // The controls must exist before Initialize touches them, so InitializeComponent comes
            // first.
            InitializeComponent();
            this.Initialize();
        }

        private IndoorOptionWritingView()
        {
        }

        #endregion Constructors

        /// <summary>
        /// Clears the rows only and appends the columns. Each column's Name is the data entity ID
        /// whose TextValue UpdateListViewItem and DeviceEntityUpdated copy into that column, and
        /// the first, unnamed column holds the row text, which is the address.
        /// </summary>
        public void SetupIndoorListView()
        {
            _uiDeviceListView.Items.Clear();
            IndoorListViewCreateInsertColumnHeader("", LocalText.GetInstance().GetDomainText("Idiom_Address"), 80);
            // EEPROMWriteService_SystemFeedbackReceived finds this column by its Name and writes
            // feedback text into it.
            IndoorListViewCreateInsertColumnHeader("Message", "Message", 220);
            IndoorListViewCreateInsertColumnHeader("VAR_in_model_information", LocalText.GetInstance().GetDomainText("Idiom_Model"), 100);
            IndoorListViewCreateInsertColumnHeader("STR_ad_option_basic", LocalText.GetInstance().GetDomainText("Indoor_ProductOption"), 250);
            IndoorListViewCreateInsertColumnHeader("STR_ad_option_install", LocalText.GetInstance().GetDomainText("Indoor_InstallationOption"), 250);
            IndoorListViewCreateInsertColumnHeader("STR_ad_option_install_2", LocalText.GetInstance().GetDomainText("Indoor_InstallationOption") + "2", 250);
            // The cycle option column exists only for UserInfo.Sem, so rows for other user levels
            // have no cycle subitem.
            if(_userLevel == UserInfo.Sem)
            {
                IndoorListViewCreateInsertColumnHeader("STR_ad_option_cycle", LocalText.GetInstance().GetDomainText("Indoor_CycleOption"), 250);
            }
        }

        /// <summary>
        /// Shows an OK box with an exclamation icon; MessageBox.Show takes the contents before the
        /// title, so the arguments are swapped here.
        /// </summary>
        public void ShowWarningMessageBox(string title, string contents)
        {
            MessageBox.Show(contents, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Form modes understood by EnterState; only Initial is entered in this code.
        /// </summary>
        private enum State
        {
           
            Initial,
            FileOpened,
            OnProcessing
        };

        /// <summary>
        /// Initial and FileOpened set the same things. OnProcessing disables the whole form, which
        /// also blocks the Write button without changing its own Enabled flag.
        /// </summary>
        private void EnterState(State thisState)
        {
            switch (thisState)
            {
                case State.Initial:
                    _uiWriteButton.Enabled = true;
                    this.Enabled = true;
                    break;

                case State.FileOpened:
                    _uiWriteButton.Enabled = true;
                    this.Enabled = true;
                    break;

                case State.OnProcessing:
                    this.Enabled = false;
                    break;
            }
        }

        #region basic implementation

        /// <summary>
        /// Handlers are attached to the services here and detached on close. Indoor units already
        /// known are listed first, and later ones arrive through DeviceAdded.
        /// </summary>
        private void Initialize()
        {
            // Engineer users do not see the cycle group, and their list has no cycle column
            // either, because SetupIndoorListView adds that column only for Sem.
            if (_userLevel == UserInfo.Engineer)
            {

                _groupBox_CycleOption.Visible = false;
                _uiAdditionLabel.Visible = false;
            }

            EnterState(State.Initial);

            SetupIndoorListView();

            // Takes every unit of the indoor class, without the channel test that
            // DeviceUnitService_DeviceAdded applies to units that arrive later.
            var response = ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.Indoor);

            // Subscribed before any rows exist; the handler only touches rows whose Tag key
            // matches, so feedback for unlisted units has no effect.
            ServiceManager.EEPROMWriteService.SystemFeedbackReceived += EEPROMWriteService_SystemFeedbackReceived;

            foreach (DeviceUnit unit in response)
            {
                // Dictionary.Add throws on a repeated key, so this loop relies on the service
                // returning each unit once.
                _foundIndoorUnits.Add(unit.Address.Key, unit);
                // Each unit's entity changes reach its row through DeviceEntityUpdated until
                // FormClosed detaches the handler.
                unit.EntityUpdated += DeviceEntityUpdated;
                this.UpdateListViewItem(unit, "", 0);
            }

            // Subscribed after the initial listing, so later units go through the channel and
            // duplicate-key checks in the handler.
            ServiceManager.DeviceUnitService.DeviceAdded +=
                this.DeviceUnitService_DeviceAdded;

            this.Text = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_IndoorOptionWriter");

            _uiWriteButton.Text = LocalText.GetInstance().GetAppText("DlgIndoorOption_Writing");

            _checkBox_SelectAll.Text = LocalText.GetInstance().GetAppText("Idiom_SelectAll");
            groupBox3.Text = "[" + LocalText.GetInstance().GetAppText("DlgIndoorOption_OptionCode") + "]";
            _uiProductLabel.Text = LocalText.GetInstance().GetDomainText("Indoor_ProductOption");
            _uiInstallLabel.Text = LocalText.GetInstance().GetDomainText("Indoor_InstallationOption");
            _uiInstall2Label.Text = LocalText.GetInstance().GetDomainText("Indoor_InstallationOption") + "2";
            _uiAdditionLabel.Text = LocalText.GetInstance().GetDomainText("Indoor_CycleOption");
            _uiCloseButton.Text = LocalText.GetInstance().GetAppText("Idiom_Close");

            _uiOptionFileButton.Text = LocalText.GetInstance().GetAppText("DlgIndoorOption_OpenFile");

            // FormClosed does the cleanup of all three kinds of subscription, so the cleanup also
            // runs when the window is closed other than by the Close button.
            this.FormClosed += IndoorOptionWritingView_FormClosed;

            this.Icon = Resources.IndoorOptionIcon;

        }

        /// <summary>
        /// Finds the row by its displayed text rather than by Tag, so the address string is rebuilt
        /// the same way UpdateListViewItem builds the row text.
        /// </summary>
        private void DeviceEntityUpdated(object sender, DataEntityEventArgs e)
        {
            DeviceUnit device = sender as DeviceUnit;

            foreach (ListViewItem lvi in this._uiDeviceListView.Items)
            {
                
                string line = device.Address.ToString();
                // Takes two characters after the last dot and two after the first dot; for a
                // string such as "20.0A.1F" these are "1F" and "0A".
                string channel = line.Substring(line.LastIndexOf(".") + 1, 2);
                string address = line.Substring(line.IndexOf(".") + 1, 2);
                // Keeps the first three characters and writes both hex parts in decimal:
                // "20.0A.1F" becomes "20." + "10" + "." + "31", which is "20.10.31".
                line = line.Substring(0, 3) + ConvertToDecimal(address) + "." + ConvertToDecimal(channel);
                
                if (lvi.Text == line)
                {

                    foreach (ListViewItem.ListViewSubItem lvsi in lvi.SubItems)
                    {
                        // Subitem names are entity IDs taken from the column headers, so only the
                        // column created for this entity receives the new text.
                        if (lvsi.Name == e.DataEntity.ID)
                        {
                            lvsi.Text = e.DataEntity.TextValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the row whose Tag key equals the unit's address key, creating the row if it is
        /// absent. It then copies every entity value whose ID names a column.
        /// </summary>
        private void UpdateListViewItem(DeviceUnit device, string message, int progress)
        {
            ListViewItem item = null;

            foreach (ListViewItem lvi in this._uiDeviceListView.Items)
            {
                // Rows built by this method keep the unit's NAddress in Tag, and that is the key
                // compared here.
                if ((lvi.Tag as NAddress).Key == device.Address.Key)
                {
                    item = lvi;
                }
            }

            if (item == null)
            {
                item = new ListViewItem();

                string line = device.Address.ToString();
                string channel = line.Substring(line.LastIndexOf(".") + 1, 2);                
                string address = line.Substring(line.IndexOf(".") + 1, 2);

                // Uses the same decimal conversion as DeviceEntityUpdated, which can find this row
                // only if both produce identical text.
                line = line.Substring(0, 3) + ConvertToDecimal(address) + "." + ConvertToDecimal(channel);

                item.Text = line;
                // Tag keeps the raw address, which is used for matching here, for feedback, and as
                // the write target in _uiWriteButton_Click.
                item.Tag = device.Address;

                foreach (ColumnHeader ch in this._uiDeviceListView.Columns)
                {
                    // The first column has an empty Name and is shown through item.Text, so only
                    // named columns get a subitem, and the subitem order follows the column order.
                    if (ch.Name != "")
                    {
                        ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem();
                        lvsi.Name = ch.Name;
                        item.SubItems.Add(lvsi);
                    }
                }

                this._uiDeviceListView.Items.Add(item);
                
            }

            foreach (ListViewItem.ListViewSubItem lvsi in item.SubItems)
            {
                // Columns with no matching entity, such as Message, keep their current text.
                if(
                    device.DataEntities.ContainsKey(lvsi.Name)
                    )
                {
                    lvsi.Text = device.DataEntities[lvsi.Name].TextValue;
                }

            }
          
            this._uiDeviceListView.Refresh();
        }

        /// <summary>
        /// Reads the text as hex and writes it as at least two decimal digits: "0A" gives "10" and
        /// "FF" gives "255", because D2 pads but never cuts. int.Parse throws on text that is not
        /// hex.
        /// </summary>
        private string ConvertToDecimal(string addr)
        {
            return int.Parse(addr, System.Globalization.NumberStyles.HexNumber).ToString("D2");
        }

        /// <summary>
        /// Only indoor units on the channel of the currently selected control unit are tracked.
        /// Keys already known are ignored, so repeated add events do not create duplicate rows or
        /// handlers.
        /// </summary>
        private void DeviceUnitService_DeviceAdded(object sender,
                           DeviceAddedEventArgs e)
        {
            // A new unit is tracked only if it is indoor and on the same channel as the control
            // unit currently selected in ControlLayerService.
            if (e.Device.Address.Class == NAddress.AddressClass.Indoor &&
                e.Device.Address.Channel == ServiceManager.ControlLayerService.SelectedControlUnit.Address.Channel)
            {
               

                // Repeated add events for a known key are ignored, so a unit never gets a second
                // row or a second EntityUpdated handler.
                if (!this._foundIndoorUnits.ContainsKey(e.Device.Address.Key))
                {
                    this._foundIndoorUnits.Add(e.Device.Address.Key, e.Device);
                    e.Device.EntityUpdated += DeviceEntityUpdated;

                    if (_deviceUnitUpdateWhenAdd)
                    {
                        this.UpdateListViewItem(e.Device, "", 0);
                    }
                }
            }
        }

        private void EEPROMWriteService_SystemFeedbackReceived(object sender, SystemFeedbackArgs e)
        {

            // A null argument leaves every row untouched. Otherwise, the row whose Tag key equals
            // the target address gets the feedback text in its Message column.
            foreach (ListViewItem lvi in this._uiDeviceListView.Items)
            {
                if (e != null)
                {
                    if ((lvi.Tag as NAddress).Key == e.TargetAddress.Key)
                    {
                        // The indexer looks up the subitem by Name, which UpdateListViewItem
                        // copied from the column's Name.
                        lvi.SubItems["Message"].Text = e.SystemMessage;
                    }
                }
            }
        }

        /// <summary>
        /// This overload works from an address alone. A new row gets two blank subitems, and then
        /// positions 1 and 2 receive the message and the progress with a percent sign, so 40
        /// becomes "40%".
        /// </summary>
        private void UpdateListViewItem(NAddress address, string message, int progress)
        {
            ListViewItem item = null;

            foreach (ListViewItem lvi in this._uiDeviceListView.Items)
            {
                if ((lvi.Tag as NAddress).Key == address.Key)
                {
                    item = lvi;
                }
            }

            if (item == null)
            {
                item = new ListViewItem();
                item.Text = address.ToString();
                item.Tag = address;
                item.SubItems.AddRange(new string[] { "", "" });
                this._uiDeviceListView.Items.Add(item);
            }

            item.SubItems[1].Text = message;
            item.SubItems[2].Text = progress.ToString() + "%";

            this._uiDeviceListView.Refresh();
        }

        /// <summary>
        /// The protocol ID goes into Name, which later links subitems to entity IDs; the title is
        /// only the header text.
        /// </summary>
        private void IndoorListViewCreateInsertColumnHeader(string protocolID, string title, int width)
        {
            ColumnHeader item = new ColumnHeader();
            item.TextAlign = HorizontalAlignment.Center;
            item.Name = protocolID;
            item.Text = title;
            item.Width = width;

            this._uiDeviceListView.Columns.Add(item);
        }
        /// <summary>
        /// Returns true as soon as any row is checked; an empty list gives false.
        /// </summary>
        private bool HasSelectedIndoor()
        {
            bool selected = false;

            foreach (ListViewItem lvi in this._uiDeviceListView.Items)
            {
                if (lvi.Checked == true)
                {
                    selected = true;
                }
            }

            return selected;
        }

        /// <summary>
        /// Each of these four properties runs ValidateUserInput on one group of four boxes, passing
        /// the box with the fixed leading digit first.
        /// </summary>
        private bool IsValidCycleFormat
        {
            get
            {
                return ValidateUserInput(
                    _maskedTextBox_Cycle0,
                    _maskedTextBox_Cycle1,
                    _maskedTextBox_Cycle2,
                    _maskedTextBox_Cycle3);
            }
        }

        private bool IsValidProductFormat
        {
            get
            {
                return ValidateUserInput(
                    _maskedTextBox_Product0,
                    _maskedTextBox_Product1,
                    _maskedTextBox_Product2,
                    _maskedTextBox_Product3);
            }
        }

        private bool IsValidInstallFormat
        {
            get
            {
                return ValidateUserInput(
                    _maskedTextBox_Installation0,
                    _maskedTextBox_Installation1,
                    _maskedTextBox_Installation2,
                    _maskedTextBox_Installation3);
            }
        }

        private bool IsValidInstall2Format
        {
            get
            {
                return ValidateUserInput(
                    _maskedTextBox_Installation2_0,
                    _maskedTextBox_Installation2_1,
                    _maskedTextBox_Installation2_2,
                    _maskedTextBox_Installation2_3);
            }
        }

        /// <summary>
        /// The first box's mask starts with a fixed digit that is part of Text, so text of length
        /// one is that digit alone and counts as empty. For example, "1", "", "", "" counts as
        /// empty, while "1A" with nothing else does not, and such a group later fails validation.
        /// </summary>
        private bool IsEmptyUserInput(
            MaskedTextBox input1,
            MaskedTextBox input2,
            MaskedTextBox input3,
            MaskedTextBox input4)
        {

            string result = input1.Text;
            if(result.Length == 1)
            {
                result = "";
            }

            string total = result + input2.Text + input3.Text + input4.Text;

            if (total.Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A group passes only when all four boxes have every mask position filled and each text is
        /// five characters of 0-9 or A-F; the first box's fixed digit counts as one of its five.
        /// </summary>
        private bool ValidateUserInput(
            MaskedTextBox input1,
            MaskedTextBox input2,
            MaskedTextBox input3,
            MaskedTextBox input4)
        {
            bool isCheckHexa = false;

            if (CheckValidHexa(input1.Text) &&
                CheckValidHexa(input2.Text) &&
                CheckValidHexa(input3.Text) &&
                CheckValidHexa(input4.Text))
            {
                isCheckHexa = true;
            }


            if (input1.MaskCompleted == false ||
                input2.MaskCompleted == false ||
                input3.MaskCompleted == false ||
                input4.MaskCompleted == false ||
                isCheckHexa == false)
            {                
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Accepts only upper-case A-F; the masks' &gt; marker turns typed letters upper-case.
        /// </summary>
        private bool CheckValidHexa(string text)
        {
            // Empty text fails, and the length test below also rejects any text that is not
            // exactly five characters.
            if (text == string.Empty) return false;

            char[] characters = new char[5];
            StringBuilder sb = new StringBuilder(text, text.Length);

            if (text.Length != 5)
            {
                return false;
            }

            sb.CopyTo(0, characters, 0, 5);

            for (int i = 0; i < 5; i++)
            {
                if ((characters[i] < '0' || characters[i] > '9')
                    && (characters[i] < 'A' || characters[i] > 'F'))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Selects the first node at the given XPath. For each child named Page0 to Page3, it
        /// checks the value against the group's order digit and writes all but the value's first
        /// character into the box with that page number. A missing node leaves the boxes unchanged,
        /// and an invalid value throws while boxes already filled keep their new text.
        /// </summary>
        private void FillOptionFromXml(XPathNavigator navigator, string option, int order, MaskedTextBox[] textBoxes)
        {
            XPathNodeIterator nodeIt = navigator.Select(option);
            if (!nodeIt.MoveNext())
            {
                return;
            }

            XPathNavigator prodNavi = nodeIt.Current;
            string value, invalidReason;
            int valPage;
            foreach (XPathNavigator thisNavi in prodNavi.SelectChildren(XPathNodeType.Element))
            {
                switch (thisNavi.Name)
                {
                    case "Page0":
                    case "Page1":
                    case "Page2":
                    case "Page3":
                        // The page number is the digit after "Page", 0 to 3, and it indexes the
                        // four boxes.
                        valPage = Int32.Parse(thisNavi.Name.Replace("Page", ""));
                        if (!CheckValueValid(order, thisNavi, out invalidReason))
                        {
                            throw new Exception(invalidReason);
                        }
                        break;
                    default:
                        // Other element names skip the assignment below, so valPage is always set
                        // when it is used.
                        continue;
                }
                value = thisNavi.Value.Trim();
                // Drops the first of the six characters: Page0 "01ABCD" for order 1 gives "1ABCD",
                // which matches the mask whose fixed leading digit is 1, and Page1 "1ABCDE" gives
                // "ABCDE".
                textBoxes[valPage].Text = value.Substring(1);
            }
        }

        /// <summary>
        /// Accepts a value only when it parses as hexadecimal, is exactly six characters long, and
        /// starts with the prefix its page requires. Page0 needs "0" followed by the order digit,
        /// and Page1 to Page3 need their own page number.
        /// </summary>
        private static bool CheckValueValid(int order, XPathNavigator thisNavi, out string invalidReason)
        {
            string value = thisNavi.Value.Trim();

            try
            {
                // Any parse failure, including overflow for more than eight digits, is reported as
                // "not a number" before the length is checked.
                Int32.Parse(value, NumberStyles.AllowHexSpecifier);
            }
            catch
            {
                invalidReason = "indoor option data file error : value should be a number";
                return false;
            }
            if (value.Length != 6)
            {
                invalidReason = "indoor option data file error : value length is not 6";
                return (false);
            }
            string check;
            switch (thisNavi.Name.ToUpper())
            {
                case "PAGE0":
                    check = value.Substring(0, 2);
                    // With order 5 (InstallOption2), Page0 must begin with "05". The order values
                    // 1, 2, 3 and 5 match the fixed leading digits of the four groups' first
                    // masks.
                    if (check != "0" + order)
                    {
                        invalidReason = "indoor option data file error : value should start with 0" + order;
                        return false;
                    }
                    break;
                case "PAGE1":
                    check = value.Substring(0, 1);
                    if (check != "1")
                    {
                        invalidReason = "indoor option data file error : value should start with 1";
                        return false;
                    }
                    break;
                case "PAGE2":
                    check = value.Substring(0, 1);
                    if (check != "2")
                    {
                        invalidReason = "indoor option data file error : value should start with 2";
                        return false;
                    }
                    break;
                case "PAGE3":
                    check = value.Substring(0, 1);
                    if (check != "3")
                    {
                        invalidReason = "indoor option data file error : value should start with 3";
                        return false;
                    }
                    break;

            }

            invalidReason = "";
            return true;
        }
        #endregion basic implementation

        #region Event Handler

        /// <summary>
        /// Sets every row to the box's state. Each change goes through _uiIndoorListView_ItemCheck,
        /// which can still force a row to stay unchecked.
        /// </summary>
        private void _checkBox_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this._checkBox_SelectAll.Checked == true)
            {
                foreach (ListViewItem lvi in this._uiDeviceListView.Items)
                {
                    lvi.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem lvi in this._uiDeviceListView.Items)
                {
                    lvi.Checked = false;
                }
            }
        }

        private void _uiOptionFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Title = LocalText.GetInstance().GetDomainText("MSGSelectIndoorUnitFile");
            dialog.Filter = LocalText.GetInstance().GetDomainText("MSGEepromDataType");
            dialog.RestoreDirectory = true;

            // Cancelling the dialog leaves all boxes as they were.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                XPathDocument doc;
                // The reader is closed once the XPathDocument is built, so the file is not held
                // open while the boxes are filled.
                using (XmlReader reader = XmlReader.Create(dialog.FileName))
                {
                    doc = new XPathDocument(reader);
                }
                XPathNavigator navigator = doc.CreateNavigator();

                // Groups are filled in this order, with order digits 1, 2, 3 and 5; if a later
                // group throws, the earlier groups keep their new values.
                FillOptionFromXml(navigator, "/OptionCode/ModelInfo/BasicOption", 1, new MaskedTextBox[] { _maskedTextBox_Product0, _maskedTextBox_Product1, _maskedTextBox_Product2, _maskedTextBox_Product3 });
                FillOptionFromXml(navigator, "/OptionCode/ModelInfo/InstallOption", 2, new MaskedTextBox[] { _maskedTextBox_Installation0, _maskedTextBox_Installation1, _maskedTextBox_Installation2, _maskedTextBox_Installation3 });
                FillOptionFromXml(navigator, "/OptionCode/ModelInfo/CycleOption", 3, new MaskedTextBox[] { _maskedTextBox_Cycle0, _maskedTextBox_Cycle1, _maskedTextBox_Cycle2, _maskedTextBox_Cycle3 });
                FillOptionFromXml(navigator, "/OptionCode/ModelInfo/InstallOption2", 5, new MaskedTextBox[] { _maskedTextBox_Installation2_0, _maskedTextBox_Installation2_1, _maskedTextBox_Installation2_2, _maskedTextBox_Installation2_3 });
                
            }
            catch (Exception err)
            {
                // XML errors and CheckValueValid failures both end up here: the reason is logged
                // and the user sees a generic message.
                SystemLogger.WriteLine(err.Message, false);
                MessageBox.Show(LocalText.GetInstance().GetAppText("MSGOptionFileInvalid"));
            }
        }

        /// <summary>
        /// Lets a key through only if its code is a top-row digit (Keys.D0-D9, 48-57), a keypad
        /// digit (Keys.NumPad0-9, 96-105) or a letter A-F (65-70). Every other key press is
        /// suppressed, and the mask further limits what the allowed keys can enter.
        /// </summary>
        private void MaskedTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if ((47 < e.KeyValue && e.KeyValue < 58)
                || (95 < e.KeyValue && e.KeyValue < 106)
                || (64 < e.KeyValue && e.KeyValue < 71))
            {
                e.SuppressKeyPress = false;
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Cancels every resize and keeps the old width, so column widths stay as
        /// SetupIndoorListView set them.
        /// </summary>
        private void _uiIndoorListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
            e.NewWidth = this._uiDeviceListView.Columns[e.ColumnIndex].Width;
        }

        private void _uiIndoorListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A row whose Tag is the string "Uncheck" can never become checked; for rows tagged
            // with an NAddress the cast gives null, so they are unaffected.
            if (this._uiDeviceListView.Items[e.Index].Tag as string == "Uncheck")
            {
                e.NewValue = System.Windows.Forms.CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Once CheckWriteCondition passes, direct mode sends one set of tasks to a fixed address.
        /// Otherwise one set is sent for each checked row, addressed by the row's Tag.
        /// </summary>
        private void _uiWriteButton_Click(object sender, EventArgs e)
        {
            if (CheckWriteCondition() == false)
            {
                return;
            }

            if (IsDirectComm == true)
            {
                // Passes null because SendWriteWork replaces the address in direct mode.
                SendWriteWork(null, true);
            }
            else
            {
                foreach (ListViewItem lvi in this._uiDeviceListView.Items)
                {
                    if (lvi.Checked == true)
                    {
                        SendWriteWork((NAddress)lvi.Tag, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds and queues one EEPROMWriteTask per group that passes its format check, in the
        /// order cycle, product, installation, installation 2. Empty groups fail the check and are
        /// skipped, and CheckWriteCondition has already refused partly filled groups.
        /// </summary>
        private void SendWriteWork(NAddress address, bool isDirectComm)
        {

            if (isDirectComm == true)
            {
                // In direct mode, the address passed in is replaced by this fixed parsed address.
                address = NAddress.Parse("20.ff.ff");
            }

            EEPROMWriteTask task = null;
            // Records that a task in this call already carries IsFirstDirectRequest, so in direct
            // mode only the first queued task gets that flag.
            bool firstDirect = false;

            if (IsValidCycleFormat == true)
            {
                IndoorOptionCode code = new IndoorOptionCode(IndoorOptionType.CycleOption);
                // The four box texts joined make twenty characters, with the first box starting
                // with its fixed digit.
                code.SetSegmentArray(_maskedTextBox_Cycle0.Text + _maskedTextBox_Cycle1.Text + _maskedTextBox_Cycle2.Text + _maskedTextBox_Cycle3.Text);

                EEPROMWriteTask subTask = new EEPROMWriteTask(address, EepromContentType.CycleOption, code.Data);
                // Set on every task; each later group clears it on the previous task, so only the
                // last task queued keeps it.
                subTask.ShouldReset = true;

                if (isDirectComm == true)
                {
                    subTask.IsDirectComm = true;
                    subTask.IsFirstDirectRequest = true;
                    firstDirect = true;
                }
                
                

                ServiceManager.EEPROMWriteService.PushTask(subTask);

                task = subTask;
            }

            if (IsValidProductFormat == true)
            {
                IndoorOptionCode code = new IndoorOptionCode(IndoorOptionType.BasicOption);
                code.SetSegmentArray(
                    _maskedTextBox_Product0.Text +
                    _maskedTextBox_Product1.Text +
                    _maskedTextBox_Product2.Text +
                    _maskedTextBox_Product3.Text
                    );

                EEPROMWriteTask subTask = new EEPROMWriteTask(address, EepromContentType.ProductOption, code.Data);

                // Clears the reset flag on an object already passed to PushTask, so this matters
                // only if the service reads the flag when the task runs. For example, with cycle
                // and product valid, the cycle task ends without reset and the product task keeps
                // it.
                if (task != null)
                {
                    if(task.ShouldReset == true)
                    {
                        task.ShouldReset = false;
                    }
                }

                subTask.ShouldReset = true;
                if (isDirectComm == true)
                {
                    subTask.IsDirectComm = true;
                    if (firstDirect == false)
                    {
                        subTask.IsFirstDirectRequest = true;
                        firstDirect = true;
                    }
                }
                
                // Each task queued becomes `task`, so the next one clears its reset flag and only
                // the last task resets the unit.
                task = subTask;
                ServiceManager.EEPROMWriteService.PushTask(subTask);
            }

            if (IsValidInstallFormat == true)
            {
                IndoorOptionCode code = new IndoorOptionCode(IndoorOptionType.InstallationOption);
                code.SetSegmentArray(
                    _maskedTextBox_Installation0.Text +
                    _maskedTextBox_Installation1.Text +
                    _maskedTextBox_Installation2.Text +
                    _maskedTextBox_Installation3.Text
                    );

                EEPROMWriteTask subTask = new EEPROMWriteTask(address, EepromContentType.InstallationOption, code.Data);

                if (task != null)
                {
                    if (task.ShouldReset == true)
                    {
                        task.ShouldReset = false;
                    }
                }

                subTask.ShouldReset = true;
                if (isDirectComm == true)
                {
                    subTask.IsDirectComm = true;
                    if (firstDirect == false)
                    {
                        subTask.IsFirstDirectRequest = true;
                        firstDirect = true;
                    }
                }

                // If the installation 2 group is valid, the next block clears this task's reset
                // flag.
                task = subTask;
                ServiceManager.EEPROMWriteService.PushTask(subTask);
            }

            if (IsValidInstall2Format == true)
            {
                IndoorOptionCode code = new IndoorOptionCode(IndoorOptionType.InstallationOption2);
                code.SetSegmentArray(
                    _maskedTextBox_Installation2_0.Text +
                    _maskedTextBox_Installation2_1.Text +
                    _maskedTextBox_Installation2_2.Text +
                    _maskedTextBox_Installation2_3.Text
                    );

                EEPROMWriteTask subTask = new EEPROMWriteTask(address, EepromContentType.InstallationOption2, code.Data);

                if (task != null)
                {
                    if (task.ShouldReset == true)
                    {
                        task.ShouldReset = false;
                    }
                }

                subTask.ShouldReset = true;
                if (isDirectComm == true)
                {
                    subTask.IsDirectComm = true;
                    if (firstDirect == false)
                    {
                        subTask.IsFirstDirectRequest = true;
                        firstDirect = true;
                    }
                }

                // This is the last group: its reset flag is never cleared, and in direct mode it
                // is the first request only when no other group was valid.
                ServiceManager.EEPROMWriteService.PushTask(subTask);
            }
        }

        /// <summary>
        /// Refuses the write when all four groups are empty, or when any non-empty group fails its
        /// format check. The groups are checked in the order product, installation, cycle,
        /// installation 2, stopping at the first failure. Outside direct mode it also refuses when
        /// no row is checked. Each refusal shows one warning.
        /// </summary>
        private bool CheckWriteCondition()
        {
            if (IsEmptyUserInput(
                    _maskedTextBox_Cycle0,
                    _maskedTextBox_Cycle1,
                    _maskedTextBox_Cycle2,
                    _maskedTextBox_Cycle3) == true
                
                &&
                IsEmptyUserInput(
                    _maskedTextBox_Installation0,
                    _maskedTextBox_Installation1,
                    _maskedTextBox_Installation2,
                    _maskedTextBox_Installation3) == true
                &&
                IsEmptyUserInput(
                    _maskedTextBox_Product0,
                    _maskedTextBox_Product1,
                    _maskedTextBox_Product2,
                    _maskedTextBox_Product3) == true
                
                &&
                IsEmptyUserInput(
                    _maskedTextBox_Installation2_0,
                    _maskedTextBox_Installation2_1,
                    _maskedTextBox_Installation2_2,
                    _maskedTextBox_Installation2_3) == true

                
                )
            {
                ShowWarningMessageBox(
                    LocalText.GetInstance().GetAppText("IndoorOption_Writer"),
                    LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgCheckOptionCode"));

                return false;
            }
            else if(IsEmptyUserInput(
                    _maskedTextBox_Product0,
                    _maskedTextBox_Product1,
                    _maskedTextBox_Product2,
                    _maskedTextBox_Product3
                    ) == false
                && IsValidProductFormat == false)
            {
                ShowWarningMessageBox(LocalText.GetInstance().GetAppText("MenuAddOn_Tools_IndoorOptionWriter"),
                                        LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgCheckProductCode"));
                return false;
            }
            else if(IsEmptyUserInput(
                    _maskedTextBox_Installation0,
                    _maskedTextBox_Installation1,
                    _maskedTextBox_Installation2,
                    _maskedTextBox_Installation3
                    ) == false
                && IsValidInstallFormat == false)
            {
                ShowWarningMessageBox(LocalText.GetInstance().GetAppText("MenuAddOn_Tools_IndoorOptionWriter"),
                                            LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgCheckInstallCode"));

                return false;
            }
            else if (IsEmptyUserInput(
                  _maskedTextBox_Cycle0,
                  _maskedTextBox_Cycle1,
                  _maskedTextBox_Cycle2,
                  _maskedTextBox_Cycle3
                  ) == false
                && IsValidCycleFormat == false)
            {
                ShowWarningMessageBox(LocalText.GetInstance().GetAppText("MenuAddOn_Tools_IndoorOptionWriter"),
                                           LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgCheckAdditionalCode"));

                return false;
            }
            else if(
                IsEmptyUserInput(
                                _maskedTextBox_Installation2_0,
                                _maskedTextBox_Installation2_1,
                                _maskedTextBox_Installation2_2,
                                _maskedTextBox_Installation2_3
                                ) == false
                && IsValidInstall2Format == false
                )
            {
                ShowWarningMessageBox(
            LocalText.GetInstance().GetAppText("MenuAddOn_Tools_IndoorOptionWriter"),
            "Install2 Option is invalid");

                return false;
            }



            // Direct mode writes to a fixed address, so no row needs to be checked.
            if (HasSelectedIndoor() == false && IsDirectComm == false)
            {
                ShowWarningMessageBox(LocalText.GetInstance().GetAppText("IndoorOption_Writer"),
                                                  LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgSelectIndoorUnit"));

                return false;
            }
            return true;
        }


        #endregion Event Handler

        /// <summary>
        /// Detaches the service handlers before closing. FormClosed detaches them again along with
        /// the entity handlers, and removing a handler that is not attached does nothing.
        /// </summary>
        private void _uiCloseButton_Click(object sender, EventArgs e)
        {
            ServiceManager.DeviceUnitService.DeviceAdded -=
                this.DeviceUnitService_DeviceAdded;

            ServiceManager.EEPROMWriteService.SystemFeedbackReceived -= EEPROMWriteService_SystemFeedbackReceived;

            this.Close();
        }

        private void IndoorOptionWritingView_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServiceManager.DeviceUnitService.DeviceAdded -=
                this.DeviceUnitService_DeviceAdded;

            ServiceManager.EEPROMWriteService.SystemFeedbackReceived -= EEPROMWriteService_SystemFeedbackReceived;

            // Each tracked unit loses its EntityUpdated handler, so units that outlive the form no
            // longer call into it.
            foreach (DeviceUnit unit in _foundIndoorUnits.Values)
            {
                unit.EntityUpdated -= DeviceEntityUpdated;
            }

            this.Close();
        }

        /// <summary>
        /// Runs when the form is first shown, so IsDirectComm must already be set. In direct mode
        /// the list and the select-all box are disabled, because the target comes from a fixed
        /// address.
        /// </summary>
        private void IndoorOptionWritingView_Load(object sender, EventArgs e)
        {
            if (IsDirectComm == true)
            {
                _checkBox_SelectAll.Enabled = false;
                _uiDeviceListView.Enabled = false;
            }
        }

        private void _uiProductLabel_Click(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// The list is rebuilt from the tracked units, and new units are again added as they
        /// appear. IsDirectComm ends up as the checkbox state.
        /// </summary>
        private void _uiDirectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // IsDirectComm is cleared first and set from the checkbox at the end, so the rebuild
            // below happens in either state and the list is re-enabled even when direct mode is
            // switched on.
            IsDirectComm = false;
            this._checkBox_SelectAll.Enabled = true;
            this._uiDeviceListView.Enabled = true;
            // Rows are rebuilt from _foundIndoorUnits, which drops any checks and messages the old
            // rows held.
            this._uiDeviceListView.Items.Clear();

            foreach (var item in _foundIndoorUnits.Values)
            {
                this.UpdateListViewItem(item, "", 0);
            }

            this._deviceUnitUpdateWhenAdd = true;


            IsDirectComm = ((CheckBox)sender).Checked;
        }

        private void btn_OptionUI_Click(object sender, EventArgs e)
        {
            // The selector's fields are copied only on OK. The dialog is disposed afterwards,
            // because a form shown with ShowDialog is not disposed when it closes.
            InstallationCodeSelector optionForm = new InstallationCodeSelector();
            DialogResult dr = optionForm.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // Fills only the installation group; each value goes through its box's mask like
                // typed text.
                _maskedTextBox_Installation0.Text = optionForm.installCode0;
                _maskedTextBox_Installation1.Text = optionForm.installCode1;
                _maskedTextBox_Installation2.Text = optionForm.installCode2;
                _maskedTextBox_Installation3.Text = optionForm.installCode3;
            }

            optionForm.Dispose();
        }
    }
}
