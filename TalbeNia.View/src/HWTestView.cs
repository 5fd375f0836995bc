/*
 * A hardware test form. Each Apply button turns a combo-box choice or a typed number into one
 * write packet, broadcast to indoor or outdoor units. The packet goes through the single
 * HWTestService made in the constructor, and the result shows in the _response label. Combo
 * choices are matched by their displayed text, so every item loaded from the resources must equal
 * one case label. Otherwise sendPacket keeps its initial new NPacket() value, and that is what
 * gets sent. All closing goes through the cancel handler: FormClosing blocks any other close and
 * queues that handler, which resets the two outdoor message numbers, closes the service and then
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using TalbeNia.Communicator.NASA;
using TalbeNia.Service;
using TalbeNia.Service.EEPROM;

namespace TalbeNia.View
{
    public partial class HWTestView : Form
    {
        /// <summary>
        /// Shared by every handler; it is created once in the constructor and is only closed in
        /// _uiButtonCancel_Click, just before the form closes.
        /// </summary>
        private HWTestService _service;

        public HWTestView()
        {
            // Must run first: it creates the controls that the lines below relabel and preselect.
            InitializeComponent();
            
            // 텍스트 지역화 처리
            groupBox1.Text = LocalText.GetInstance().GetDomainText("HWTestViewSwing");
            groupBox2.Text = LocalText.GetInstance().GetDomainText("HWTestViewFanTest");
            groupBox3.Text = LocalText.GetInstance().GetDomainText("HWTestViewDrainPump");
            groupBox4.Text = LocalText.GetInstance().GetDomainText("HWTestViewVentilation");
            groupBox5.Text = LocalText.GetInstance().GetDomainText("HWTestViewSPITest");
            groupBox6.Text = LocalText.GetInstance().GetDomainText("HWTestViewEEVTest");
            groupBox7.Text = LocalText.GetInstance().GetDomainText("HWTestViewEEVTest");

            // Index 0 selects the first resource item in each list, so SelectedItem is not null
            // when an Apply handler calls ToString on it.
            _uiFanCombo.SelectedIndex = 0;
            _uiDrainCombo.SelectedIndex = 0;
            _uiFanCombo.SelectedIndex = 0;
            _uiLouverCombo.SelectedIndex = 0;
            _uiSPICombo.SelectedIndex = 0;
            _uiVentCombo.SelectedIndex = 0;
            
            _uiApplyOutdoorEEV.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");
            _uiApplyLouver.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");
            _uiApplyFan.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");
            _uiApplyEEV.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");

            _uiApplyDrain.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");
            _uiApplyVent.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");
            _uiApplySPI.Text = LocalText.GetInstance().GetDomainText("HWTestViewApply");

            // The service is built last, after the controls are set up; no handler can run before
            // the constructor returns.
            _service = new HWTestService();
        }

        private readonly Dictionary<int, SelectedIndoor> _foundIndoorUnits = new Dictionary<int, SelectedIndoor>();

        private void AddListViewItem(DeviceUnit device)
        {
        }	

        /// <summary>
        /// Yes maps to Retry and any other dialog result maps to Cancel; the choice goes back to
        /// the sender through e.UserChoice.
        /// </summary>
        private void task_NotifyMessageSending(object sender, NotifyMessageEventArgs e)
        {
            DialogResult result = MessageBox.Show(e.UserMessage, LocalText.GetInstance().GetAppText("Idiom_Information"), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                e.UserChoice = UserChoiceInException.Retry;
            }
            else
            {
                e.UserChoice = UserChoiceInException.Cancel;
            }
        }

        /// <summary>
        /// Runs both for the cancel button and, through FormClosing, for every other close request.
        /// </summary>
        private void _uiButtonCancel_Click(object sender, EventArgs e)
        {
            // This exact string is the marker that HWTestView_FormClosing compares against. If one
            // is changed without the other, the Close() below is cancelled and requeued every
            // time.
            _response.Text = "Resetting and Closing......";

            NPacket sendPacket = new NPacket();
            List<NMessageSet> messageSets = new List<NMessageSet>();
            // The value 32767 is written to both outdoor valve message numbers on close. It lies
            // outside the 0–3000 range the Apply handlers accept for these same numbers.
            NMessageSet messageSet = new NMessageSet(0x8229, 32767); //CtrlEEV2
            messageSets.Add(messageSet);
            messageSet = new NMessageSet(0x822A, 32767); //GlbPersentEev1
            messageSets.Add(messageSet);
            // The Create overload without a message number is followed by MessageSetList, so both
            // writes go in one broadcast packet; the NPacket built on the first line is replaced.
            sendPacket = NPacket.Create(NAddress.SetBoradCastOutdoor, NPacketType.Nonsense, NDataType.Write);
            sendPacket.MessageSetList = messageSets;

            // The send result is not checked here; the service is closed and the form closes
            // whether or not the reset packet went out.
            _service.NSend(sendPacket);

            _service.closeService();
            Close();
        }

        /// <summary>
        /// Trace: the user clicks the close box while the label reads "Success". The text differs
        /// from the marker, so the close is cancelled and the cancel handler is queued. That
        /// handler sets the marker and calls Close(), and on this second pass the text matches, so
        /// the form closes.
        /// </summary>
        private void HWTestView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box and Alt+F4 close the way the cancel button does, so the valves are
            // reset and the service is closed on every close path.
            if (_response.Text != "Resetting and Closing......")
            {
                e.Cancel = true;
                // BeginInvoke queues the handler to run after this event returns, so its Close()
                // call is not made from inside the FormClosing that is being cancelled.
                BeginInvoke(new EventHandler(_uiButtonCancel_Click), this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Extract ControlLevel value from the input value
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>

        private int ExtractControlLevel(int data)
        {
            // Keeps the low byte; for example, 0x0BB80203 gives 0x03.
            return data & 0x000000FF;
        }
        /// <summary>
        /// Extract SettingLevel value from the input value
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int ExtractSettingLevel(int data)
        {
            // Keeps the second byte and shifts it down; for example, 0x0BB80203 masks to 0x0200
            // and shifts to 0x02.
            return (data & 0x0000FF00) >> 8;
        }

        /// <summary>
        /// Extract the value from the input value
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int ExtractValue(int data)
        {
            // The uint mask makes the expression long arithmetic, so the result is always in
            // 0–65535. For example, 0x0BB80203 gives 0x0BB8 (3000), and -1 gives 65535, not -1.
            return (int)((data & 0xFFFF0000) >> 16);
        }
        private void HWTestView_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The single-axis choices write one message number with the short Create overload. The two
        /// "All Direction" choices put 0x4011 and 0x407E into one packet, so both axes change with
        /// a single send.
        /// </summary>
        private void _uiApplyLouver_Click(object sender, EventArgs e)
        {
            NPacket sendPacket = new NPacket();
            List<NMessageSet> messageSets;
            NMessageSet messageSet;

            _response.Text = "";
            string Select = _uiLouverCombo.SelectedItem.ToString();
            switch (Select)
            {
                case "Up & Down Swing Off":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4011, 0);
                    break;

                case "Up & Down Swing On":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4011, 1);
                    break;

                case "Left & Right Swing Off":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x407E, 0);
                    break;

                case "Left & Right Swing On":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x407E, 1);
                    break;

                case "All Direction Off":
                    messageSets = new List<NMessageSet>();
                    messageSet = new NMessageSet(0x4011, 0);
                    messageSets.Add(messageSet);
                    messageSet = new NMessageSet(0x407E, 0);
                    messageSets.Add(messageSet);
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write);
                    sendPacket.MessageSetList = messageSets;
                    break;

                case "All Direction On":
                    messageSets = new List<NMessageSet>();
                    messageSet = new NMessageSet(0x4011, 1);
                    messageSets.Add(messageSet);
                    messageSet = new NMessageSet(0x407E, 1);
                    messageSets.Add(messageSet);
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write);
                    sendPacket.MessageSetList = messageSets;
                    break;
            }

            // Only CrpState.Fail counts as a failure; any other state shows "Success".
            CrpResult crpResult = _service.NSend(sendPacket);
            if (crpResult.State == CrpState.Fail)
            {
                _response.Text = "Fail To Write. Please verify Connection !!";
            }
            else
            {
                _response.Text = "Success";
            }
        }

        private void _uiApplyFan_Click(object sender, EventArgs e)
        {
            // The six resource items are matched against the case labels by exact, case-sensitive
            // text; note that "auto" is lower case.
            string Select = _uiFanCombo.SelectedItem.ToString();
            _response.Text = "";
            NPacket sendPacket = new NPacket();

            switch (Select)
            {
                case "auto":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4006, 0);
                    break;

                case "Low":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4006, 1);
                    break;

                case "Mid":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4006, 2);
                    break;

                case "High":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4006, 3);
                    break;

                case "Turbo":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4006, 4);
                    break;

                case "Off":
                    // Off uses 0xFE rather than the next number after 4; auto is 0.
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4006, 0xFE);
                    break;
            }

            CrpResult crpResult = _service.NSend(sendPacket);
            if (crpResult.State == CrpState.Fail)
            {
                _response.Text = "Fail To Write. Please verify Connection !!";
            }
            else
            {
                _response.Text = "Success";
            }
        }

        private void _uiApplyDrain_Click(object sender, EventArgs e)
        {
            // Two-state control: message 0x4053 gets 0 for Off and 1 for On, sent to every indoor
            // unit.
            string Select = _uiDrainCombo.SelectedItem.ToString();
            _response.Text = "";
            NPacket sendPacket = new NPacket();

            switch (Select)
            {
                case "Off":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4053, 0);
                    break;

                case "On":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4053, 1);
                    break;
            }

            CrpResult crpResult = _service.NSend(sendPacket);
            if (crpResult.State == CrpState.Fail)
            {
                _response.Text = "Fail To Write. Please verify Connection !!";
            }
            else
            {
                _response.Text = "Success";
            }
        }

        private void _uiApplyVent_Click(object sender, EventArgs e)
        {
            // Same pattern as the drain handler, using message 0x4054.
            string Select = _uiVentCombo.SelectedItem.ToString();
            _response.Text = "";
            NPacket sendPacket = new NPacket();

            switch (Select)
            {
                case "Off":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4054, 0);
                    break;
                case "On":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4054, 1);
                    break;
            }

            CrpResult crpResult = _service.NSend(sendPacket);
            if (crpResult.State == CrpState.Fail)
            {
                _response.Text = "Fail To Write. Please verify Connection !!";
            }
            else
            {
                _response.Text = "Success";
            }
        }

        private void _uiApplySPI_Click(object sender, EventArgs e)
        {
            // Disable writes 0 and Enable writes 1 to message 0x4023.
            string Select = _uiSPICombo.SelectedItem.ToString();
            _response.Text = "";
            NPacket sendPacket = new NPacket();

            switch (Select)
            {
                case "Disable":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4023, 0);
                    break;

                case "Enable":
                    sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4023, 1);
                    break;
            }

            CrpResult crpResult = _service.NSend(sendPacket);
            if (crpResult.State == CrpState.Fail)
            {
                _response.Text = "Fail To Write. Please verify Connection !!";
            }
            else
            {
                _response.Text = "Success";
            }
        }

        private void _uiApplyEEV_Click(object sender, EventArgs e)
        {
            _response.Text = "";
            NPacket sendPacket = new NPacket();
            int data;
            // int.TryParse with default styles accepts a leading sign and surrounding spaces. For
            // example, " 3000" sends 3000, while "3001", "-5", "abc" or an empty box fail the
            // range check.
            bool isNumber = int.TryParse(_uiEEVText.Text.ToString(), out data);

            // The range 0–3000 is inclusive at both ends.
            if(isNumber && data >= 0 && data <= 3000)
            {
                sendPacket = NPacket.Create(NAddress.SetBoradCastIndoor, NPacketType.Nonsense, NDataType.Write, 0x4217, data);
                CrpResult crpResult = _service.NSend(sendPacket);
                if (crpResult.State == CrpState.Fail)
                {
                    _response.Text = "Fail To Write. Please verify Connection !!";
                }
                else
                {
                    _response.Text = "Success";
                }
            }
            else
            {
                _response.Text = "Set EEV value 0-3000";
                // The rejected entry is cleared so the next Apply starts from an empty box;
                // nothing is sent in this branch.
                _uiEEVText.Clear();
            }
        }

        private void _uiApplyOutdoorEEV_Click(object sender, EventArgs e)
        {
            _response.Text = "";
            NPacket sendPacket = new NPacket();
            int data;
            bool isNumber = int.TryParse(_uiOutdoorEEVText.Text.ToString(), out data);

            if(isNumber && data >= 0 && data <= 3000)
            {
                // This is the same message number that the cancel handler writes 32767 to on
                // close. It is broadcast to outdoor units, not indoor ones.
                sendPacket = NPacket.Create(NAddress.SetBoradCastOutdoor, NPacketType.Nonsense, NDataType.Write, 0x8229, data); //CtrlEEV2
                CrpResult crpResult = _service.NSend(sendPacket);
                if (crpResult.State == CrpState.Fail)
                {
                    _response.Text = "Fail To Write. Please verify Connection !!";
                }
                else
                {
                    _response.Text = "Success";
                }
            }
            else
            {
                _response.Text = "Set EEV value 0-3000";
                _uiOutdoorEEVText.Clear();
            }
        }

        private void _uiApplyOutdoorEEV2_Click(object sender, EventArgs e)
        {
            _response.Text = "";
            NPacket sendPacket = new NPacket();
            int data;
            bool isNumber = int.TryParse(_uiOutdoorEEV2Text.Text.ToString(), out data);

            if (isNumber && data >= 0 && data <= 3000)
            {
                // Same parse and range rule as the handler above, but aimed at 0x822A, the second
                // number reset on close.
                sendPacket = NPacket.Create(NAddress.SetBoradCastOutdoor, NPacketType.Nonsense, NDataType.Write, 0x822A, data); //GlbPersentEev1
                CrpResult crpResult = _service.NSend(sendPacket);
                if (crpResult.State == CrpState.Fail)
                {
                    _response.Text = "Fail To Write. Please verify Connection !!";
                }
                else
                {
                    _response.Text = "Success";
                }
            }
            else
            {
                _response.Text = "Set EEV value 0-3000";
                _uiOutdoorEEV2Text.Clear();
            }
        }
    }
}
