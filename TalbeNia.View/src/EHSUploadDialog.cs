/*
 * Lets the user pick EHS indoor units of the selected control unit and write values from a
 * spreadsheet to them. The typed constructor filters the control unit's devices by class and model
 * number for the install type and fills the combo box, with an all-units entry first; browsing
 * sets the file and enables Upload. Upload rebuilds the device list by matching display addresses,
 * reads one column of the first sheet, and walks the entities of the frame chosen by the install
 * type, sending values in packets of at most ten message sets. IsSuccess turns true only when an
 * upload finishes with no failed send.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using System.IO;
using C1.C1Excel;
using TalbeNia.Shared;
using TalbeNia.Service;
using TalbeNia.Shared.NASA;
using TalbeNia.Shared.Gadget;
using TalbeNia.Communicator.NASA;

namespace TalbeNia.View
{
    public partial class EHSUploadDialog : Form
    {
        /// <summary>
        /// Set only by the browse dialog; Upload stays disabled until then, so btn_Upload_Click
        /// always has a path to open.
        /// </summary>
        string FileName = string.Empty;
        /// <summary>
        /// Set only by the typed constructor; it picks both the model filter and the display frame
        /// used on upload.
        /// </summary>
        private EHSEvents EHSType;
        /// <summary>
        /// Read by the caller after the dialog closes.
        /// </summary>
        public bool IsSuccess = false;

        /// <summary>
        /// Builds the layout only: no localized text, no install type and an empty device list.
        /// </summary>
        public EHSUploadDialog()
        {
            InitializeComponent();            
        }

        public EHSUploadDialog(EHSEvents type)
        {
            InitializeComponent();
            languageResource();
            EHSType = type;
            List<DeviceUnit> EHSUnits = new List<DeviceUnit>();
            // Each branch keeps only X20 extended indoor units that report
            // VAR_in_model_information, then tests the model number: Mono 115 to 116, TDM Plus
            // exactly 117, low temperature 110 to 119, high temperature 120 to 129. The ranges
            // overlap, so a model 115 unit is listed for both Mono and low temperature.
            if (type == EHSEvents.EHSMonoInstall)
            {
                foreach (KeyValuePair<int, DeviceUnit> keyPair in ServiceManager.ControlLayerService.SelectedControlUnit.DeviceUnits)
                {
                    if (keyPair.Value.Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20 &&
                        keyPair.Value.DataEntities.ContainsKey("VAR_in_model_information"))
                    {
                        double model = keyPair.Value.DataEntities["VAR_in_model_information"].NumericValue;
                        if ((model >= 115 && model <= 116))
                        {
                            EHSUnits.Add(keyPair.Value);
                        }
                    }
                }
            }
            else if (type == EHSEvents.EHSTDMPlusInstall)
            {
                foreach (KeyValuePair<int, DeviceUnit> keyPair in ServiceManager.ControlLayerService.SelectedControlUnit.DeviceUnits)
                {
                    if (keyPair.Value.Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20 &&
                        keyPair.Value.DataEntities.ContainsKey("VAR_in_model_information"))
                    {
                        double model = keyPair.Value.DataEntities["VAR_in_model_information"].NumericValue;
                        if ((model == 117))
                        {
                            EHSUnits.Add(keyPair.Value);
                        }
                    }
                }
            }
            else if (type == EHSEvents.EHSLowTempInstall)
            {
                foreach (KeyValuePair<int, DeviceUnit> keyPair in ServiceManager.ControlLayerService.SelectedControlUnit.DeviceUnits)
                {
                    if (keyPair.Value.Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20 &&
                        keyPair.Value.DataEntities.ContainsKey("VAR_in_model_information"))
                    {
                        double model = keyPair.Value.DataEntities["VAR_in_model_information"].NumericValue;
                        if ((model >= 110 && model <= 119))
                        {
                            EHSUnits.Add(keyPair.Value);
                        }
                    }
                }
            }
            else if (type == EHSEvents.EHSHighTempInstall)
            {
                foreach (KeyValuePair<int, DeviceUnit> keyPair in ServiceManager.ControlLayerService.SelectedControlUnit.DeviceUnits)
                {
                    if (keyPair.Value.Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20 &&
                        keyPair.Value.DataEntities.ContainsKey("VAR_in_model_information"))
                    {
                        double model = keyPair.Value.DataEntities["VAR_in_model_information"].NumericValue;
                        if ((model >= 120 && model <= 129))
                        {
                            EHSUnits.Add(keyPair.Value);
                        }
                    }
                }
            }
            // The all-units entry has no device and sits at index 0 only when some unit matched;
            // getListofDevices reads index 0 as all units.
            if (EHSUnits.Count > 0)
            {
                ComboboxItem item = new ComboboxItem();
                item.Text = "ALL EHS Device";
                item.Value = null;
                cmbbx_EHSDeviceUnits.Items.Add(item);
            }
            foreach (DeviceUnit unit in EHSUnits)
            {
                ComboboxItem unitItem = new ComboboxItem();
                string strAddr = unit.Address.ToString();
                // Two characters after the last dot become the area and two after the first dot
                // the unit, each turned from hex to two decimal digits behind the first three
                // characters. For a string such as 20.0A.1F this gives unit 10 and area 31, shown
                // as 20.10.31. A part shorter than two characters makes Substring throw.
                string areaStr = strAddr.Substring(strAddr.LastIndexOf(".") + 1, 2);
                string unitStr = strAddr.Substring(strAddr.IndexOf(".") + 1, 2);
                strAddr = strAddr.Substring(0, 3) + ConvertToDecimal(unitStr) + "." + ConvertToDecimal(areaStr);
                unitItem.Text = strAddr;
                unitItem.Value = unit;
                cmbbx_EHSDeviceUnits.Items.Add(unitItem);
            }
            // With no matching unit the list is empty, and nothing is selected.
            cmbbx_EHSDeviceUnits.SelectedIndex = cmbbx_EHSDeviceUnits.Items.Count > 0 ? 0 : -1;
        }

        private string ConvertToDecimal(string addr)
        {
            // Parses a hex pair and pads to two digits: 1F gives 31, 0A gives 10, 05 stays 05;
            // text that is not hex throws FormatException.
            return int.Parse(addr, System.Globalization.NumberStyles.HexNumber).ToString("D2");
        }

        private void languageResource()
        {
            this.lbl_EHSExportDialogEHSDeviceUnits.Text = LocalText.GetInstance().GetDomainText("EHSExportDialogEHSDeviceUnits");
            this.lbl_EHSImportDialogSelectEHSFile.Text = LocalText.GetInstance().GetDomainText("EHSImportDialogSelectEHSFile");
            this.Text = LocalText.GetInstance().GetDomainText("EHSImportDialogText");
            this.btn_Upload.Text = LocalText.GetInstance().GetDomainText("EHSImportDialogUpload");
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            // Opens in a backup subfolder of the user's Personal folder; cancelling leaves
            // FileName, the path box and the Upload button unchanged.
            OpenFileDialog ShowFileDialog = new OpenFileDialog();
            ShowFileDialog.Filter = "All Files (*.*)|*.*";
            ShowFileDialog.Multiselect = false;
            ShowFileDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\S-NET pro2\EHSBackUp";
            DialogResult dr = ShowFileDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                FileName = ShowFileDialog.FileName;
                txt_EHSFilePath.Text = FileName;
                this.btn_Upload.Enabled = true;
            }
        }

        /// <summary>
        /// On an empty device list the dialog closes with IsSuccess left false. An upload, done or
        /// not, closes it with OK.
        /// </summary>
        private void btn_Upload_Click(object sender, EventArgs e)
        {
            // Any failed send sets this, but sending goes on for the remaining packets and
            // devices.
            bool IsFail = false;
            List<DeviceUnit> devices = getListofDevices();
            if (devices.Count == 0)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The install type picks the display frame whose gadget entities give the order in
                // which cell values are sent.
                string switchFrame = string.Empty;
                if (EHSType == EHSEvents.EHSHighTempInstall)
                {
                    switchFrame = "ID_HYDRO_HT_FSV";
                }
                else if (EHSType == EHSEvents.EHSLowTempInstall)
                {
                    switchFrame = "ID_HYDRO_LT_FSV";
                }
                else if (EHSType == EHSEvents.EHSMonoInstall)
                {
                    switchFrame = "ID_EHS_Mono_Split_FSV";
                }
                else if (EHSType == EHSEvents.EHSTDMPlusInstall)
                {
                    switchFrame = "ID_EHS_TDM_PLUS_FSV";
                }
                C1.C1Excel.C1XLBook xlBook = new C1XLBook();
                using FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                xlBook.Load(FileName, FileFormat.OpenXml);
                List<object> lstCellValues = new List<object>();
                int j = 0;
                // Only the first sheet is read; row 0 is skipped and each later row gives its cell
                // at column index 5. Null cells are kept, so list positions stay aligned with
                // rows.
                for (int i = 1; i < xlBook.Sheets[0].Rows.Count; i++)
                {
                    C1.C1Excel.XLCell cell = xlBook.Sheets[0].GetCell(i, 5);
                    lstCellValues.Add(cell.Value);
                }
                // The same cell list is replayed for every device: j restarts at 0, so each device
                // gets the same values in the same order.
                foreach (DeviceUnit deviceUnit in devices)
                {
                    j = 0;
                    // One packet per device, reused and cleared after each send.
                    NPacket npacket = NPacket.Create(deviceUnit.Address, NPacketType.NormalReadWriteRequest, NDataType.Data);
                    // Values map to entities by position: the j-th cell goes to the j-th entity
                    // met while walking the frame's gadgets and their entities in order, so the
                    // file's rows must follow that order.
                    foreach (GadgetFrame gadgetFrame in ServiceManager.DisplayService.Frames)
                    {
                        if (gadgetFrame.ID == switchFrame)
                        {
                            foreach (GadgetBase gadget in gadgetFrame.ChildGadgets)
                            {
                                foreach (GadgetEntity gadgetEntity in gadget.GadgetEntities)
                                {
                                    // An empty or missing cell skips its entity and sends nothing
                                    // for it.
                                    if (j >= lstCellValues.Count || lstCellValues[j] == null)
                                    {
                                        j++;
                                        continue;
                                    }
                                    XPathNavigator msgInfo = ServiceManager.CommunicationService.GetMsgInfo(Convert.ToUInt16(gadgetEntity.UserCommandInfo.TargetID));
                                    double value = Convert.ToDouble(lstCellValues[j++]);
                                    double convertedValue = value * NPacketParser.GetScale(msgInfo);
                                    // Convert.ToInt32 rounds to the nearest integer, with halves
                                    // going to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
                                    NMessageSet nmset = new NMessageSet(Convert.ToUInt16(gadgetEntity.UserCommandInfo.TargetID), Convert.ToInt32(convertedValue));
                                    npacket.MessageSetList.Add(nmset);
                                    // A packet goes out as soon as it holds ten message sets; a
                                    // gadget with 23 filled entities sends 10 and 10 here and the
                                    // last 3 after the loop.
                                    if (npacket.MessageSetList.Count == 10)
                                    {
                                        CrpResult cr = ServiceManager.CommunicationService.NSend(npacket);
                                        if (cr.State != CrpState.Success)
                                        {
                                            IsFail = true;
                                        }
                                        npacket.MessageSetList.Clear();
                                    }
                                }
                                // This sends whatever remains after each gadget and then clears
                                // the packet. An empty packet is not sent.
                                if (npacket.MessageSetList.Count == 0)
                                {
                                    continue;
                                }
                                CrpResult crps = ServiceManager.CommunicationService.NSend(npacket);
                                if (crps.State != CrpState.Success)
                                {
                                    IsFail = true;
                                }
                                npacket.MessageSetList.Clear();
                            }

                        }
                    }
                }
                fs.Close();
                fs.Dispose();
                if (!IsFail)
                {
                    IsSuccess = true;
                }
                DialogResult = DialogResult.OK;
            }
        }

        private List<DeviceUnit> getListofDevices()
        {
            List<DeviceUnit> returnDevices = new List<DeviceUnit>();
            // Index 0 is the all-units entry when the list is not empty, so each later item's text
            // is compared with every device's display address; otherwise the combo box text is
            // compared. The display string is rebuilt exactly as in the constructor, for every
            // device of the control unit, not only EHS units. Devices sharing a display text are
            // all returned.
            if (cmbbx_EHSDeviceUnits.SelectedIndex == 0)
            {
                for (int i = 1; i < cmbbx_EHSDeviceUnits.Items.Count; i++)
                {
                    foreach (KeyValuePair<int, DeviceUnit> keyPair in ServiceManager.ControlLayerService.SelectedControlUnit.DeviceUnits)
                    {
                        string strAddr = keyPair.Value.Address.ToString();
                        string areaStr = strAddr.Substring(strAddr.LastIndexOf(".") + 1, 2);
                        string unitStr = strAddr.Substring(strAddr.IndexOf(".") + 1, 2);
                        strAddr = strAddr.Substring(0, 3) + ConvertToDecimal(unitStr) + "." + ConvertToDecimal(areaStr);
                        if ((cmbbx_EHSDeviceUnits.Items[i] as ComboboxItem).Text == strAddr)
                        {
                            returnDevices.Add(keyPair.Value);
                        }
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<int, DeviceUnit> keyPair in ServiceManager.ControlLayerService.SelectedControlUnit.DeviceUnits)
                {
                    string strAddr = keyPair.Value.Address.ToString();
                    string areaStr = strAddr.Substring(strAddr.LastIndexOf(".") + 1, 2);
                    string unitStr = strAddr.Substring(strAddr.IndexOf(".") + 1, 2);
                    strAddr = strAddr.Substring(0, 3) + ConvertToDecimal(unitStr) + "." + ConvertToDecimal(areaStr);
                    // Text is compared rather than the selected item, so text typed into the
                    // editable combo box also matches; with an empty list the text is empty and no
                    // device is returned.
                    if (cmbbx_EHSDeviceUnits.Text == strAddr)
                    {
                        returnDevices.Add(keyPair.Value);
                    }
                }
            }
            return returnDevices;
        }
    }
}
