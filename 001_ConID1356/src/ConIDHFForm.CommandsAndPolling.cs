/*
 * Event handlers of the main form that run the tag memory grid, the bus polling timer, commands
 * sent to the reader modules through act, and the address manager and bootloader panels. The RWM
 * stored in comboBoxTagCommand.Tag supplies the block count, bits per block and UID of its TAG[0];
 * these size the grid clearing and fill the tag labels. The RWM in MLEView.Tag supplies the module
 * address for the non-broadcast commands in buttonExecuteMLE_Click. Polling_Tick refills every tag
 * list in Architecture.RWM from act.Status and then redraws treeViewArchitectur, whose first root
 * needs one child per RWM in the same order. Both block handlers write a clamped count back into
 * the block-count box, which can re-enter the block-count handler. Sleep mode, the address manager
 * and the bootloader stop the polling timer, and several handlers log a timestamped TreeNode to
 * Messagequeue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Fennobex.RFID;
using Microsoft.Office.Interop.Excel;


namespace ConID1356
{
    public partial class ConIDHFForm : Form
    {
        #region INITIALISE FORM

        /// <summary>
        /// Return flag of tag selection
        /// </summary>
        /// <param name="Adresse"> adressed mode</param>
        /// <param name="select">selected mode</param>
        /// <param name="Option">Option flag</param>
        /// <returns>return test flag which correspond to adressed/selected/optionflag mode</returns>
        private byte testflag(bool Adresse, bool select,bool Option)
        {
            // The checks run in priority order, so an addressed request ignores select:
            // Adresse=true and select=true give 0x20, not 0x30. The option flag adds 0x40 to
            // whichever base is chosen, so addressed with option is 0x60, selected with option is
            // 0x50 and option alone is 0x40. No flag set gives 0. The 0x10 value equals the flag
            // that radioButtonTagSelected passes to GetSystemInfo.
            if (Adresse && Option) return 0x60;
            if (Adresse) return 0x20;
            if (select && Option) return 0x50;
            if (select) return 0x10;
            if (Option) return 0x40;
            return 0;
        }

        /// <summary>
        /// Change value display in memory grid to decimal mode
        /// </summary>
        /// <param name="sender">Sender object : radiobuttonTagComDec (checked)</param>
        /// <param name="e">Event data</param>
        private void radioButtonTagComDec_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being checked and the one being unchecked,
            // so the guard makes only the newly checked button apply its display base.
            if (radioButtonTagComDec.Checked)
            {
                this.numericUpDownTagNb.Hexadecimal=false;
                this.numericUpDownTagAdd.Hexadecimal = false;
                this.numericUpDownPW.Hexadecimal = false;
                // The password box gets the full 32-bit unsigned range in both modes, alongside the
                // change of display base.
                this.numericUpDownPW.Maximum = uint.MaxValue;
                this.numericUpDownPW.Minimum = 0;
                // D02 pads the first column's numbers to at least two decimal digits, so block 5
                // shows as 05.
                dataGridViewMEMORY.Columns[0].DefaultCellStyle.Format = "D02";
            }
        }

        /// <summary>
        /// Change value display in memory grid to hex mode
        /// </summary>
        /// <param name="sender">Sender object : radiobuttonTagComHex (checked)</param>
        /// <param name="e">Event data</param>
        private void radioButtonTagConHex_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTagConHex.Checked)
            {
                this.numericUpDownTagNb.Hexadecimal = true;
                this.numericUpDownTagAdd.Hexadecimal = true;
                this.numericUpDownPW.Maximum = uint.MaxValue;
                this.numericUpDownPW.Minimum = 0;
                this.numericUpDownPW.Hexadecimal = true;
                // X02 shows the first column's numbers as at least two uppercase hex digits, so
                // block 10 shows as 0A. The hex handler leaves numericUpDownPW at the full 32-bit
                // range, the same as the decimal handler.
                dataGridViewMEMORY.Columns[0].DefaultCellStyle.Format = "X02";
            }
        }
#endregion

        #region TAG COMMAND MANAGEMENT

        /// <summary>
        /// Selection of block number to read or write
        /// </summary>
        /// <param name="sender">Sender object : ();</param>
        /// <param name="e">Event data</param>
        private void numericUpDownTagNb_ValueChanged(object sender, EventArgs e)
        {
            //cleaning memory grid
            for (int i = 0; i < (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock; i++)
            {
                // Column 0 holds the block number, so the data columns run from 1 to NbBit / 8,
                // one per byte. For a tag with 32-bit blocks this clears columns 1 to 4 in each of
                // NbBlock rows.
                for (int j = 1; j <= (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8; j++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[j].Value = "";
                    // Even and odd byte columns get different backgrounds, which restores the
                    // striped look that the clearing would otherwise leave uneven.
                    if (j % 2 == 0)
                    {
                        dataGridViewMEMORY.Rows[i].Cells[j].Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    else
                    {

                        dataGridViewMEMORY.Rows[i].Cells[j].Style.BackColor = SystemColors.InactiveCaption;

                    }

                }
            }

            //disable memorygrid
            for (int i = 0; i < dataGridViewMEMORY.RowCount; i++)
            {
                // This loop locks every data column up to the last one, so the grid is read-only
                // until the selected rows are reopened below for write-type commands.
                for (int j = 1; j < dataGridViewMEMORY.ColumnCount; j++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[j].ReadOnly = true;

                }

            }

            //reset selected block
            if (comboBoxTagCommand.SelectedItem == "Write" || comboBoxTagCommand.SelectedItem == "Read" || comboBoxTagCommand.SelectedItem == "Get Protection Status" || comboBoxTagCommand.SelectedItem == "Add" || comboBoxTagCommand.SelectedItem == "Compare")
            {

                // Clearing every block-number cell to white comes first, so only the range marked
                // below stays green.
                for (int i = 0; i < dataGridViewMEMORY.RowCount; i++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[0].Style.BackColor = Color.White;
                }
                // The selection starts at the block address box and spans the count box, and both
                // are read as decimals from the controls.
                int begin = (int)numericUpDownTagAdd.Value;
                int size;
                //boundary control
                if (numericUpDownTagAdd.Value + numericUpDownTagNb.Value <= dataGridViewMEMORY.RowCount)
                {
                    // Within bounds, the count is still capped at 30 blocks; a request for 40
                    // blocks from block 0 of a 64-row grid gives a size of 30.
                    if (numericUpDownTagNb.Value > 30)
                    {
                        size = 30;
                    }
                    else
                    {
                        size = (int)numericUpDownTagNb.Value;
                    }
                }
                else
                {

                    // If the range runs past the grid, it is cut to the rows that remain: with 28
                    // rows, address 20 and count 10, size becomes 28 − 20 = 8, still capped at 30.
                    size = (int)(dataGridViewMEMORY.RowCount - numericUpDownTagAdd.Value);
                    if (size > 30)
                    {
                        size = 30;
                    }
                }


                // Writing the clamped size back changes the box only when it differs, and that
                // change raises this handler again. The second pass finds the range already in
                // bounds and sets the same value, so the recursion stops after one extra pass.
                numericUpDownTagNb.Value = size;

                //mark selected block
                for (int i = begin; i < size + begin; i++)
                {

                    // Rows begin to begin + size − 1 get a green block-number cell; with address 4
                    // and size 3, rows 4, 5 and 6 are marked.
                    dataGridViewMEMORY.Rows[i].Cells[0].Style.BackColor = Color.LightGreen;
                    if (comboBoxTagCommand.SelectedItem == "Write" || comboBoxTagCommand.SelectedItem == "Add" || comboBoxTagCommand.SelectedItem == "Compare")
                    {
                        // The loop stops before the last column, so that column stays read-only
                        // even for Write, Add and Compare. It is the column whose visibility the
                        // option-flag checkbox toggles in Read mode.
                        for (int j = 1; j < dataGridViewMEMORY.ColumnCount - 1; j++)
                        {
                            dataGridViewMEMORY.Rows[i].Cells[j].ReadOnly = false;
                        }
                    }

                }
            }
        }

        /// <summary>
        ///  Selection of block address to read or write
        /// </summary>
        /// <param name="sender">Sender object : ();</param>
        /// <param name="e">Event data</param>
        private void numericUpDownTagAdd_ValueChanged(object sender, EventArgs e)
        {
            //cleaning memory grid
            for (int i = 0; i < (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock; i++)
            {
                // This clearing runs for every command, before the command check, using the block
                // size of TAG[0] of the RWM in comboBoxTagCommand.Tag.
                for (int j = 1; j <= (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8; j++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[j].Value = "";
                    if (j % 2 == 0)
                    {
                        dataGridViewMEMORY.Rows[i].Cells[j].Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    else
                    {

                        // The odd and even colours here match those set in
                        // numericUpDownTagNb_ValueChanged, so both handlers leave the same striped
                        // grid.
                        dataGridViewMEMORY.Rows[i].Cells[j].Style.BackColor = SystemColors.InactiveCaption;

                    }
                }
            }
            //mise a jour de la selection
            if (comboBoxTagCommand.SelectedItem == "Write" || comboBoxTagCommand.SelectedItem == "Read" || comboBoxTagCommand.SelectedItem == "Get Protection Status" || comboBoxTagCommand.SelectedItem == "Add" || comboBoxTagCommand.SelectedItem == "Compare")
            {
                //disable memory grid
                for (int i = 0; i < dataGridViewMEMORY.RowCount; i++)
                {
                    // Here the lock stops before the last column, unlike the block-count handler,
                    // which locks every data column.
                    for (int j = 1; j < dataGridViewMEMORY.ColumnCount - 1; j++)
                    {
                        dataGridViewMEMORY.Rows[i].Cells[j].ReadOnly = true;
                    }
                }

                //deleting selection
                for (int i = 0; i < dataGridViewMEMORY.RowCount; i++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[0].Style.BackColor = Color.White;
                }
                // The bounds below are the same as in the block-count handler: at most 30 blocks
                // and never past the last grid row.
                int begin = (int)numericUpDownTagAdd.Value;
                int size;

                //boundaries verification
                if (numericUpDownTagAdd.Value + numericUpDownTagNb.Value <= dataGridViewMEMORY.RowCount)
                {
                    if (numericUpDownTagNb.Value > 30)
                    {
                        size = 30;
                    }
                    else
                    {
                        size = (int)numericUpDownTagNb.Value;
                    }
                }
                else
                {

                    // Example: with 64 rows, address 60 and count 8, 60 + 8 exceeds 64, so size
                    // becomes 4.
                    size = (int)(dataGridViewMEMORY.RowCount - numericUpDownTagAdd.Value);
                    if (size > 30)
                    {
                        size = 30;
                    }
                }

                // Changing the count box here raises numericUpDownTagNb_ValueChanged whenever the
                // value differs. That handler then redoes the clearing, locking and marking for
                // the same range.
                numericUpDownTagNb.Value = size;

                //mark selected block
                for (int i = begin; i < size + begin; i++)
                {
                    // The marked range follows the new start address, so moving the address slides
                    // the green block-number cells without changing the count unless it must
                    // shrink.
                    dataGridViewMEMORY.Rows[i].Cells[0].Style.BackColor = Color.LightGreen;
                    if (comboBoxTagCommand.SelectedItem == "Write" || comboBoxTagCommand.SelectedItem == "Add" || comboBoxTagCommand.SelectedItem == "Compare")
                    {
                        for (int j = 1; j < dataGridViewMEMORY.ColumnCount - 1; j++)
                        {
                            // Only the selected rows of write-type commands become editable; every
                            // other row stays read-only from the lock above.
                            dataGridViewMEMORY.Rows[i].Cells[j].ReadOnly = false;
                        }
                    }
                }
            }
        }
#endregion

        #region BUS MANAGEMENT

        /// <summary>
        /// Function which manage bus polling button (start)
        /// </summary>
        /// <param name="sender">Sender object : toolStripButtonStart_Click();</param>
        /// <param name="e">Event data</param>
        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            // Starting the timer makes Polling_Tick run once per Interval until Stop is clicked or
            // a handler stops it.
            Polling.Start();
        }


        /// <summary>
        /// Function which manage bus polling button (stop)
        /// </summary>
        /// <param name="sender">Sender object : toolStripButtonStart_Click();</param>
        /// <param name="e">Event data</param>
        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            // Stopping the timer leaves the last drawn architecture tree as it is, and no further
            // status queries are sent.
            Polling.Stop();
        }

        /// <summary>
        /// Function which manage bus polling interval time
        /// </summary>
        /// <param name="sender">Sender object : toolStripButtonStart_Click();</param>
        /// <param name="e">Event data</param>
        private void toolStripTextBoxTime_TextChanged(object sender, EventArgs e)
        {
            int temp;
            // Only whole numbers above zero change the interval; text that fails to parse, zero or
            // a negative value keeps the previous interval while the user is still typing.
            if (int.TryParse(toolStripTextBoxTime.Text, out temp) && temp > 0)
            {
                // The new interval takes effect on the running timer without a restart.
                this.Polling.Interval =temp ;
            }
        }
        /// <summary>
        /// Function which implement Polling 
        /// </summary>
        /// <param name="sender">Sender object : Polling_Tick();</param>
        /// <param name="e">Event data</param>
        private void Polling_Tick(object sender, EventArgs e)
        {
            //status for each registered chip
            for (int i = 0; i < Architecture.RWM.Count; i++)
            {
                // Each registered module is asked for its tag status by address, one module after
                // another, on the UI thread.
                TAG[] result = act.Status(Architecture.RWM[i].Address);
                // The list is emptied before it is refilled, so tags that are no longer reported
                // disappear; a null answer leaves the module with no tags.
                Architecture.RWM[i].TAG.Clear();
                if (result != null)
                {
                    for (int j = 0; j < result.Length; j++)
                    {
                        // Tags are kept in the order act.Status returns them, and that order
                        // becomes the order of the child nodes drawn below.
                        Architecture.RWM[i].TAG.Add(result[j]);

                    }
                }
            }

            // Layout is suspended while every module's child nodes are rebuilt, then resumed and
            // performed once at the end.
            treeViewArchitectur.SuspendLayout();

            //architecture printing
            int Iteratorarc = 0;
            // Iteratorarc indexes the children of the first root node in step with
            // Architecture.RWM, so the tree must already hold one node per module in the same
            // order.
            foreach (RWM rwm in Architecture.RWM)
            {
                // Iteratortag counts only the nodes actually added, so skipped null tags don't
                // shift the index used to attach each node's Tag object.
                int Iteratortag = 0;
                //cleaning node
                treeViewArchitectur.Nodes[0].Nodes[Iteratorarc].Nodes.Clear();
                //node generation
                foreach (TAG tag in rwm.TAG)
                {
                    if (tag != null)
                    {
                        // The RSSI byte packs two 3-bit levels, bits 0-2 and bits 3-5, and the
                        // larger one is kept. For RSSI 0x1A (binary 011010), lrssi is 2 and hrssi is
                        // 3, so strssi is 3. The shift binds tighter than the mask, so hrssi is (RSSI
                        // >> 3) & 7.
                        int lrssi = tag.RSSI & 0x07;
                        int hrssi = tag.RSSI >> 3 & 0x07;
                        int strssi = 0;

                        // strssi is the larger of the two levels, so it ranges from 0 to 7.
                        if (hrssi > lrssi)
                        {
                            strssi = hrssi;
                        }
                        else
                        {
                            strssi = lrssi;
                        }

                        // Each tree node gets its own RWM copy with the module's address, type and
                        // firmware, holding only this tag. A node selected later therefore carries
                        // a single-tag RWM rather than the shared module entry.
                        RWM rw = new RWM(rwm.Address, rwm.MLEtype, rwm.FirmWare);
                        rw.addTag(tag);
                        // The node text is the UID in eight hex digits, and the image index is the
                        // tag type's numeric value plus the RSSI level. A type value of 8 with
                        // strssi 3 selects image 11, both as normal and selected image.
                        treeViewArchitectur.Nodes[0].Nodes[Iteratorarc].Nodes.Add("", tag.UID.ToString("X08"), (int)tag.TAGtype + strssi, (int)tag.TAGtype + strssi);
                        treeViewArchitectur.Nodes[0].Nodes[Iteratorarc].Nodes[Iteratortag].Tag = rw;
                        //adding object rwm which got the tag
                        Iteratortag++;
                    }

                }
                Iteratorarc++;
            }
            // Layout resumes once after all modules are redrawn, and PerformLayout applies the
            // pending changes immediately.
            this.treeViewArchitectur.ResumeLayout();
            this.treeViewArchitectur.PerformLayout();

        }

        /// <summary>
        /// Function executing MLE command
        /// </summary>
        /// <param name="sender">Sender object : buttonExecuteMLE_Click()</param>
        /// <param name="e">Event data</param>
        private void buttonExecuteMLE_Click(object sender, EventArgs e)
        {
            //variable declaration 
            ConIDHF.Info info;
            // Only the result structure of the chosen command is filled; each carries its own
            // AckCode, which is copied into ack.
            ConIDHF.OneData oneData;
            ConIDHF.TwoData twoData;
            ConIDHF.FourData fourData;
            // ack starts as success, so an unknown command text, which falls to the default case,
            // still shows a green success code.
            ConIDHF.Acknldg ack = ConIDHF.Acknldg.OperationSuccessful;
            // Commands that return no value, such as the write, set and reset commands, leave the
            // result box empty.
            string resultat = "";

            //test indicator
            UInt16 value;
            UInt32 value2;

            //switch to execute the selected function from userinteraction
            switch ((string)comboBoxActionMLE.SelectedItem)
            {
                //Write RWM
                case "Write RWM":
                    // The explicit decimal-to-UInt16 cast throws OverflowException outside
                    // 0..65535, so nothing is sent and the catch turns the data box salmon and the
                    // result FormatError. The catch also takes any exception thrown by the call.
                    try
                    {
                        //get value to write
                        value = (UInt16)numericUpDownDataMLE.Value;
                        //setting command
                        ack = act.WriteRWM(((RWM)MLEView.Tag).Address, (byte)numericUpDownAdresseMLE.Value, value);
                        // Reaching this point means the cast and the call both completed, so the
                        // salmon error colour from an earlier attempt is cleared.
                        numericUpDownDataMLE.BackColor = Color.White;
                    }
                    catch
                    {
                        //display error indicator
                        numericUpDownDataMLE.BackColor = Color.LightSalmon;
                        // A failed conversion never reaches act.WriteRWM, so FormatError here
                        // comes from the form, not from the module.
                        ack = ConIDHF.Acknldg.FormatError;
                    }
                    break;

                //Read RWM
                case "Read RWM":
                    //getting value
                    twoData = act.ReadRWM(((RWM)MLEView.Tag).Address, (byte)numericUpDownAdresseMLE.Value);
                    //transforming value in hex if available
                    if (radioButtonMLEHex.Checked)
                    {
                        // X04 gives four uppercase hex digits, so 255 shows as 00FF; the decimal
                        // branch shows the plain number.
                        resultat = twoData.Data.ToString("X04");

                    }
                    else
                    {
                        resultat = twoData.Data.ToString();
                    }
                    //setting answer
                    ack = twoData.AckCode;
                    break;

                //write RWM UID
                case "Write RWM UID":
                    try
                    {
                        // The decimal-to-UInt32 cast throws OverflowException for values outside 0
                        // to 4294967295, which sends control to the catch without calling
                        // WriteRWMUID.
                        value2 = (UInt32)numericUpDownDataMLE.Value;

                        ack = act.WriteRWMUID(((RWM)MLEView.Tag).Address, value2);
                        numericUpDownDataMLE.BackColor = Color.White;
                    }
                    catch
                    {
                        numericUpDownDataMLE.BackColor = Color.LightSalmon;
                        ack = ConIDHF.Acknldg.FormatError;
                    }
                    break;

                //read RWM UID
                case "Read RWM UID":
                    fourData = act.ReadRWMUID(((RWM)MLEView.Tag).Address);
                    if (radioButtonMLEHex.Checked)
                    {
                        // X08 pads the 32-bit UID to eight hex digits, so 0x1A2B shows as
                        // 00001A2B.
                        resultat = fourData.Data.ToString("X08");

                    }
                    else
                    {
                        resultat = fourData.Data.ToString();
                    }

                    ack = fourData.AckCode;
                    break;

                //RWM INFO
                case "RWM info":
                    info = act.RWMInfo(((RWM)MLEView.Tag).Address);
                    ack = info.AckCode;
                    // The firmware appears as major.minor.build followed by the module type name.
                    resultat = "FW : " + info.FW.Major + "." + info.FW.Minor + "." + info.FW.Build + "  RWM TYPE : " + info.Type;
                    break;

                //set field
                case "Set field":
                    // With broadcast checked, the command goes to address 255 instead of the
                    // module in MLEView.Tag.
                    if (checkBoxBroadCast.Checked)
                    {
                        //manage broadcast option
                        if (radioButtonMLEFieldOn.Checked)
                        {
                            // The ack returned by the broadcast call is overwritten, so broadcast
                            // Set field always shows success whatever the call returns.
                            ack = act.SetField(255, true);
                            ack = ConIDHF.Acknldg.OperationSuccessful;
                        }
                        else
                        {
                            ack = act.SetField(255, false);
                            ack = ConIDHF.Acknldg.OperationSuccessful;
                        }
                    }
                    else
                    {
                        if (radioButtonMLEFieldOn.Checked)
                        {
                            ack = act.SetField(((RWM)MLEView.Tag).Address, true);
                        }
                        else
                        {
                            ack = act.SetField(((RWM)MLEView.Tag).Address, false);
                        }
                    }

                    break;

                //get field
                case "Get field":
                    oneData = act.GetField(((RWM)MLEView.Tag).Address);
                    ack = oneData.AckCode;
                    // Only 0 reads as OFF; any nonzero value is shown as ON.
                    if (oneData.Data == 0)
                    {
                        resultat = "0 : Field OFF";
                    }
                    else
                    {
                        resultat = "1 : Field ON";
                    }
                    break;

                //SLEEP MODE
                case "Sleep mode":
                    //broadcast handling
                    if (checkBoxBroadCast.Checked)
                    {

                        // The broadcast ack is discarded as in Set field. Broadcast or not, Sleep
                        // mode is followed by stopping the polling timer, so Polling_Tick sends no
                        // status queries until Start is clicked again.
                        ack = act.SleepMode(255);
                        ack = ConIDHF.Acknldg.OperationSuccessful;
                    }
                    else
                    {
                        ack = act.SleepMode(((RWM)MLEView.Tag).Address);
                    }

                    //stopping bus polling
                    Polling.Stop();
                    break;

                //RESET
                case "Reset":
                    //broadcast handling
                    if (checkBoxBroadCast.Checked)
                    {
                        // Broadcast reset reports success unconditionally, like broadcast sleep
                        // and field commands; the single-module branch keeps the module's ack.
                        ack = act.Reset(255);
                        ack = ConIDHF.Acknldg.OperationSuccessful;
                    }
                    else
                    {
                        ack = act.Reset(((RWM)MLEView.Tag).Address);
                    }

                    break;

                //get address mode
                case "Get address mode":
                    oneData = act.GetAddressMode(((RWM)MLEView.Tag).Address);
                    ack = oneData.AckCode;
                    // Zero reads as physical and any other value as logical, which matches the
                    // values that Set address mode and the address manager send.
                    if (oneData.Data == 0)
                    {
                        resultat = "0 : Physical mode";
                    }
                    else
                    {
                        resultat = "1 : Logical mode";
                    }

                    break;

                //get address
                case "Get address":
                    oneData = act.GetAddress(((RWM)MLEView.Tag).Address);
                    ack = oneData.AckCode;

                    if (radioButtonMLEHex.Checked)
                    {
                        // X02 shows the address as two uppercase hex digits, so 10 shows as 0A.
                        resultat = oneData.Data.ToString("X02");

                    }
                    else
                    {
                        resultat = oneData.Data.ToString();
                    }

                    break;

                //set address
                case "Set address":
                    // The new address is taken from the same numeric box that holds the register
                    // address for Read and Write RWM, cast to a byte.
                    ack = act.SetAddress(((RWM)MLEView.Tag).Address, (byte)numericUpDownAdresseMLE.Value);
                    //configuration messaging
                    if (ack == ConIDHF.Acknldg.OperationSuccessful)
                    {
                        // A successful address change enables the reconfiguration button; a
                        // failure leaves it as it was.
                        buttonRWMReconfiguration.Enabled = true;
                    }

                    break;

                //Set address mode
                case "Set address mode":
                    // The field on/off radio buttons are reused here: on sends mode 0, which Get
                    // address mode reports as physical, and off sends 1, logical.
                    if (radioButtonMLEFieldOn.Checked)
                    {
                        ack = act.SetAddressMode(((RWM)MLEView.Tag).Address, 0);
                    }
                    else
                    {
                        ack = act.SetAddressMode(((RWM)MLEView.Tag).Address, 1);
                    }
                    //configuration messaging
                    if (ack == ConIDHF.Acknldg.OperationSuccessful)
                    {
                        buttonRWMReconfiguration.Enabled = true;
                    }

                    break;
                
                //set CRC mod
                case "Set CRC mode":
                    if (radioButtonMLEFieldOn.Checked)
                    {
                        // For CRC the mapping is the other way round from address mode: the on
                        // button sends 1 and off sends 0.
                        ack = act.SetCRCCheck(((RWM)MLEView.Tag).Address, 1);
                    }
                    else
                    {
                        ack = act.SetCRCCheck(((RWM)MLEView.Tag).Address, 0);
                    }
                    //configuration messaging
                    if (ack == ConIDHF.Acknldg.OperationSuccessful)
                    {
                        buttonRWMReconfiguration.Enabled = true;
                    }

                    break;

                //set baudrate
                case "Set Baudrate":

                    // The mapping is 115200 to 0xFF, 38400 to 0x00 and 19200 to 0x01. Any other
                    // selection, including none, sends 0xFF, the same code as 115200.
                    if (cbMLEBaudrate.SelectedItem == "115200")
                    {
                        ack = act.SetBaudRate(((RWM)MLEView.Tag).Address, 0xff);
                    }
                    else if (cbMLEBaudrate.SelectedItem == "38400")
                    {
                        ack = act.SetBaudRate(((RWM)MLEView.Tag).Address, 0x00);

                    }
                    else if (cbMLEBaudrate.SelectedItem == "19200")
                    {
                        ack = act.SetBaudRate(((RWM)MLEView.Tag).Address, 0x01);
                    }
                    else
                    {
                        ack = act.SetBaudRate(((RWM)MLEView.Tag).Address, 0xff);
                    }

                    //configuration messaging
                    if (ack == ConIDHF.Acknldg.OperationSuccessful)
                    {
                        buttonRWMReconfiguration.Enabled = true;
                        // After a successful rate change, the user is told to power-cycle the
                        // module and configure again.
                        System.Windows.Forms.MessageBox.Show("Please reset the RWM (Power down and up) and do a new configuration", "Baudrate change");
                    }

                    break;

                //set protection mode
                case "Set protection mode":
                    if (radioButtonMLEFieldOn.Checked)
                    {
                        // Protection mode follows the CRC mapping: the on button sends 1 and off
                        // sends 0.
                        ack = act.SetProtectionMode(((RWM)MLEView.Tag).Address, 1);
                    }
                    else
                    {
                        ack = act.SetProtectionMode(((RWM)MLEView.Tag).Address, 0);
                    }

                    break;

                //get protection mode
                case "Get protection mode":
                    oneData = act.GetProtectionMode(((RWM)MLEView.Tag).Address);
                    ack = oneData.AckCode;
                    // Zero reads as protection off and any other value as on.
                    if (oneData.Data == 0)
                    {
                        resultat = "0 : Protection mode OFF";
                    }
                    else
                    {
                        resultat = "1 : Protection mode ON";
                    }

                    break;

                default:
                    break;
            }

            //result printing
            this.textBoxResultMLE.Text = resultat;
            // The code box shows the enum's numeric value, a colon and its name, so the raw code
            // and its meaning appear together.
            this.textBoxErrorCodeMLE.Text = (int)ack + " : " + ack;

            //ack display
            if (ack != ConIDHF.Acknldg.OperationSuccessful)
            {
                // Any ack other than OperationSuccessful, including the form's own FormatError,
                // turns the code box salmon; success turns it green.
                textBoxErrorCodeMLE.BackColor = Color.LightSalmon;
            }
            else
            {
                textBoxErrorCodeMLE.BackColor = Color.LightGreen;
            }
        }



#endregion

        #region TAG MANAGEMENT
        /// <summary>
        /// Click on the polling interval box (no action)
        /// </summary>
        /// <param name="sender">Sender object : toolStripTextBoxTime_Click();</param>
        /// <param name="e">Event data</param>
        private void toolStripTextBoxTime_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Tag command selection committed (no action)
        /// </summary>
        /// <param name="sender">Sender object : comboBoxTagCommand_SelectionChangeCommitted();</param>
        /// <param name="e">Event data</param>
        private void comboBoxTagCommand_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        #region Tag window option handling and picture change

        /// <summary>
        /// Managing chip selection option (all)
        /// </summary>
        /// <param name="sender">radioButtonTagAll</param>
        /// <param name="e">Event data</param>
        private void radioButtonTagAll_CheckedChanged(object sender, EventArgs e)
        {

            // In all-tags mode no single tag applies, so the UID box is cleared and disabled and
            // the tag labels are emptied.
            if (radioButtonTagAll.Checked)
            {
                this.textBoxTagErrorCode.BackColor = Color.White;
                this.textBoxTagErrorCode.Text = "";
                this.textBoxTagUID.Text = "";
                this.textBoxTagUID.Enabled = false;
                this.labelTagUID.Text = "";
                this.labelTAGNbBloc.Text = "";
                this.labelTagNbBit.Text = "";
                this.pictureBoxTagTAG.Image = ConID1356.Properties.Resources.TAGmultiples;
            }
        }

        /// <summary>
        /// Managing chip selection option (adressed)
        /// </summary>
        /// <param name="sender">radioButtonTagAdressed</param>
        /// <param name="e">Event data</param>
        private void radioButtonTagAdressed_CheckedChanged(object sender, EventArgs e)
        {

            if (radioButtonTagAdressed.Checked)
            {
                this.textBoxTagErrorCode.BackColor = Color.White;
                this.textBoxTagErrorCode.Text = "";
                // Addressed mode takes the UID from TAG[0] of the RWM in comboBoxTagCommand.Tag,
                // shown as eight hex digits, and enables the box so the UID can be changed by
                // hand.
                this.textBoxTagUID.Text = ((RWM)comboBoxTagCommand.Tag).TAG[0].UID.ToString("X08");
                this.textBoxTagUID.Enabled = true;
                this.labelTagUID.Text = "UID : " + ((RWM)comboBoxTagCommand.Tag).TAG[0].UID.ToString("X08");
                // The block count and bits per block are shown as unsigned numbers from the same
                // TAG[0].
                this.labelTAGNbBloc.Text = "Number of blocks : " + (uint)(((RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock);
                this.labelTagNbBit.Text = "Number of bits per blocks : " + (uint)(((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit);
                this.pictureBoxTagTAG.Image = ConID1356.Properties.Resources.TAG;
            }
        }

        /// <summary>
        /// Managing chip selection option (selected)
        /// </summary>
        /// <param name="sender">radioButtonTagSelected</param>
        /// <param name="e">Event data</param>
        private void radioButtonTagSelected_CheckedChanged(object sender, EventArgs e)
        {

            if (radioButtonTagSelected.Checked)
            {
                this.textBoxTagErrorCode.BackColor = Color.White;
                this.textBoxTagErrorCode.Text = "";
                // 0x10 is the value testflag returns for select mode alone, so this asks the
                // module for the system info of the currently selected tag.
                ConIDHF.GetInfo resultat = this.act.GetSystemInfo(((RWM)comboBoxTagCommand.Tag).Address, 0x10);
                if (ConIDHF.Acknldg.OperationSuccessful == resultat.AckCode)
                {
                    // On success the UID box shows the selected tag's UID but stays disabled,
                    // since the target is whichever tag is selected, not a typed UID.
                    this.textBoxTagUID.Text = resultat.UID.ToString("X08");
                    this.textBoxTagUID.Enabled = false;
                    this.labelTagUID.Text = "";
                    this.labelTAGNbBloc.Text = "";
                    this.labelTagNbBit.Text = "";
                    this.pictureBoxTagTAG.Image = ConID1356.Properties.Resources.TAGS;
                }
                else
                {
                    // If no tag answers, a warning appears and addressed mode is checked instead.
                    // That raises radioButtonTagAdressed_CheckedChanged, which refills the UID and
                    // labels from TAG[0].
                    System.Windows.Forms.MessageBox.Show("No tag selected", "Select error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.radioButtonTagAdressed.Checked = true;
                }
            }
        }

        /// <summary>
        /// Managing option of option flag (IDIS, TI-FINALITY SYSTRO CHIP)
        /// </summary>
        /// <param name="sender">checkBoxTagOtionFlag</param>
        /// <param name="e">Event data</param>
        private void checkBoxTagOtionFlag_CheckedChanged(object sender, EventArgs e)
        {
            // The option flag changes the grid only for Read; every other command keeps the grid
            // layout as it is.
            switch ((string)this.comboBoxTagCommand.Text)
            {
                //read command (IF OF Checked, activation flag reading)
                case "Read":
                    if (this.checkBoxTagOtionFlag.Checked)
                    {
                        // Showing the last column narrows the byte text box to 140 pixels less
                        // than the grid width; hiding it widens the box back to 100 pixels less.
                        this.dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = true;
                        this.textBoxGridBytes.Size = new Size(dataGridViewMEMORY.Size.Width - 140, 13);
                    }
                    else
                    {
                        this.dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
                        this.textBoxGridBytes.Size = new Size(dataGridViewMEMORY.Size.Width - 100, 13);
                    }

                    break;

                default:
                    break;
            }

        }
#endregion


        



#region Treeview management

        /// <summary>
        /// Printing all packets
        /// </summary>
        /// <param name="sender">printToolStripMenuItem2</param>
        /// <param name="e">Event data</param>
        private void printToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The print helper is used only when it reports successful setup; otherwise the click
            // does nothing.
            TreeviewPrint tvp = new TreeviewPrint();

            if (tvp.IsInitOK)
            {
                tvp.PrintPreviewTree(this.treeViewPacket, "Captured packets");
            }
            else
            {
            }
        }

        /// <summary>
        /// Printing selected packet
        /// </summary>
        /// <param name="sender">printToolStripMenuItem3</param>
        /// <param name="e">Event data</param>
        private void printToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Without a selected packet there is nothing to print, so the handler returns before
            // building anything.
            if (treeViewPacket.SelectedNode == null)
            {
                return;
            }

            //creation of a new treeview
            System.Windows.Forms.TreeView tree = new System.Windows.Forms.TreeView();
            // A separate TreeView is built so only the selected packet is printed. It copies the
            // image list, size and scroll setting so icons and layout match the packet view. The
            // node is cloned because a TreeNode already in treeViewPacket can't be added to a
            // second tree.
            tree.ImageList = treeViewPacket.ImageList;
            tree.Height = treeViewPacket.Height;
            tree.Width = treeViewPacket.Width;
            tree.Scrollable = treeViewPacket.Scrollable;
            //cloning selected packet
            System.Windows.Forms.TreeNode TN = (System.Windows.Forms.TreeNode)treeViewPacket.SelectedNode.Clone();
            //separing packet
            tree.Nodes.Add(TN);
            // TreeNode.Clone copies the whole subtree, and expanding it makes the preview show
            // every child of the packet.
            tree.ExpandAll();

            TreeviewPrint tvp = new TreeviewPrint();
            tvp.PrintPreviewTree(tree, "Captured packet");
        }
#endregion

        private void treeViewArchitectur_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }
     
        /// <summary>
        /// Managing address management button 
        /// </summary>
        /// <param name="sender">buttonAddressManager</param>
        /// <param name="e">Event data</param>
        private void buttonAdressManager_Click(object sender, EventArgs e)
        {
            // Polling is stopped first, so Polling_Tick stops querying the bus while the address
            // manager is open.
            Polling.Stop();
            // The address manager panel replaces the MLE, bus, tag and bootload views, and both
            // result buttons are reset to the plain window colour.
            this.panelAdressManager.Visible = true;
            this.groupBoxADMact.Visible = false;
            buttonOkAdM.BackColor = SystemColors.Window;
            buttonSetAdress.BackColor = SystemColors.Window;
            this.MLEView.Visible = false;
            this.BusView.Visible = false;
            this.TagView.Visible = false;
            this.panelBootload.Visible = false;
            this.groupBoxMLEADDWarning.Visible = true;

            // Each log entry is a TreeNode with image index 0, whose text is the current time and
            // the event.
            Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Address manager started", 0, 0));
        }

        /// <summary>
        /// Managing Bootload button 
        /// </summary>
        /// <param name="sender">buttonBootload</param>
        /// <param name="e">Event data</param>
        private void buttonBootload_Click(object sender, EventArgs e)
        {
            // The bootloader also stops polling before it touches the modules.
            Polling.Stop();
            this.BusPanel.Visible = true;
            this.ConfigPanel.Visible = false;
            this.BusView.Visible = false;
            this.MLEView.Visible = false;
            this.TagView.Visible = false;
            this.panelAdressManager.Visible = false;
            // panelBootload is shown before the model check, so if the check throws, the catch
            // below leaves this panel visible.
            this.panelBootload.Visible = true;

            //verification of rwm model compatibility
            try
            {
                // Only the first registered module's type is checked; for the listed types the
                // panel is hidden and a hex file is chosen straight away. Other types keep
                // panelBootload visible.
                if (Architecture.RWM[0].MLEtype == RWM.Type.TF4CE || Architecture.RWM[0].MLEtype == RWM.Type.TF4TI || Architecture.RWM[0].MLEtype == RWM.Type.TF4TINIO ||
                    Architecture.RWM[0].MLEtype == RWM.Type.TF4SPINIO || Architecture.RWM[0].MLEtype == RWM.Type.TF4PDINIO || Architecture.RWM[0].MLEtype == RWM.Type.TF8CE ||
                    Architecture.RWM[0].MLEtype == RWM.Type.TF8TI || Architecture.RWM[0].MLEtype == RWM.Type.TF8TINIO || Architecture.RWM[0].MLEtype == RWM.Type.TF8SPINIO ||
                    Architecture.RWM[0].MLEtype == RWM.Type.TF16CE || Architecture.RWM[0].MLEtype == RWM.Type.TF16TI)
                {
                    this.panelBootload.Visible = false;

                    //open file dialog
                    BtfileName = null;
                    // BtfileName is cleared just before the dialog, so a cancelled dialog leaves
                    // it null and bootloading does not start.
                    openHexFileDialog.CheckFileExists = true;
                    openHexFileDialog.CheckPathExists = true;
                    openHexFileDialog.DefaultExt = "hex";
                    openHexFileDialog.DereferenceLinks = false;
                    openHexFileDialog.Filter = "Hex files (*.hex)|*.hex|All files (*.*)|*.*";
                    openHexFileDialog.Multiselect = false;
                    openHexFileDialog.RestoreDirectory = false;
                    openHexFileDialog.ShowHelp = false;
                    openHexFileDialog.ShowReadOnly = false;
                    openHexFileDialog.Title = "Select a Hex file to open";
                    openHexFileDialog.ValidateNames = true;
                    //dialog from win
                    if (openHexFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //bootload start
                        BtfileName = openHexFileDialog.FileName;
                        // The start handler is called directly with null sender and event data, so
                        // it must not rely on either.
                        buttonBootloadStart_Click(null, null);

                    }
                }
                else
                {
                    this.panelBootload.Visible = true;
                }
            }
            catch
            {
            }

            // The log entry is added whether or not the model check, the dialog or the start
            // succeeded.
            Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Bootloader started", 0, 0));
        }

        /// <summary>
        /// Managing address manager button (EEPROM checked)
        /// </summary>
        /// <param name="sender">radioButtonAdresseFromEEPROM</param>
        /// <param name="e">Event data</param>
        private void radioButtonAdresseFromEEPROM_CheckedChanged(object sender, EventArgs e)
        {
            // Logical mode takes the address from the numeric box, so the box is enabled, and the
            // button colour is reset to clear the last result.
            if (radioButtonAdresseFromEEPROM.Checked)
            {
                buttonSetAdress.BackColor = SystemColors.Window;
                numericUpDownAdd.Enabled = true;

                Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Address manager Address mode change to LOGICAL", 0, 0));
            }
        }

        /// <summary>
        /// Managing address manager button (potentiometer checked)
        /// </summary>
        /// <param name="sender">radioButtonAdresseFromPOT</param>
        /// <param name="e">Event data</param>
        private void radioButtonAdresseFromPOT_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAdresseFromPOT.Checked)
            {
                // Physical mode does not use the typed address, so the box is disabled.
                numericUpDownAdd.Enabled = false;
                buttonSetAdress.BackColor = SystemColors.Window;

                Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Address manager Address mode change to PHYSICAL", 0, 0));
            }
        }

        /// <summary>
        /// Managing address management (config MLE)
        /// </summary>
        /// <param name="sender">buttonSetAdress</param>
        /// <param name="e">Event data</param>
        private void buttonSetAdress_Click(object sender, EventArgs e)
        {
            // The initial value is replaced by both reads at the end of the handler.
            ConIDHF.OneData address = new ConIDHF.OneData();

            //setting option
            if (radioButtonAdresseFromEEPROM.Checked)
            {
                // Every module gets the mode by broadcast to 255: the EEPROM button sends 1,
                // logical, and the potentiometer button sends 0, physical. The ack of this call is
                // ignored.
                act.SetAddressMode(255, 1);
            }
            else
            {
                act.SetAddressMode(255, 0);
            }

            //write value
            if (act.SetAddress(255, (byte)numericUpDownAdd.Value) == ConIDHF.Acknldg.OperationSuccessful)
            {
                // Only the SetAddress ack sets the button colour: green on success, red otherwise.
                buttonSetAdress.BackColor = Color.LightGreen;
            }
            else
            {
                buttonSetAdress.BackColor = Color.Red;
            }

            //reset all modules
            this.act.Reset(255);

            // Every module is reset before the log entry and the read-back, so the readings come
            // after the reset.
            Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Address manager fix config -> logical address change to " + numericUpDownAdd.Value.ToString(), 0, 0));

            address = act.GetAddress(255);
            // The address read back by broadcast is shown as a plain decimal number.
            labelActualValue.Text = "Actual address value : " + address.Data;

            address = act.GetLogicalAddress(255);
            // Only the low eight bits of the logical address are shown, so a Data value of 0x0105
            // displays as 5.
            labelValueEEPROMADD.Text = "Actual logical address : " + (address.Data & 0xff);
        }

        /// <summary>
        /// About window
        /// </summary>
        /// <param name="sender">aboutToolStripMenuItem</param>
        /// <param name="e">Event data</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            // The About box is modal, so the main form waits until it closes.
            about.ShowDialog();
        }

        /// <summary>
        /// clear all packet from packet viewer
        /// </summary>
        /// <param name="sender">clearAllToolStripMenuItem</param>
        /// <param name="e">Event data</param>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every captured packet node is removed from the packet viewer, with no confirmation.
            treeViewPacket.Nodes.Clear();
        }

        /// <summary>
        /// Clear the selected packet
        /// </summary>
        /// <param name="sender">clearSelectedNodeToolStripMenuItem</param>
        /// <param name="e">Event data</param>
        private void clearSelectedNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Remove is only called when a node is selected, so the menu item does nothing without
            // a selection.
            if (treeViewPacket.SelectedNode != null)
            {
                treeViewPacket.SelectedNode.Remove();
            }
        }


    }

}
