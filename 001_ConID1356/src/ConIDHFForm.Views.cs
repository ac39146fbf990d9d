/*
 * Switches the form between its tag, bus and module (MLE) panels and fills each one's controls.
 * ActivateTagView builds the memory grid and the command list from the first tag an RWM holds.
 * ActivateBUSView and ActivateMLEView are reached from bus button clicks and from architecture
 * tree selections. A timer tick moves packets from the shared ConIDHF.SendReceiveQueue and nodes
 * from Messagequeue into two log trees, newest first. Configure_Click disposes any previous
 * ConIDHF in act, creates and initialises a new one for the chosen bus or serial port, and starts
 * the ReadArchitecture background worker; closing the form disposes act again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Fennobex.RFID;

namespace ConID1356
{
    /// <summary>
    /// Class permettant l'affichage graphique des codes
    /// </summary>
    public partial class ConIDHFForm : System.Windows.Forms.Form
    {
        #region TagView

        /// <summary>
        /// Active l'affichage des infos du Tag se trouvant à l'adresse de la rwm choisit
        /// </summary>
        /// <param name="mle">RWM avec laquelle on souahite communiquer</param>
        private void ActivateTagView(RWM mle)
        {
            // Only one of the three views is shown at a time, and the address manager and bootload
            // panels are hidden as well.
            TagView.Visible = true;
            MLEView.Visible = false;
            BusView.Visible = false;
            panelAdressManager.Visible = false;
            panelBootload.Visible = false;
            panelBootload.Visible = false;

            pictureBoxTagWave.Image = global::ConID1356.Properties.Resources.Transmission;
            // Only the first entry of mle.TAG is displayed. When the module holds no tag, the else
            // branch shows a different picture and clears the three labels instead of building a
            // grid.
            if (mle.TAG.Count != 0)
            {
                // X08 gives upper-case hex with at least eight digits; a longer UID keeps all of
                // its digits.
                labelTagUID.Text = "UID : " + mle.TAG[0].UID.ToString("X08");
                labelTAGNbBloc.Text = "Number of blocks : " + mle.TAG[0].NbBlock.ToString();
                labelTagNbBit.Text = "Number of bits per block : " + mle.TAG[0].NbBit.ToString();
                // A tag type without a case here leaves whatever picture was shown before.
                switch (mle.TAG[0].TAGtype)
                {
                    case TAG.Type.FRAM:
                        pictureBoxTagTAG.Image = global::ConID1356.Properties.Resources.TAGFRAM;
                        break;
                    case TAG.Type.RAM:
                        pictureBoxTagTAG.Image = global::ConID1356.Properties.Resources.TAG;
                        break;
                    case TAG.Type.LF:
                        pictureBoxTagTAG.Image = global::ConID1356.Properties.Resources.TAG_BF;
                        break;
                }

                // The grid is cleared and rebuilt on every call, so its columns and rows always
                // match the tag now displayed.
                dataGridViewMEMORY.AllowUserToAddRows = false;
                dataGridViewMEMORY.AllowUserToDeleteRows = false;
                dataGridViewMEMORY.AllowUserToOrderColumns = false;
                dataGridViewMEMORY.AllowUserToResizeColumns = false;
                dataGridViewMEMORY.AllowUserToResizeRows = false;
                dataGridViewMEMORY.Columns.Clear();
                dataGridViewMEMORY.Rows.Clear();
                dataGridViewMEMORY.Columns.Add("Block", "Block");
                // D02 pads integer cell values to two digits, so block 5 shows as 05.
                dataGridViewMEMORY.Columns[0].DefaultCellStyle.Format = "D02";
                dataGridViewMEMORY.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewMEMORY.Columns[0].Width = 45;
                dataGridViewMEMORY.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataGridViewMEMORY.Columns[0].ReadOnly = true;
                dataGridViewMEMORY.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Adds one column per byte of a block, NbBit / 8 in all. Column names count up
                // while headers count down: with 32 bits per block, columns O0 to O3 are headed 3,
                // 2, 1, 0. Grid index is i + 1 because column 0 is Block.
                for (int i = 0; i < (int)mle.TAG[0].NbBit / 8; i++)
                {
                    dataGridViewMEMORY.Columns.Add("O" + i.ToString(), ((int)mle.TAG[0].NbBit / 8 - 1 - i).ToString());
                    dataGridViewMEMORY.Columns[i + 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dataGridViewMEMORY.Columns[i + 1].DefaultCellStyle.Format = "D02";
                    dataGridViewMEMORY.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewMEMORY.Columns[i + 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    // Byte columns alternate between two system colours, even indexes on the first
                    // and odd on the second.
                    if (i % 2 == 0)
                    {
                        dataGridViewMEMORY.Columns[i + 1].DefaultCellStyle.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    else
                    {
                        dataGridViewMEMORY.Columns[i + 1].DefaultCellStyle.BackColor = SystemColors.InactiveCaption;
                    }
                }
                // The check box column lands at index NbBit / 8 + 1, just after the Block column
                // and the byte columns; with 32 bits per block that is index 5.
                dataGridViewMEMORY.Columns.Add(new DataGridViewCheckBoxColumn());
                dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].HeaderText = "Prot";
                dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].Width = 45;
                dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].DefaultCellStyle.Format = "D02";
                dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].DefaultCellStyle.BackColor = Color.PaleTurquoise;
                dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                // For LF tags the check column just added is relabelled R, and a second check
                // column W is appended at NbBit / 8 + 2, so LF grids have two flag columns.
                if (mle.TAG[0].TAGtype == TAG.Type.LF)
                {
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 1].HeaderText = "R";
                    dataGridViewMEMORY.Columns.Add(new DataGridViewCheckBoxColumn());
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 2].HeaderText = "W";
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 2].Width = 45;
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 2].DefaultCellStyle.Format = "D02";
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 2].DefaultCellStyle.BackColor = Color.PaleTurquoise;
                    dataGridViewMEMORY.Columns[(int)mle.TAG[0].NbBit / 8 + 2].SortMode = DataGridViewColumnSortMode.NotSortable;

                }
                // Adds NbBlock empty rows in one call, then writes each row's index into the Block
                // column starting from 0.
                dataGridViewMEMORY.Rows.Add((int)mle.TAG[0].NbBlock);
                for (int i = 0; i < (int)mle.TAG[0].NbBlock; i++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[0].Value = i;
                }
            }
            else
            {
                pictureBoxTagTAG.Image = global::ConID1356.Properties.Resources.TAGmultiples;
                labelTagUID.Text = "";
                labelTAGNbBloc.Text = "";
                labelTagNbBit.Text = "";
            }
            labelTagRWMNB.Text = "Address: " + mle.Address.ToString();
            // The module picture comes from its type; a type with no case keeps the previous
            // image.
            switch (mle.MLEtype)
            {
                case RWM.Type.RWM_1010:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM10x10;
                    break;
                case RWM.Type.RWM_2020:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM20x20;
                    break;
                case RWM.Type.RWM_4040:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM40x40;
                    break;
                case RWM.Type.RWM_M18:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM18;
                    break;
                case RWM.Type.RWM_M30:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM30;
                    break;
                case RWM.Type.RWM_USB_M18_35:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M18x35;
                    break;
                case RWM.Type.RWM_USB_M18_50:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M18x50;
                    break;
                case RWM.Type.RWM_USB_M30_35:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M30x35;
                    break;
                case RWM.Type.RWM_USB_M30_50:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M30x50;
                    break;
                case RWM.Type.RWM_M18_BF_CR:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM18_BF_CR;
                    break;
                case RWM.Type.RWM_M30_BF_CR:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM30_BF_CR;
                    break;
                case RWM.Type.RWM_M18_BF_INOX:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM18_BF_INOX;
                    break;
                case RWM.Type.RWM_M30_BF_INOX:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM30_BF_INOX;
                    break;
                case RWM.Type.RWM_M18_BF_INOX_JALNONIX:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWMM18_BF_INOX_JALNONIX;
                    break;
                case RWM.Type.RWM_USB_M18_BF_CR:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M18x50_BF;
                    break;
                case RWM.Type.RWM_USB_M30_BF_CR:
                    pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M30x50_BF;
                    break;

            }
            // A module with no tag in its field shows only itself; the commands below need a tag.
            if (mle.TAG.Count == 0)
            {
                return;
            }
            // FRAM and RAM tags share one command list and can be addressed from block 0.
            if (mle.TAG[0].TAGtype == TAG.Type.FRAM || mle.TAG[0].TAGtype == TAG.Type.RAM)
            {
                comboBoxTagCommand.Items.Clear();
                comboBoxTagCommand.Items.Add("Read");
                comboBoxTagCommand.Items.Add("Write");
                comboBoxTagCommand.Items.Add("Lock");
                comboBoxTagCommand.Items.Add("Stay quiet");
                comboBoxTagCommand.Items.Add("Select");
                comboBoxTagCommand.Items.Add("Reset to ready");
                comboBoxTagCommand.Items.Add("Write AFI");
                comboBoxTagCommand.Items.Add("Lock AFI");
                comboBoxTagCommand.Items.Add("Write DSFID");
                comboBoxTagCommand.Items.Add("Lock DSFID");
                comboBoxTagCommand.Items.Add("Get Info");
                // The extra commands are added only when the UID passes one of two mask tests. In
                // the first, all bits of the mask must be set. In the second, the bits under the
                // mask must equal a value that has one of those mask bits cleared, so that bit
                // must be zero. Any other UID gets only the eleven common commands.
                if ((mle.TAG[0].UID & 0xE004020000000000) == 0xE004020000000000 || (mle.TAG[0].UID & 0xE004011800000000) == 0xE004010800000000)
                {
                    comboBoxTagCommand.Items.Add("Get Random Number");
                    comboBoxTagCommand.Items.Add("Set Password");
                    comboBoxTagCommand.Items.Add("Login");
                    comboBoxTagCommand.Items.Add("Write Password");
                    comboBoxTagCommand.Items.Add("Lock Password");
                    comboBoxTagCommand.Items.Add("64 bits protection");
                    comboBoxTagCommand.Items.Add("Protect Page");
                    comboBoxTagCommand.Items.Add("Lock Page Protection");
                    comboBoxTagCommand.Items.Add("Get Protection Status");
                    comboBoxTagCommand.Items.Add("Destroy Tag");
                }
                // The module is stored on the combo box itself; the UID text below is read back
                // from this reference.
                comboBoxTagCommand.Tag = mle;
                comboBoxTagCommand.SelectedItem = comboBoxTagCommand.Items[0];
                groupBoxMode.Visible = true;
                checkBoxTagOtionFlag.Visible = true;
                labelOptionFlag.Visible = true;
                // Minimum is lowered before Value is set to 0. After an LF tag has raised the
                // minimum to 6, setting 0 first would be out of range for the NumericUpDown.
                numericUpDownTagAdd.Minimum = 0;
                numericUpDownTagAdd.Value = 0;
            }
            // LF tags get their own command list and hide the mode group and option flag used by
            // FRAM and RAM.
            if (mle.TAG[0].TAGtype == TAG.Type.LF)
            {
                comboBoxTagCommand.Items.Clear();
                comboBoxTagCommand.Items.Add("Read");
                comboBoxTagCommand.Items.Add("Write");
                comboBoxTagCommand.Items.Add("Add");
                comboBoxTagCommand.Items.Add("Compare");
                comboBoxTagCommand.Items.Add("Select");
                comboBoxTagCommand.Items.Add("Unselect");
                comboBoxTagCommand.Items.Add("Login");
                comboBoxTagCommand.Items.Add("Lock");
                comboBoxTagCommand.Items.Add("Write Password LF");
                comboBoxTagCommand.Items.Add("Write Configuration LF");
                comboBoxTagCommand.Tag = mle;
                comboBoxTagCommand.SelectedItem = comboBoxTagCommand.Items[0];
                groupBoxMode.Visible = false;
                checkBoxTagOtionFlag.Visible = false;
                labelOptionFlag.Visible = false;
                // Blocks 0 to 5 are not offered for LF tags: the address spinner starts at 6 and
                // grid rows 0 to 5 are hidden. Indexing those rows requires the grid to have at
                // least six rows, that is NbBlock of at least 6.
                numericUpDownTagAdd.Value = 6;
                numericUpDownTagAdd.Minimum = 6;
                dataGridViewMEMORY.Rows[0].Visible = false;
                dataGridViewMEMORY.Rows[1].Visible = false;
                dataGridViewMEMORY.Rows[2].Visible = false;
                dataGridViewMEMORY.Rows[3].Visible = false;
                dataGridViewMEMORY.Rows[4].Visible = false;
                dataGridViewMEMORY.Rows[5].Visible = false;

            }
            // Any non-LF tag hides the last column, its single Prot check column; LF tags keep
            // both R and W visible.
            if (mle.TAG[0].TAGtype != TAG.Type.LF)
            {
                dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
            }
            textBoxTagUID.Text = ((RWM)comboBoxTagCommand.Tag).TAG[0].UID.ToString("X08");
            // Calls the handler of whichever display-mode radio button is checked, passing null
            // for sender and arguments. If none of the three is checked, none is called.
            if (radioButtonAscii.Checked)
            {
                radioButtonAscii_CheckedChanged(null, null);
            }
            else if (radioButtonTagDec.Checked)
            {
                radioButtonTagDec_CheckedChanged(null, null);
            }
            else if (radioButtonTAGHex.Checked)
            {
                radioButtonTAGHex_CheckedChanged(null, null);
            }
        }
        #endregion


        #region BusView

        /// <summary>
        /// Shows only the bus panel and hides the module view, tag view and the two side panels.
        /// </summary>
        private void ActivateBUSView()
        {
            MLEView.Visible = false;
            BusView.Visible = true;
            TagView.Visible = false;
            panelAdressManager.Visible = false;
            panelBootload.Visible = false;
        }



        /// <summary>
        /// Active RWMView lorsque l'on clic sur la mle souhaité 
        /// </summary>
        /// <param name="sender"> RWM envoyant l'evenement</param>
        /// <param name="e">information sur l'evenement</param>
        private void TAGClick(object sender, EventArgs e)
        {
            // The clicked button's Tag must hold an RWM; any other object makes the cast throw.
            ActivateTagView((RWM)((System.Windows.Forms.Button)sender).Tag);
        }

        #endregion

        #region Language
        private void SetLanguage(string lang)
        {
        }
        #endregion

        #region MLEView command

        /// <summary>
        /// Mis a jour de la fenetre des paramètre de communication en fonctiond e la commande sélectionnej
        /// </summary>
        private void comboBoxActionMLE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every parameter control is first hidden and reset, then the case for the selected
            // command shows only what it needs. This way nothing from a previously chosen command
            // stays visible.
            labelAdresseMLE.Visible = false;
            labelDataMLE.Visible = false;
            labelDataMLE.Text = "Data";
            numericUpDownAdresseMLE.Visible = false;
            numericUpDownDataMLE.Visible = false;
            // The data limit returns to 0xFFFF (65535) here; only Write RWM UID raises it.
            numericUpDownDataMLE.Maximum = 0xFFFF;
            checkBoxBroadCast.Visible = false;
            radioButtonMleFieldOFF.Visible = false;
            radioButtonMLEFieldOn.Visible = false;
            radioButtonMLEHex.Visible = false;
            radioButtonDECMLE.Visible = false;
            buttonRWMReconfiguration.Visible = false;
            buttonRWMReconfiguration.Enabled = false;
            // The broadcast box is unchecked and re-enabled here, undoing Sleep mode, which checks
            // and locks it.
            checkBoxBroadCast.Checked = false;
            checkBoxBroadCast.Enabled = true;
            cbMLEBaudrate.Visible = false;
            // Commands that take no parameters have empty cases and leave everything hidden; a
            // command text with no case behaves the same way.
            switch ((string)comboBoxActionMLE.SelectedItem)
            {
                case ("Write RWM"):
                    labelAdresseMLE.Visible = true;
                    labelDataMLE.Visible = true;
                    numericUpDownAdresseMLE.Visible = true;
                    numericUpDownDataMLE.Visible = true;
                    radioButtonMLEHex.Visible = true;
                    radioButtonDECMLE.Visible = true;
                    break;
                case ("Read RWM"):
                    labelAdresseMLE.Visible = true;
                    numericUpDownAdresseMLE.Visible = true;
                    radioButtonMLEHex.Visible = true;
                    radioButtonDECMLE.Visible = true;
                    break;
                case ("RWM firmware"):
                    break;
                case ("Set field"):
                    // The same two radio buttons serve several commands. Each case relabels them
                    // and checks the second one by default: field ON, physical addressing, CRC
                    // performed or protection ON.
                    radioButtonMleFieldOFF.Text = "Magnetic field OFF";
                    radioButtonMLEFieldOn.Text = "Magnetic field ON";
                    radioButtonMleFieldOFF.Visible = true;
                    radioButtonMLEFieldOn.Visible = true;
                    radioButtonMLEFieldOn.Checked = true;
                    checkBoxBroadCast.Visible = true;
                    break;
                case ("Get field"):
                    break;
                case ("Get address mode"):
                    break;
                case ("Get address"):
                    break;
                case ("Set address mode"):
                    radioButtonMleFieldOFF.Text = "Logical addressing";
                    radioButtonMLEFieldOn.Text = "Physical addressing";
                    radioButtonMleFieldOFF.Visible = true;
                    radioButtonMLEFieldOn.Visible = true;
                    radioButtonMLEFieldOn.Checked = true;
                    // Commands that change the module's configuration show the reconfiguration
                    // button, which stays disabled as set above.
                    buttonRWMReconfiguration.Visible = true;
                    break;
                case ("Set CRC mode"):
                    radioButtonMleFieldOFF.Text = "CRC not performed";
                    radioButtonMLEFieldOn.Text = "CRC performed";
                    radioButtonMleFieldOFF.Visible = true;
                    radioButtonMLEFieldOn.Visible = true;
                    radioButtonMLEFieldOn.Checked = true;
                    buttonRWMReconfiguration.Visible = true;
                    break;
                case ("Set Baudrate"):
                    cbMLEBaudrate.Visible = true;
                    labelAdresseMLE.Visible = true;
                    labelAdresseMLE.Text = "Baudrate";
                    buttonRWMReconfiguration.Visible = true;
                    break;
                case ("Set address"):
                    labelAdresseMLE.Visible = true;
                    labelAdresseMLE.Text = "Address";
                    numericUpDownAdresseMLE.Visible = true;
                    radioButtonMLEHex.Visible = true;
                    radioButtonDECMLE.Visible = true;
                    radioButtonDECMLE.Checked = true;
                    buttonRWMReconfiguration.Visible = true;
                    break;
                // Sleep mode is always broadcast: the box is checked and disabled so the user
                // cannot clear it.
                case ("Sleep mode"):
                    checkBoxBroadCast.Visible = true;
                    checkBoxBroadCast.Checked = true;
                    checkBoxBroadCast.Enabled = false;
                    break;
                case ("Set protection mode"):
                    radioButtonMleFieldOFF.Text = "Protection mode OFF";
                    radioButtonMLEFieldOn.Text = "Protection mode ON";
                    radioButtonMleFieldOFF.Visible = true;
                    radioButtonMLEFieldOn.Visible = true;
                    radioButtonMLEFieldOn.Checked = true;
                    break;
                case ("Get protection mode"):
                    break;
                case ("Reset"):
                    checkBoxBroadCast.Visible = true;
                    break;
                case ("Write RWM UID"):
                    labelDataMLE.Visible = true;
                    labelDataMLE.Text = "UID";
                    // Maximum is inclusive, so values up to 0x100000000 (4294967296) are accepted,
                    // which covers every 32-bit UID.
                    numericUpDownDataMLE.Maximum = 0x100000000;
                    numericUpDownDataMLE.Visible = true;
                    radioButtonMLEHex.Visible = true;
                    radioButtonDECMLE.Visible = true;
                    radioButtonDECMLE.Checked = true;
                    break;
                case ("Read RWM UID"):
                    radioButtonMLEHex.Visible = true;
                    radioButtonDECMLE.Visible = true;
                    radioButtonMLEHex.Checked = true;
                    break;
            }
            // Clears the colours and text a previous command's result may have left behind.
            numericUpDownDataMLE.BackColor = Color.White;
            textBoxErrorCodeMLE.BackColor = Color.White;
            textBoxResultMLE.Text = "";
            textBoxErrorCodeMLE.Text = "";
        }

        /// <summary>
        /// Mis a jour de l'affcichage en fonction du mode de saisi des nombre dans la fenetre de controle
        /// </summary>
        private void radioButtonMLEHex_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the choice raises CheckedChanged on both buttons; acting only when this one
            // is checked means each change sets the mode once.
            if (radioButtonMLEHex.Checked)
            {
                numericUpDownAdresseMLE.Hexadecimal = true;
                numericUpDownDataMLE.Hexadecimal = true;
            }
        }
        /// <summary>
        /// Mis a jour de l'affcichage en fonction du mode de saisi des nombre dans la fenetre de controle
        /// </summary>
        private void radioButtonDECMLE_CheckedChanged(object sender, EventArgs e)
        {
            // This is the counterpart of the hex handler: when decimal is checked, both spinners
            // go back to decimal entry.
            if (radioButtonDECMLE.Checked)
            {
                numericUpDownAdresseMLE.Hexadecimal = false;
                numericUpDownDataMLE.Hexadecimal = false;
            }
        }
        #endregion

        #region Log
        /// <summary>
        /// Met à jour la fenetre de suivi des messages 
        /// </summary>
        /// <param name="sender">objet à l'origine de l'evenement</param>
        /// <param name="e">information sur l'evenement</param>
        private void ActualisePacketLog_Tick(object sender, EventArgs e)
        {
            // The lock is taken on the queue object itself. Writers that lock the same object
            // cannot add to it while it is copied and cleared.
            if (ConIDHF.SendReceiveQueue != null)
            {
                lock (ConIDHF.SendReceiveQueue)
                {
                    if (ConIDHF.SendReceiveQueue.Count != 0)
                    {
                        foreach (ConIDHF.Packet msg in ConIDHF.SendReceiveQueue)
                        {
                            if (msg != null)
                            {
                                // Keeps the packet log at MaxLogLine nodes. When full, the node at
                                // the last index is removed before the new packet is inserted at
                                // the top. For example, with a limit of 100 and 100 nodes, node 99
                                // goes and the new packet becomes node 0.
                                if (treeViewPacket.Nodes.Count == Properties.Settings.Default.MaxLogLine)
                                {
                                    treeViewPacket.Nodes.RemoveAt(Properties.Settings.Default.MaxLogLine - 1);
                                    treeViewPacket.Nodes.Insert(0, msg.getPacketNode());
                                }
                                else
                                {
                                    treeViewPacket.Nodes.Insert(0, msg.getPacketNode());
                                }
                            }
                        }
                        // The queue is cleared while the lock is still held, so no packet can
                        // arrive between the copy loop and the clear and then be lost.
                        ConIDHF.SendReceiveQueue.Clear();
                    }
                }
            }
            // Each message node is inserted at index 0, so the last one queued ends up on top;
            // unlike the packet log, this tree is not capped.
            if (Messagequeue != null)
            {
                if (Messagequeue.Count != 0)
                {
                    foreach (TreeNode i in Messagequeue)
                    {
                        treeViewMessage.Nodes.Insert(0, i);
                    }
                    Messagequeue.Clear();
                }
            }
        }
        #endregion

        #region BusView
        private void BusView_Resize(object sender, EventArgs e)
        {
            int labelHeight, squareSize, gapHeight, gapWidth, lineWidth;
            // The top BusView.Size.Height / Offset pixels are reserved, and offset shifts every
            // element below them. For example, if the height were 600 and Offset 8, offset would
            // be 75 and 525 pixels would remain.
            int availableHeight = BusView.Size.Height - BusView.Size.Height / Offset;//Zone reservé a la gateway
            int availableWidth = BusView.Size.Width;
            int offset = BusView.Size.Height / Offset;
            // The shorter side sets the scale: four squares of two units plus five gaps of one
            // unit make 13 units. The longer side shares what is left between five equal gaps.
            if (availableWidth > availableHeight)
            {
                // Dividing before doubling truncates once. A height of 525 gives 525 / 13 = 40, so
                // squares are 80 and gaps 40. With a width of 900 the gaps across are (900 - 320)
                // / 5 = 116, the bus line is 40 / 8 = 5 pixels and labelHeight is 15.
                squareSize = availableHeight / 13 * 2;
                gapHeight = availableHeight / 13;
                gapWidth = (availableWidth - squareSize * 4) / 5;
                lineWidth = gapHeight / 8;
                labelHeight = lineWidth * 3;
            }
            else
            {
                // This portrait case mirrors the landscape one with width and height swapped, but
                // the label is two line widths tall instead of three.
                squareSize = availableWidth / 13 * 2;
                gapWidth = availableWidth / 13;
                gapHeight = (availableHeight - squareSize * 4) / 5;
                lineWidth = gapWidth / 8;
                labelHeight = lineWidth * 2;
            }
            // The bus label sits at the left edge, centred vertically on the first horizontal bus
            // line.
            BusLabel.Location = new Point(labelHeight, gapHeight / 2 + offset - lineWidth / 2 - labelHeight / 2);
            BusLabel.Size = new Size(labelHeight, labelHeight);

            // Lays out the 4 x 4 grid, where index j + k * 4 fills row k from left to right. With
            // the example sizes, BUS[5] (column 1, row 1) goes to x = 2*116 + 80 = 312 and y =
            // 2*40 + 80 + 75 = 235. BUSHED is a stub half a gap tall dropping from the line above
            // to the top centre of each square, and BUSNO is a label placed beside that stub.
            for (int j = 0; j < 4; j++)
            {
                for (int k = 0; k < 4; k++)
                {
                    BUS[j + k * 4].Location = new Point((j + 1) * gapWidth + j * squareSize, (k + 1) * gapHeight + k * squareSize + offset);
                    BUS[j + k * 4].Size = new Size(squareSize, squareSize);
                    BUSHED[j + k * 4].Location = new Point((j + 1) * gapWidth + j * squareSize + squareSize / 2 - lineWidth / 2, (k + 1) * gapHeight + k * squareSize - gapHeight / 2 + offset);
                    BUSHED[j + k * 4].Size = new Size(lineWidth, gapHeight / 2);
                    BUSNO[j + k * 4].Location = new Point((j + 1) * gapWidth + j * squareSize + squareSize / 2 + labelHeight, (k + 1) * gapHeight + k * squareSize + offset - labelHeight * 5 / 4);
                    BUSNO[j + k * 4].AutoSize = false;
                    BUSNO[j + k * 4].Size = new Size(labelHeight * 5, labelHeight);
                }
            }
            // Each of the four horizontal lines runs half a gap above its row of squares. It spans
            // from half a gap before the first square to half a gap after the last.
            for (int j = 0; j < 4; j++)
            {
                busHorizontalPictures[j].Location = new Point(gapWidth / 2 - lineWidth / 2, gapHeight / 2 + (squareSize + gapHeight) * j - lineWidth / 2 + offset);
                busHorizontalPictures[j].Size = new Size(lineWidth + 4 * squareSize + 4 * gapWidth, lineWidth);
            }
            // Three vertical segments join consecutive horizontal lines, on the right between rows
            // 0 and 1, on the left between 1 and 2, and on the right between 2 and 3. Each is one
            // square plus one gap plus one line width tall, so it meets both lines.
            for (int j = 0; j < 3; j++)
            {
                if (j == 1)
                {
                    busVerticalPictures[j].Location = new Point(gapWidth / 2 - lineWidth / 2, gapHeight / 2 + (squareSize + gapHeight) * j - lineWidth / 2 + offset);
                }
                else
                {
                    busVerticalPictures[j].Location = new Point(4 * gapWidth + 4 * squareSize + gapWidth / 2 - lineWidth / 2, gapHeight / 2 + (squareSize + gapHeight) * j - lineWidth / 2 + offset);
                }
                busVerticalPictures[j].Size = new Size(lineWidth, squareSize + gapHeight + lineWidth);
            }
            // Forces a repaint so the moved and resized controls are drawn at once.
            BusView.Refresh();
        }
        #endregion

        #region treeview

        /// <summary>
        /// Met a jour la fenetre de controle des mesages envoyés en fonction du noeud sélectionné dans l'architecture
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">argument de l'evenement</param>
        private void treeViewArchitectur_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only selections made by mouse or keyboard are handled; selections made in code
                // do nothing here.
                if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
                {
                    // The node's tree level picks the view: 0 for the bus, 1 for a module and 2
                    // for a tag. Levels 1 and 2 expect an RWM in the node's Tag.
                    if (e.Node.Level == 1)
                    {
                        ActivateMLEView((RWM)e.Node.Tag);
                    }
                    if (e.Node.Level == 0)
                    {
                        ActivateBUSView();
                    }
                    if (e.Node.Level == 2)
                    {
                        ActivateTagView((RWM)e.Node.Tag);
                    }
                    // Clearing the selection lets the same node be picked again later, because
                    // AfterSelect is raised only when the selected node changes.
                    treeViewArchitectur.SelectedNode = null;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Config

        /// <summary>
        /// Ferme le Component RFID a la fermeture de l'application
        /// </summary>
        private void ConIDHFForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // act can still be null here if no configuration was ever started.
            if (act != null)
            {
                act.Dispose();
            }

        }

        /// <summary>
        /// Lance la configuration restauration de l'architecture du réseau
        /// </summary>
        private void Configure_Click(object sender, EventArgs e)
        {
            // Configuration inputs are locked and polling is stopped before the previous ConIDHF
            // instance is disposed and replaced.
            btCancelConfig.Visible = true;
            Configure.Enabled = false;
            Baudrate.Enabled = false;
            SourceAdresse.Enabled = false;
            Polling.Stop();
            if (act != null)
            {
                act.Dispose();
            }
            
            // The bus-mode boxes are checked in the order Profibus, DeviceNet, Ethernet, and the
            // first checked one wins. With none checked, the serial path below uses the port, baud
            // rate and master address.
            if (checkBoxPBMode.Checked)
            {
                act = new ConIDHF();
                Architecture = new Architecture();
                // Bus modes pass 250 and a BusType to Init instead of port settings. If Init
                // returns false, no worker is started and no error box is shown.
                if (act.Init(250, ConIDHF.BusType.Profibus))
                {
                    // The log line is built from the serial port, baud rate and source address
                    // controls even in bus modes.
                    Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Reading network strucure start  /Comport : " + cbcomport.SelectedValue.ToString() + "  /br : " + Convert.ToInt32(Baudrate.SelectedItem).ToString() + "  /sr : " + ((byte)SourceAdresse.Value).ToString(), 0, 0));
                    // The network scan runs on the ReadArchitecture worker; RunWorkerAsync throws
                    // if that worker is still busy.
                    ReadArchitecture.RunWorkerAsync();
                }
            }
            else if (checkBoxDNMode.Checked)
            {
                act = new ConIDHF();
                Architecture = new Architecture();
                if (act.Init(250, ConIDHF.BusType.DeviceNet))
                {
                    Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Reading network strucure start  /Comport : " + cbcomport.SelectedValue.ToString() + "  /br : " + Convert.ToInt32(Baudrate.SelectedItem).ToString() + "  /sr : " + ((byte)SourceAdresse.Value).ToString(), 0, 0));
                    ReadArchitecture.RunWorkerAsync();
                }
            }
            else if (checkBoxENMode.Checked)
            {
                act = new ConIDHF();
                Architecture = new Architecture();
                if (act.Init(250, ConIDHF.BusType.Ethernet))
                {
                    Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Reading network strucure start  /Comport : " + cbcomport.SelectedValue.ToString() + "  /br : " + Convert.ToInt32(Baudrate.SelectedItem).ToString() + "  /sr : " + ((byte)SourceAdresse.Value).ToString(), 0, 0));
                    ReadArchitecture.RunWorkerAsync();
                }
            }
            else
            {
                act = new ConIDHF();
                Architecture = new Architecture();
                // Serial mode passes the master address truncated to a byte, the selected baud
                // rate and the port number of the selected ComPortDes item.
                if (act.Init((byte)SourceAdresse.Value, Convert.ToInt32(Baudrate.SelectedItem), ((ComPortDes)cbcomport.SelectedItem).PortNb))
                {
                    Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Reading network strucure start  /Comport : " + cbcomport.SelectedValue.ToString() + "  /br : " + Convert.ToInt32(Baudrate.SelectedItem).ToString() + "  /sr : " + ((byte)SourceAdresse.Value).ToString(), 0, 0));
                    ReadArchitecture.RunWorkerAsync();
                }
                else
                {
                    // Only this serial failure path shows an error and re-enables the inputs
                    // locked above.
                    MessageBox.Show("Comm port not valid", "Comm port error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Configure.Enabled = true;
                    Baudrate.Enabled = true;
                    SourceAdresse.Enabled = true;
                }
            }
            // The master address and scan zone are saved whenever the box is checked, whether or
            // not Init succeeded.
            if(checkBoxMemo.Checked)
            {
                Properties.Settings.Default.MasterAddress = SourceAdresse.Value;
                Properties.Settings.Default.ScanZoneStart = (int)numericUpDownScanStart.Value;
                Properties.Settings.Default.ScanZoneStop = (int)numericUpDownScanStop.Value;
                Properties.Settings.Default.Save();
            }
            // The bar spans the scan zone, and Step is the whole span, so a single step moves it
            // from Minimum to Maximum. For example, a zone from 1 to 32 gives a Step of 31.
            progressBar.Minimum = (int)numericUpDownScanStart.Value;
            progressBar.Maximum = (int)numericUpDownScanStop.Value;
            progressBar.Step = (int)numericUpDownScanStop.Value - (int)numericUpDownScanStart.Value;

        }
        #endregion

    }
}
