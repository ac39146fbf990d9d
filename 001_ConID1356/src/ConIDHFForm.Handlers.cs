/*
 * Handles the form's UI events for a demo that talks to RFID reader modules through the shared act
 * device object. It probes a single connected reader for its address, logical address and address
 * mode, rebuilds the architecture tree from each reader's tag status, asks a tag for a random
 * number to mask a password, and hands the port to a bootloader dialog. Results show up as
 * coloured buttons and text boxes and as timestamped TreeNode entries enqueued on Messagequeue.
 * Architecture.RWM is the list of detected readers shared by these handlers. Many of the remaining
 * handlers only reset the minimum size of the main split container's first panel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using Fennobex.RFID;

namespace ConID1356
{
    /// <summary>
    /// Form used to configure all RFID component for the demo
    /// Allow an automatic deterction of the port used
    /// 
    /// Two main configuration mode:
    /// 1 : READER
    /// 2 : TAG
    /// </summary>
    public partial class ConIDHFForm : Form
    {
        /// <summary>
        /// Immutable pair of a display name and a port identifier, used as the item type of
        /// cbcomport; cbcomport_SelectedIndexChanged casts SelectedItem to it and reads LongName.
        /// </summary>
        public class ComPortDes
        {
            string myPortNb;
            string myLongName;

            public ComPortDes(string strLongName, string strPortNb)
            {
                myPortNb = strPortNb;
                myLongName = strLongName;

            }
          
            public string PortNb
            {
                get { return myPortNb; }
            }
            public string LongName
            {
                get { return myLongName; }
            }
        }
	
        #region RWM handlers

        /// <summary>
        /// If an RWM manager is detected the buttonOkAdm colour is set to green, 
        /// a groupbox is visible and the pciture associated to the RWM type is showed,
        ///  this will be system appear only after a click on the ok button.
        /// 
        /// In this box the logical address of the RWM and the mode for getting the bus address 
        /// 
        /// (All RWM except MLE m18 et m30 use the selector switch):
        /// 
        /// can be see :
        ///     Address from EEPROM
        ///     Address from POT (except MLE m18 et m30 who use the selector switch)
        ///     
        /// The mode for getting the bus address is REed/Writen in EEPROM, it has an immediate effect
        /// on the address from Potentiometer value can only be set for RWS with the potentiometer function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOkAdM_Click(object sender, EventArgs e)
        {
	    ConIDHF.OneData data;
            //reset color for Set button
            buttonSetAdress.BackColor = SystemColors.Window;
            
            // Each device call in this handler passes 255 as its first argument; every reply
            // carries an AckCode, and success is tested here as acknowledgment value zero.
            data = act.GetAddress(255);
            if (data.AckCode == (ConIDHF.Acknldg)0) {
                Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Address manager connected to a RWM", 0, 0));
                //RWMManager connected

                groupBoxADMact.Visible = true;
                buttonOkAdM.BackColor = Color.LightGreen;
                // The group box and the green colour are set before the later reads, so they stay
                // in place even if a following read fails and the button then turns red.
                labelActualValue.Text = "Actual address value : " + data.Data.ToString();

                // The logical address is shown only when its read succeeds.
                data = act.GetLogicalAddress(255);
                if (data.AckCode == (ConIDHF.Acknldg)0) {
                    // Only the low byte of Data is shown and loaded into the spinner, e.g. Data
                    // 0x0105 gives 5. Because of the mask the value is always 0–255, and the
                    // NumericUpDown range must include it or setting Value throws
                    // ArgumentOutOfRangeException.
                    labelValueEEPROMADD.Text = "Actual logical address : " + ((data.Data & 0xFF)).ToString();
                    numericUpDownAdd.Value = (data.Data & 0xFF);
                }

                data = act.GetAddressMode(255);
                // This entry is enqueued before AckCode is checked, so it is logged even when the
                // read failed; "X02" prints at least two uppercase hex digits.
                Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Actual address of the RWM connected " + data.Data.ToString("X02"), 0, 0));
                //Display the communication buton only if a RWM is connected
                if (data.AckCode == (ConIDHF.Acknldg)0) {
                    //display the related address mode
                    if (data.Data == 0) {
                        // Mode 0 selects the potentiometer option and any other value selects
                        // EEPROM.
                        radioButtonAdresseFromPOT.Checked = true;
                    }
                    else {
                        radioButtonAdresseFromEEPROM.Checked = true;
                    }
                    // The potentiometer option is enabled first and then disabled again only for
                    // the types listed below whose case clears it. Types that no case matches keep
                    // it enabled, and the picture keeps whatever image it already had, because the
                    // switch has no default.
                    radioButtonAdresseFromPOT.Enabled = true;

                    //Display the size of the connected RWM
                    switch (act.RWMInfo(255).Type) {
                        case (byte)RWM.Type.RWM_1010:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM10x10; ;
                            break;
                        case (byte)RWM.Type.RWM_2020:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM20x20; ;
                            break;
                        case (byte)RWM.Type.RWM_4040:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM40x40; ;
                            break;
                        case (byte)RWM.Type.RWM_M18:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM18; ;
                            break;
                        case (byte)RWM.Type.RWM_M30:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM30; ;
                            break;
                        case (byte)RWM.Type.RWM_USB_M18_35:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM_USB_M18x35; ;
                            break;
                        case (byte)RWM.Type.RWM_USB_M18_50:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM_USB_M18x50; ;
                            break;
                        case (byte)RWM.Type.RWM_USB_M30_35:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM_USB_M30x35; ;
                            break;
                        case (byte)RWM.Type.RWM_USB_M30_50:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM_USB_M30x50; ;
                            break;
                        case (byte)RWM.Type.RWM_M18_BF_CR:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM18_BF_CR; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                        case (byte)RWM.Type.RWM_M30_BF_CR:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM30_BF_CR; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                        case (byte)RWM.Type.RWM_M18_BF_INOX:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM18_BF_INOX; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                        case (byte)RWM.Type.RWM_M30_BF_INOX:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM30_BF_INOX; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                        case (byte)RWM.Type.RWM_USB_M18_BF_CR:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM_USB_M18x50_BF; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                        case (byte)RWM.Type.RWM_USB_M30_BF_CR:
                            pictureBoxADDMLE.Image = Properties.Resources.RWM_USB_M30x50_BF; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                        case (byte)RWM.Type.RWM_M18_BF_INOX_JALNONIX:
                            pictureBoxADDMLE.Image = Properties.Resources.RWMM18_BF_INOX_JALNONIX; ;
                            radioButtonAdresseFromPOT.Enabled = false;
                            break;
                    }
                }
                else {
                    // Reached when the address and logical address were read but the address-mode
                    // read failed; the group box stays visible with the values already filled in.
                    Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : No RWM or more than one RWM on the bus", 1, 1));
                    buttonOkAdM.BackColor = Color.Red;
                }
            }
            else {
                // Reached when the first address read fails; nothing else in the group box is
                // touched.
                Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : No RWM or more than one RWM on the bus", 1, 1));
                buttonOkAdM.BackColor = Color.Red;
            }
        }

        #endregion

        #region Reader Configuration Panel

        /// <summary>
        /// The groupbox with the dynamic configuration for the RWM and the ARM is placed
        /// at the center of the panel. This next function handle the movement of the groupbox
        /// 
        /// This panel is used to configure RWM and TAG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigPanel_VisibleChanged(object sender, EventArgs e)
        {
        }
        private void ConfigPanel_SizeChanged(object sender, EventArgs e)
        {
            // Centres groupBoxInit with integer division, e.g. panel 800×600 and box 300×200 gives
            // (250, 200). The offsets go negative when the box is larger than the panel.
            groupBoxInit.Location = new Point(ConfigPanel.Size.Width / 2 - groupBoxInit.Width / 2, ConfigPanel.Size.Height / 2 - groupBoxInit.Height / 2);
        }

        #endregion

        #region Status Handler

        /// <summary>
        /// Refresh the treeview for RWM and TAG connected to the computer.
        /// No logg for this function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonStatusRefresh_Click(object sender, EventArgs e)
        {
            int i, tagidx;
            for (i = 0; i < Architecture.RWM.Count; i++)
            {
                // Each reader is asked for its tags by address. Its tag list is cleared whether or
                // not the reply is null, so a null reply leaves that reader with no tags.
                TAG[] toimport = act.Status(Architecture.RWM[i].Address);
                Architecture.RWM[i].TAG.Clear();
                if (toimport != null)
                {
                    for (tagidx = 0; tagidx < toimport.Length; tagidx++)
                    {
                        Architecture.RWM[i].TAG.Add(toimport[tagidx]);
                    }
                }
            }
            treeViewArchitectur.SuspendLayout();
            // The second loop pairs Architecture.RWM entries with the children of tree node 0 by
            // position, so those children must exist in the same order and number as the readers.
            int tn1Idx = 0;
            foreach (RWM tn1 in Architecture.RWM)
            {
                // tagidx counts only non-null tags, so it stays equal to the index of the node
                // just added under this reader.
                tagidx =0;
                treeViewArchitectur.Nodes[0].Nodes[tn1Idx].Nodes.Clear();
                foreach (TAG tn2 in tn1.TAG)
                {
                    if (null != tn2)
                    {
                        // RSSI holds two 3-bit readings, bits 0–2 and bits 3–5, and the larger one
                        // is used. For example RSSI 0x1A (011 010) gives lrssi 2, hrssi 3, so
                        // strssi is 3.
                        int lrssi = (tn2.RSSI & 0x7);
                        int hrssi = (tn2.RSSI >> 3) & 0x7;
                        int strssi = 0;
                        if (hrssi > lrssi)
                        {
                            strssi = hrssi;
                        }
                        else
                        {
                            strssi = lrssi;
                        }
                        // Each tag node carries its own RWM copy with the reader's address, type
                        // and firmware and only this one tag. This matches how
                        // buttonTAGGetRN_Click reads comboBoxTagCommand.Tag, where TAG[0] is the
                        // addressed tag.
                        RWM rwm = new RWM(tn1.Address, tn1.MLEtype, tn1.FirmWare);
                        rwm.addTag(tn2);
                        // The image index is the tag type plus a strength of 0–7, so the image
                        // list must hold a run of strength images starting at each TAGtype value.
                        // UID is shown as at least eight hex digits.
                        treeViewArchitectur.Nodes[0].Nodes[tn1Idx].Nodes.Add("", tn2.UID.ToString("X08"), (int)tn2.TAGtype + strssi, (int)tn2.TAGtype + strssi );
                        treeViewArchitectur.Nodes[0].Nodes[tn1Idx].Nodes[tagidx].Tag = rwm;
                        tagidx++;
                    }
                }
                tn1Idx++;
            }
            treeViewArchitectur.ResumeLayout();
            treeViewArchitectur.PerformLayout();
        }
        #endregion

        private void checkBoxMemo_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void numericUpDownScanStop_ValueChanged(object sender, EventArgs e)
        {
        }

        private void buttonBootloadStart_Click(object sender, EventArgs e)
        {
            /* 
               The reset command should be used only if a RWM have been selected in the show node dropdown list. 
               If multi device the reset is impossible (no node address known) because the code allow the selection of a three item at random.
            */
            if (null != Architecture)
            {
                // The reset before bootloading is sent only when exactly one reader is known and
                // its type is one of those listed; with several readers no reset is sent.
                if (1 == Architecture.RWM.Count)
                {
                    if ((RWM.Type.RWM_M18_BF_CR == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_M18_BF_INOX == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_M30_BF_CR == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_M30_BF_INOX == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_M18_BF_INOX_JALNONIX == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_USB_M18_35 == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_USB_M18_50 == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_USB_M30_35 == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_USB_M30_50 == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_USB_M30_BF_CR == Architecture.RWM[0].MLEtype) ||
                        (RWM.Type.RWM_USB_M18_BF_CR == Architecture.RWM[0].MLEtype)
                        )
                    {
                        //The M18 flat needs a small reset before the bootloader to be detected
                        act.Reset(255);
                    }
                }
            }
            
            //Releases the resource associated to the active MLE.
            act.Dispose();

            // The dialog gets the port from cbcomport.SelectedValue, so act must already be
            // disposed at this point. ShowDialog blocks until the bootloader form closes.
            FormBootloader formBootloader = new FormBootloader(cbcomport.SelectedValue.ToString(), BtfileName);

            formBootloader.ShowDialog();

            //Default behaviour of this program is the status form
            ConfigPanel.Visible = true;
            // After bootloading the form goes back to the configuration panel with an empty
            // progress bar, the same state buttonRWMReconfiguration_Click sets.
            progressBar.Value = progressBar.Minimum;
            BusPanel.Visible = false;

        }
        
	private void treeViewPacket_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void buttonTAGGetRN_Click(object sender, EventArgs e)
        {
            ConIDHF.TwoData data;
            if (radioButtonTagAdressed.Checked)
            {
                 // In addressed mode the request names the UID of the single tag held by the RWM
                 // stored in comboBoxTagCommand.Tag; otherwise the UID argument is left out.
                 data = act.GetRandomNumber(((RWM)comboBoxTagCommand.Tag).Address,
                    testflag(radioButtonTagAdressed.Checked, radioButtonTagSelected.Checked, checkBoxTagOtionFlag.Checked),
                    (byte)4,
		    ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
            }
            else
            {
                 data = act.GetRandomNumber(((RWM)comboBoxTagCommand.Tag).Address,
                     testflag(radioButtonTagAdressed.Checked, radioButtonTagSelected.Checked, checkBoxTagOtionFlag.Checked),
                     (byte)4);
            }
            if (ConIDHF.Acknldg.OperationSuccessful == data.AckCode)
            {
                textBoxTagErrorCode.BackColor = Color.LightGreen;
                textBoxTagErrorCode.Text = ((int)data.AckCode).ToString() + " : " + data.AckCode.ToString();
                textBoxTAGRN.Text = data.Data.ToString("X04");
                // The random number fills both 16-bit halves of a 32-bit mask, e.g. 0x1234 becomes
                // 0x12341234. XOR with the password 0xFFFFFFFF then shows EDCBEDCB.
                uint pw = data.Data;
                uint lpw = (uint)data.Data << 16;
                pw += lpw;
                // The decimal-to-uint cast throws OverflowException if numericUpDownPW is outside
                // 0–4294967295.
                textBoxTagPWXOR.Text = ((uint)numericUpDownPW.Value ^ pw).ToString("X08");
                // Execute is enabled only after a successful reply, so it always follows a random
                // number that was read.
                buttonTagExecute.Enabled = true;
            }
            else
            {
                textBoxTagErrorCode.BackColor = Color.LightSalmon;
                textBoxTagErrorCode.Text = ((int)data.AckCode).ToString() + " : " + data.AckCode.ToString();
                // A failed reply disables Execute and leaves the previous random number and XOR
                // text unchanged.
                buttonTagExecute.Enabled = false;
            }
        }

        private void HelptoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process lProc = new Process();
            // With EnableRaisingEvents false no Exited event is raised, and the handler returns
            // right after Start without tracking the launched process.
            lProc.EnableRaisingEvents = false;
            lProc.StartInfo.FileName = "http://www.sensor-maker.example/products_finder_rfid.asp?langage=1&position=1&idSite=89&navigateur=&folderName=rfid&productCategory=RFID";
            lProc.Start();
        }

        private void contextMenuStripMemory_Opening(object sender, CancelEventArgs e)
        {
        }

        private void splitContainerMain_Panel2_Enter(object sender, EventArgs e)
        {
            // Entering the second panel lowers the first panel's minimum to 200; entering or
            // clicking any of the other areas below restores 480.
            splitContainerMain.Panel1MinSize = 200;
        }

        private void splitContainerMain_Panel1_Enter(object sender, EventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void splitContainerWorkingZone_Enter(object sender, EventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void splitContainerWorkingZone_Panel2_Enter(object sender, EventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void splitContainerWorkingZone_MouseDown(object sender, MouseEventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void ConfigPanel_Click(object sender, EventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void BusPanel_Click(object sender, EventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void BusPanel_MouseDown(object sender, MouseEventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void splitContainerWorkingZone_Panel2_MouseEnter(object sender, EventArgs e)
        {
            splitContainerMain.Panel1MinSize = 480;
        }

        private void buttonRWMReconfiguration_Click(object sender, EventArgs e)
        {
            //Default behaviour of this program is the status form
            ConfigPanel.Visible = true;
            // Returns the UI to the configuration panel without touching act or Architecture.
            progressBar.Value = progressBar.Minimum;
            BusPanel.Visible = false;
        }

        private void groupBoxADMact_Enter(object sender, EventArgs e)
        {
        }

        private void numericUpDownAdd_ValueChanged(object sender, EventArgs e)
        {
            // Changing the address clears the Set button highlight, as buttonOkAdM_Click also
            // does, so a colour left from an earlier set isn't taken as applying to the new value.
            buttonSetAdress.BackColor = SystemColors.Window;
        }

        private void pictureBoxTagMLE_Click(object sender, EventArgs e)
        {
            // Every reader whose address matches the one on comboBoxTagCommand.Tag is activated,
            // so duplicate addresses cause several calls to ActivateMLEView.
            for (int i = 0; i < Architecture.RWM.Count; i++)
            {
                if (Architecture.RWM[i].Address == ((RWM)comboBoxTagCommand.Tag).Address)
                {
                    ActivateMLEView(Architecture.RWM[i]);
                }
            }
        }

        private void ConfigPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void ConIDHFForm_Load(object sender, EventArgs e)
        {
        }

        private void btCancelConfig_Click(object sender, EventArgs e)
        {
	    // CancelAsync only requests cancellation: the worker stops only when its own code checks
	    // CancellationPending, and the call throws InvalidOperationException if
	    // WorkerSupportsCancellation is false.
	    ReadArchitecture.CancelAsync();
        }

        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
        }

        private void ComPort_ValueChanged(object sender, EventArgs e)
        {
        }

        private void cbcomport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A port whose display name contains "COM" gets a scan range of 0–9; any other port is
            // scanned at the single address 254. Start is set before Stop, and each value must fit
            // its spinner's range or the setter throws.
            if (((ComPortDes)cbcomport.SelectedItem).LongName.Contains("COM"))
            {
                numericUpDownScanStart.Value = 0;
                numericUpDownScanStop.Value = 9;
            }
            else
            {
                numericUpDownScanStart.Value = 254;
                numericUpDownScanStop.Value = 254;
            }
        }

        private void numericUpDownPW_ValueChanged(object sender, EventArgs e)
        {    }
    }
}
