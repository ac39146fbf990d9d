/*
 * Reconfigures the tag-command panel each time the user picks a command in comboBoxTagCommand. The
 * handler reads the reader object stored in that combo's Tag, and takes the first tag's type, UID,
 * block count and bits per block to size the inputs and the memory grid. It first returns every
 * optional control to a hidden, empty baseline, clears and recolours the grid cells and renumbers
 * the byte headers. A switch on the command text then shows only what that command needs. The one
 * memory grid, with its byte text box and data-code group, is moved into groupBoxTagDataRe for
 * Write, Add and Compare, and into groupBoxTagResult for Read and Get Protection Status. The
 * Minimum and Hexadecimal settings of numericUpDownTagAdd carry over between selections unless a
 * case sets them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Excel = Microsoft.Office.Interop.Excel;
using RFID = Fennobex.RFID;


namespace ConID1356
{
    public partial class ConIDHFForm : Form
    {


        #region ConIDHFForm form...



        /// <summary>
        /// Runs on every selection change, so each branch must put back anything a previous
        /// selection changed; nothing here depends on which command was selected before, except the
        /// carried-over settings of numericUpDownTagAdd.
        /// </summary>
        private void comboBoxTagCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared loop counter for the grid-clearing, column-visibility and header loops below.
            int i;

            // Execute is enabled for every command first; only the HF Login branch below disables
            // it again, and only the next selection change re-enables it within this method.
            buttonTagExecute.Enabled = true;
            groupBoxTAGPW.Visible = false;
            // Clears the error code box and its colour so the result of the last command does not
            // stay on screen under a new one.
            textBoxTagErrorCode.BackColor = Color.White;
            textBoxTagErrorCode.Text = "";
            labelTagBlocStart.Visible = false;
            labelTagNubOfBloc.Visible = false;
            numericUpDownTagAdd.Visible = false;
            numericUpDownTagNb.Visible = false;

            

            // Casts the combo's Tag to RFID.RWM and looks only at TAG[0]; a Tag holding another
            // type throws InvalidCastException, and a null Tag throws NullReferenceException. LF
            // tags have two trailing grid columns after the byte columns, other types have one.
            if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == RFID.TAG.Type.LF)
            {
                dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
                dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 2].Visible = false;
            }
            else
            {
                dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
            }


            // Baseline: the grid, lock options, byte text box and data-code group are hidden, and
            // only the cases that need them show them again.
            dataGridViewMEMORY.Visible = false;
            comboBoxLockOption.Visible = false;
            textBoxGridBytes.Visible = false;
            groupBoxTagDataCode.Visible = false;
                    
      

            // Hides all Get Info labels; only the "Get Info" case shows them again.
            AfiTitleLabel.Visible = false;
            lbAFID.Visible = false;
            lbBlockSD.Visible = false;
            lbBlockST.Visible = false;
            lbDSFIDT.Visible = false;
            lbIcRefD.Visible = false;
            lbIcRefT.Visible = false;
            lbNbBlocD.Visible = false;
            lbNbBlocT.Visible = false;
            lbDSFIDD.Visible = false;
            lbUIDD.Visible = false;
            lbUIDT.Visible = false;
            // Unchecks the option flag on every selection, so the Read branch below always starts
            // from the unchecked state of this checkbox.
            checkBoxTagOtionFlag.Checked = false;
            lbtagResRN.Visible = false;

            // Masks off all but the top three bytes of the UID and compares them with E0 04 02.
            // Example: UID 0xE004020012345678 masks to 0xE004020000000000 and disables the
            // checkbox, while 0xE004010012345678 leaves it enabled. The HF Read case enables it
            // again whatever the UID.
            if ((((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].UID & 0xFFFFFF0000000000) == 0xE004020000000000)
            {
                checkBoxTagOtionFlag.Enabled = false;
            }
            else
            {
                checkBoxTagOtionFlag.Enabled = true;
            }


            /* clear all msg grid */
            for (i = 0; i < (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock; i++)
            {
                // Clears rows 0 to NbBlock-1 and byte columns 1 to NbBit/8, leaving column 0
                // untouched. With NbBit = 32, j runs 1 to 4. The grid must have at least NbBlock
                // rows and NbBit/8 + 1 columns, or the indexer throws.
                for (int j = 1; j <= (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8; j++)
                {
                    dataGridViewMEMORY.Rows[i].Cells[j].Value = "";
                    // Alternates the shading by column so neighbouring bytes can be told apart:
                    // even columns 2 and 4 get GradientInactiveCaption, odd columns 1 and 3 get
                    // InactiveCaption.
                    if ((j % 2) == 0)
                    {
                        dataGridViewMEMORY.Rows[i].Cells[j].Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    else
                    {
                        dataGridViewMEMORY.Rows[i].Cells[j].Style.BackColor = SystemColors.InactiveCaption;
                    }
                }

            }

            /* set Visible columns */
            for (i = 0; i < dataGridViewMEMORY.ColumnCount; i++)
            {
                // Shows every column, including the columns hidden earlier and those Get
                // Protection Status hid. The cases that show the grid then hide or show the
                // trailing columns themselves; for the other cases the grid itself stays hidden.
                dataGridViewMEMORY.Columns[i].Visible = true;
            }


            /* set columns names */
            if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == RFID.TAG.Type.LF)
            {
                // Byte headers count down toward the right, to 0. A TagIt_HFI_Plus tag has two
                // status columns after its bytes: with 5 columns, columns 1 and 2 are titled 1, 0.
                // These loops also restore header 1 after Get Protection Status has renamed it.
                for (i = 1; i < dataGridViewMEMORY.ColumnCount - 2; i++)
                    dataGridViewMEMORY.Columns[i].HeaderText = Convert.ToString(dataGridViewMEMORY.ColumnCount - 3 - i);
            }
            else
            {
                // Non-LF: only the last column is left out. With 6 columns, i runs 1 to 4 and the
                // headers become 3, 2, 1, 0, so byte 0 sits next to the trailing column.
                for (i = 1; i < dataGridViewMEMORY.ColumnCount - 1; i++)
                    dataGridViewMEMORY.Columns[i].HeaderText = Convert.ToString(dataGridViewMEMORY.ColumnCount - 2 - i);
            }



            // Setting Value to Minimum and to 1 stays within the allowed range for each control,
            // so these assignments cannot throw. Minimum is not reset here, so a Minimum of 6 left
            // by an LF selection still applies.
            numericUpDownTagAdd.Value = numericUpDownTagAdd.Minimum;
            numericUpDownTagNb.Value = 1;

            numericUpDownPW.Value = 0;



            // Calls the block-count handler directly, with null sender and args, after the count
            // has been reset to 1, so whatever it derives from that count matches the new
            // selection.
            numericUpDownTagNb_ValueChanged(null, null);

            // Compares the visible command text exactly, so a combo item whose text differs in
            // case or spacing falls through to default and keeps the hidden baseline.
            switch (comboBoxTagCommand.Text)
            {
                // Write and Add have empty case labels, so they fall into Compare and share its
                // block-range layout.
                case "Write":
                    
                case "Add":
                
                case "Compare":
                    labelTagBlocStart.Text = "Address block start";
                    labelTagNubOfBloc.Text = "Number of blocks";
                    labelTagBlocStart.Visible = true;
                    labelTagNubOfBloc.Visible = true;
                    numericUpDownTagAdd.Visible = true;
                    numericUpDownTagNb.Visible = true;

                    // Start address runs 0 to NbBlock-1 and count 1 to NbBlock. Example: NbBlock =
                    // 28 gives start 0 to 27 and count 1 to 28. If a current Value is above a new
                    // Maximum, NumericUpDown clamps it down.
                    numericUpDownTagAdd.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock - 1;
                    numericUpDownTagNb.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock;


                    // Hides the trailing columns again after the show-all loop, so these commands
                    // display only byte columns: two trailing columns for LF, one for the others.
                    if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == RFID.TAG.Type.LF)
                    {
                        dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
                        dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 2].Visible = false;
                    }
                    else
                    {
                        dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
                    }

                    // Controls.Add moves each control out of its current parent, so the single
                    // grid, text box and code group now belong to the data-entry group box. Read
                    // and Get Protection Status move them back into groupBoxTagResult.
                    groupBoxTagDataRe.Controls.Add(dataGridViewMEMORY);
                    groupBoxTagDataRe.Controls.Add(textBoxGridBytes);
                    groupBoxTagDataRe.Controls.Add(groupBoxTagDataCode);
                  

                    // The grid starts 165 px down and leaves 20 px of margin. Example: a group box
                    // 400 px high gives a grid 400 - 20 - 165 = 215 px high.
                    dataGridViewMEMORY.Location = new Point(Offset, 165);
                    dataGridViewMEMORY.Size = new Size(groupBoxTagDataRe.Size.Width - 20, groupBoxTagDataRe.Size.Height - 20 - 165);



                    // The byte text box and the code group sit above the grid and are 100 px
                    // narrower than it.
                    textBoxGridBytes.Location = new Point(90, 150); ;
                    textBoxGridBytes.Size = new Size(dataGridViewMEMORY.Size.Width - 100, 13);
                    groupBoxTagDataCode.Location = new Point(90, 110);
                    groupBoxTagDataCode.Size = new Size(dataGridViewMEMORY.Size.Width - 100, 35);
                    // Centres the decimal radio button in the code group. Example: a 300 px group
                    // and a 60 px button put the button at x = 150 - 30 = 120.
                    radioButtonTagDec.Location = new Point(groupBoxTagDataCode.Size.Width / 2 - radioButtonTagDec.Size.Width / 2, 12);

                    dataGridViewMEMORY.Visible = true;
                    textBoxGridBytes.Visible = true;
                    groupBoxTagDataCode.Visible = true;

     
                    // The values are reset before the LF Minimum is raised. Raising Minimum above
                    // the current Value makes NumericUpDown move Value up, so an LF start address
                    // becomes 6.
                    numericUpDownTagAdd.Value = numericUpDownTagAdd.Minimum;
                    numericUpDownTagNb.Value = 1;

                    /* Block address start for CN606 starts at 6 */
                    if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == RFID.TAG.Type.LF)
                    {
                        numericUpDownTagAdd.Minimum = 6;
                    }

                    break;

                // Read has two layouts: HF shows the last column depending on the option flag, and
                // LF always shows both trailing columns beside the bytes.
                case "Read":

                    if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype != RFID.TAG.Type.LF)
                    {
                        // Re-enables the option flag for HF Read even when the UID test above
                        // disabled it.
                        checkBoxTagOtionFlag.Enabled = true;
                        labelTagBlocStart.Text = "Address block start";
                        labelTagNubOfBloc.Text = "Number of blocks";

                        if (checkBoxTagOtionFlag.Checked)
                        {
                            // The trailing column appears only when the option flag is checked;
                            // since the flag was just unchecked, this call takes the hidden path.
                            dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = true;
                        }
                        else
                        {
                            dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = false;
                        }

                        labelTagBlocStart.Visible = true;
                        labelTagNubOfBloc.Visible = true;
                        numericUpDownTagAdd.Visible = true;
                        numericUpDownTagNb.Visible = true;

                        numericUpDownTagAdd.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock - 1;
                        numericUpDownTagNb.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock;

                        // Moves the shared grid, code group and byte text box into the result
                        // group box, so read data is shown there.
                        groupBoxTagResult.Controls.Add(dataGridViewMEMORY);
                        groupBoxTagResult.Controls.Add(groupBoxTagDataCode);
                        groupBoxTagResult.Controls.Add(textBoxGridBytes);

                        // The grid starts 104 px down. Example: a 300 px high result box gives a
                        // grid 300 - 20 - 104 = 176 px high.
                        dataGridViewMEMORY.Location = new Point(Offset, 104);
                        dataGridViewMEMORY.Size = new Size(groupBoxTagResult.Size.Width - 20, groupBoxTagResult.Size.Height - 20 - 104);
                        textBoxGridBytes.Location = new Point(90, 89);
                        // The byte text box is 140 px narrower than the grid when the option
                        // column is shown and 100 px narrower otherwise. Example: a 600 px grid
                        // gives 460 px or 500 px.
                        if (checkBoxTagOtionFlag.Checked)
                        {
                            textBoxGridBytes.Size = new Size(dataGridViewMEMORY.Size.Width - 140, 13);
                        }
                        else
                        {
                            textBoxGridBytes.Size = new Size(dataGridViewMEMORY.Size.Width - 100, 13);
                        }
                        groupBoxTagDataCode.Location = new Point(90, 45);
                        if (checkBoxTagOtionFlag.Checked)
                        {
                            groupBoxTagDataCode.Size = new Size(dataGridViewMEMORY.Size.Width - 140, 35);
                        }
                        else
                        {
                            groupBoxTagDataCode.Size = new Size(dataGridViewMEMORY.Size.Width - 100, 35);
                        }
                        radioButtonTagDec.Location = new Point(groupBoxTagDataCode.Size.Width / 2 - radioButtonTagDec.Size.Width / 2, 12);

                        dataGridViewMEMORY.Visible = true;
                        textBoxGridBytes.Visible = true;
                        groupBoxTagDataCode.Visible = true;

                        numericUpDownTagAdd.Value = numericUpDownTagAdd.Minimum;
                        numericUpDownTagNb.Value = 1;

                    }
                    else
                    {
                        /* Block address start for CN606 starts at 6 */
                        numericUpDownTagAdd.Minimum = 6;

                        labelTagBlocStart.Text = "Address block start";
                        labelTagNubOfBloc.Text = "Number of blocks";

                        // LF Read shows both trailing columns, so the text box and code group
                        // below are 190 px narrower than the grid to stay clear of them.
                        dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 1].Visible = true;
                        dataGridViewMEMORY.Columns[dataGridViewMEMORY.ColumnCount - 2].Visible = true;
    

                        labelTagBlocStart.Visible = true;
                        labelTagNubOfBloc.Visible = true;
                        numericUpDownTagAdd.Visible = true;
                        numericUpDownTagNb.Visible = true;

                        numericUpDownTagAdd.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock - 1;
                        numericUpDownTagNb.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock;

                        groupBoxTagResult.Controls.Add(dataGridViewMEMORY);
                        groupBoxTagResult.Controls.Add(groupBoxTagDataCode);
                        groupBoxTagResult.Controls.Add(textBoxGridBytes);

                        dataGridViewMEMORY.Location = new Point(Offset, 104);
                        dataGridViewMEMORY.Size = new Size(groupBoxTagResult.Size.Width - 20, groupBoxTagResult.Size.Height - 20 - 104);
                        textBoxGridBytes.Location = new Point(90, 89);
                        textBoxGridBytes.Size = new Size(dataGridViewMEMORY.Size.Width - 190, 13);
                        groupBoxTagDataCode.Location = new Point(90, 45);
                        groupBoxTagDataCode.Size = new Size(dataGridViewMEMORY.Size.Width - 190, 35);
                        radioButtonTagDec.Location = new Point(groupBoxTagDataCode.Size.Width / 2 - radioButtonTagDec.Size.Width / 2, 12);

                        dataGridViewMEMORY.Visible = true;
                        textBoxGridBytes.Visible = true;
                        groupBoxTagDataCode.Visible = true;

                        // Minimum was raised to 6 above, so this sets the LF start address to 6.
                        numericUpDownTagAdd.Value = numericUpDownTagAdd.Minimum;
                        numericUpDownTagNb.Value = 1;
                    }

                    break;


                case "Lock": 
                    
                    // Both Lock branches take a block range and hide the grid. Only the LF branch
                    // also offers the lock option list.
                    if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype != RFID.TAG.Type.LF)
                    {
                        labelTagBlocStart.Text = "Address block start";
                        labelTagNubOfBloc.Text = "Number of blocks";

                        labelTagBlocStart.Visible = true;
                        labelTagNubOfBloc.Visible = true;
                        numericUpDownTagAdd.Visible = true;
                        numericUpDownTagNb.Visible = true;

                        numericUpDownTagAdd.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock - 1;
                        numericUpDownTagNb.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock;

                        dataGridViewMEMORY.Visible = false;
                        textBoxGridBytes.Visible = false;
                        groupBoxTagDataCode.Visible = false;
                        
                    }
                    else
                    {
                        labelTagBlocStart.Text = "Address block start";
                        labelTagNubOfBloc.Text = "Number of blocks";

                        labelTagBlocStart.Visible = true;
                        labelTagNubOfBloc.Visible = true;
                        numericUpDownTagAdd.Visible = true;
                        numericUpDownTagNb.Visible = true;

                        numericUpDownTagAdd.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock - 1;
                        numericUpDownTagNb.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock;

                        dataGridViewMEMORY.Visible = false;
                        textBoxGridBytes.Visible = false;
                        groupBoxTagDataCode.Visible = false;
                       
                        // Refills the lock options each time so repeated selections don't add
                        // duplicates, and selects the first entry so the option is never empty.
                        comboBoxLockOption.Items.Clear();
                        comboBoxLockOption.Items.Add(" 01: Read");
                        comboBoxLockOption.Items.Add(" 02: Write");
                        comboBoxLockOption.Items.Add(" 03: Read / Write");
                        comboBoxLockOption.SelectedIndex = 0;

                        comboBoxLockOption.Visible = true;
                    }

                    break;
                

                case "Write AFI":
                    // Reuses the block-start input for the AFI value, limited to one byte (0 to
                    // 255).
                    labelTagBlocStart.Text = "AFI";
                   
                    labelTagBlocStart.Visible = true;
                    numericUpDownTagAdd.Visible = true;
                    numericUpDownTagAdd.Maximum = 255;
                    break;
                
                // These commands need no extra input, so the hidden baseline is their whole
                // layout.
                case "Lock AFI":
                    break;
                case "Get Random Number":
                    break;
                case "Set Password":
                     // Shows the password group with the value input and ID list, but without the
                     // random-number button, random-number box and XOR result.
                     groupBoxTAGPW.Visible = true;
                    numericUpDownPW.Visible = true;
                    buttonTAGGetRN.Visible = false;
                    textBoxTAGRN.Visible = false;
                    textBoxTagPWXOR.Visible = false;
                    labelTAGPW.Visible = true;
                    labelTAGPW.Text = "XOR Password";
                    labelTAGPWID.Visible = true;
                    labelTAGPWID.Text = "PW ID : ";
                    labelTAGPWXOR.Visible = false;
                    //---------------- remplir combobox
                    comboBoxTAGPWID.Items.Clear();
                    comboBoxTAGPWID.Items.Add(" 01: Read");
                    comboBoxTAGPWID.Items.Add(" 02: Write");
                    comboBoxTAGPWID.Items.Add(" 08: Destroy Tag");
                    comboBoxTAGPWID.SelectedIndex = 0;
                    comboBoxTAGPWID.Visible = true;
                    break;
                case "Login":

                    // HF Login shows the random-number button and the XOR fields and disables
                    // Execute, so this handler alone does not let Login run until something else
                    // enables the button.
                    if (((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype != RFID.TAG.Type.LF)
                    {
                        buttonTagExecute.Enabled = false;
                        groupBoxTAGPW.Visible = true;
                        numericUpDownPW.Visible = true;
                        buttonTAGGetRN.Visible = true;
                        textBoxTAGRN.Visible = true;
                        textBoxTagPWXOR.Visible = true;
                        labelTAGPW.Visible = true;
                        labelTAGPW.Text = "Password";
                        labelTAGPWID.Visible = true;
                        labelTAGPWID.Text = "PW ID : ";
                        labelTAGPWXOR.Visible = true;
                        //---------------- remplir combobox
                        comboBoxTAGPWID.Items.Clear();
                        comboBoxTAGPWID.Items.Add(" 01: Read");
                        comboBoxTAGPWID.Items.Add(" 02: Write");
                        comboBoxTAGPWID.Items.Add(" 08: Destroy Tag");
                        comboBoxTAGPWID.SelectedIndex = 0;
                        comboBoxTAGPWID.Visible = true;
                    }
                    else
                    {
                        // LF Login takes a 16-bit value in the block-start input. Maximum and
                        // Minimum are set before Value, so 0 is always within range, and the hex
                        // radio button is selected.
                        labelTagBlocStart.Text = "LOGIN :";
                        labelTagBlocStart.Visible = true;
                        numericUpDownTagAdd.Visible = true;
                        numericUpDownTagAdd.Maximum = 65535;
                        numericUpDownTagAdd.Minimum = 0;
                        numericUpDownTagAdd.Value = 0;
                        radioButtonTagConHex.Checked = true;
                    }
                   
                    break;

                case "Write Configuration LF":
                    // Sets a 16-bit range and hex entry, then opens the configuration dialog
                    // modally; the handler waits here until the dialog closes.
                    labelTagBlocStart.Text = "Config :";
                  
                    labelTagBlocStart.Visible = true;
                    numericUpDownTagAdd.Visible = true;
                    numericUpDownTagAdd.Maximum = 65535;
                    numericUpDownTagAdd.Minimum = 0;
                    radioButtonTagConHex.Checked = true;
                    Config Fennobex_ConfigForm = new Config();
                    try
                    {
                        DialogResult rslt = Fennobex_ConfigForm.ShowDialog();
                        if (rslt == System.Windows.Forms.DialogResult.OK)
                        {
                            // Only an OK result copies ConfigurationWord into the input and
                            // switches it to hex display. The word must be within 0 to 65535, or
                            // the assignment throws. Hexadecimal is never set back to false in
                            // this method.
                            numericUpDownTagAdd.Value = Fennobex_ConfigForm.ConfigurationWord;
                            numericUpDownTagAdd.Hexadecimal = true;
                        }
                    }
                    finally { Fennobex_ConfigForm.Dispose(); }
                    break;
                  
                
                   
                case "Write Password LF":
                    // Same 16-bit hex input as LF Login, with the label changed to Password.
                    labelTagBlocStart.Text = "Password :";
                    
                    labelTagBlocStart.Visible = true;
                    numericUpDownTagAdd.Visible = true;
                    numericUpDownTagAdd.Maximum = 65535;
                    numericUpDownTagAdd.Minimum = 0;
                    numericUpDownTagAdd.Value = 0;
                    radioButtonTagConHex.Checked = true;
                    break;
                case "Lock Password":
                    // Only the password ID list is shown; the value input and the random-number
                    // fields stay hidden.
                    groupBoxTAGPW.Visible = true;
                    buttonTAGGetRN.Visible = false;
                    textBoxTAGRN.Visible = false;
                    textBoxTagPWXOR.Visible = false;
                    numericUpDownPW.Visible = false;
                    labelTAGPW.Visible = false;
                    labelTAGPWID.Visible = true;
                    labelTAGPWID.Text = "PW ID : ";
                    labelTAGPWXOR.Visible = false;
                    
                    //---------------- remplir combobox
                    comboBoxTAGPWID.Items.Clear();
                    comboBoxTAGPWID.Items.Add(" 01: Read");
                    comboBoxTAGPWID.Items.Add(" 02: Write");
                    comboBoxTAGPWID.Items.Add(" 08: Destroy Tag");
                    comboBoxTAGPWID.SelectedIndex = 0;
                    comboBoxTAGPWID.Visible = true;
                    break;
                case "Destroy Tag":
                    
                    // Destroy Tag and 64 bits protection keep the password group hidden and need
                    // no input.
                    groupBoxTAGPW.Visible = false;
                    break;
                case "64 bits protection":
                    groupBoxTAGPW.Visible = false;
                    break;
                case "Protect Page":
                    // Reuses the password group: numericUpDownPW becomes the page number and the
                    // ID list offers four protection settings, with the first one selected.
                    groupBoxTAGPW.Visible = true;
                    buttonTAGGetRN.Visible = false;
                    textBoxTAGRN.Visible = false;
                    textBoxTagPWXOR.Visible = false;
                    numericUpDownPW.Visible = true;
                    labelTAGPW.Visible = true;
                    labelTAGPW.Text = "Page number :";
                    labelTAGPWID.Visible = true;
                    labelTAGPWID.Text = "Protect : ";
                    labelTAGPWXOR.Visible = false;
                    
                    //---------------- remplir combobox
                    comboBoxTAGPWID.Items.Clear();
                    comboBoxTAGPWID.Items.Add(" 00: Public");
                    comboBoxTAGPWID.Items.Add(" 01: R and W by R_PW protected");
                    comboBoxTAGPWID.Items.Add(" 10: W by W_PW protected");
                    comboBoxTAGPWID.Items.Add(" 11: R by R_PW and W by W_PW protected");
                    comboBoxTAGPWID.SelectedIndex = 0;
                    comboBoxTAGPWID.Visible = true;
                    break;
                case "Lock Page Protection":
                    // Only the page number input is shown; the ID list and its label are hidden.
                    groupBoxTAGPW.Visible = true;
                    labelTAGPW.Visible = true;
                    labelTAGPW.Text = "Page number :";
                    labelTAGPWID.Visible = false;
                    labelTAGPWXOR.Visible = false;
                    numericUpDownPW.Visible = true;
                    buttonTAGGetRN.Visible = false;
                    textBoxTAGRN.Visible = false;
                    textBoxTagPWXOR.Visible = false;
                    comboBoxTAGPWID.Visible = false;
                    break;
                case "Get Protection Status":
                    // Shows a block range and keeps only grid columns 0 and 1; column 1 is renamed
                    // for the status. Because the header loops run on the next selection, the byte
                    // titles come back.
                    groupBoxTAGPW.Visible = false;
                    labelTagBlocStart.Text = "Address block start";
                    labelTagNubOfBloc.Text = "Number of blocks";

                    labelTagBlocStart.Visible = true;
                    labelTagNubOfBloc.Visible = true;
                    numericUpDownTagAdd.Visible = true;
                    numericUpDownTagNb.Visible = true;

                    numericUpDownTagAdd.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock - 1;
                    numericUpDownTagNb.Maximum = (int)((RFID.RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock;

                   
                    /* cacher colonnes */
                    for (i = 2; i < dataGridViewMEMORY.ColumnCount; i++)
                    {
                        dataGridViewMEMORY.Columns[i].Visible = false;
                    }

                    /* renommer colonne */
                    dataGridViewMEMORY.Columns[1].HeaderText = "Protection Status [bin]";

                    // Uses the same result layout as HF Read, but with the byte text box and code
                    // group hidden, since only the status column is shown.
                    groupBoxTagResult.Controls.Add(dataGridViewMEMORY);
                    groupBoxTagResult.Controls.Add(groupBoxTagDataCode);
                    groupBoxTagResult.Controls.Add(textBoxGridBytes);

                   
                    dataGridViewMEMORY.Location = new Point(Offset, 104);
                    dataGridViewMEMORY.Size = new Size(groupBoxTagResult.Size.Width - 20, groupBoxTagResult.Size.Height - 20 - 104);

                    dataGridViewMEMORY.Visible = true;
                    textBoxGridBytes.Visible = false;
                    groupBoxTagDataCode.Visible = false;
                    break;
                case "Write Password":
                    // Same layout as Set Password, but the value label reads Password.
                    groupBoxTAGPW.Visible = true;
                    numericUpDownPW.Visible = true;
                    buttonTAGGetRN.Visible = false;
                    textBoxTAGRN.Visible = false;
                    textBoxTagPWXOR.Visible = false;
                    labelTAGPW.Visible = true;
                    labelTAGPW.Text = "Password";
                    labelTAGPWID.Visible = true;
                    labelTAGPWID.Text = "PW ID : ";
                    labelTAGPWXOR.Visible = false;
                    //---------------- remplir combobox

                    comboBoxTAGPWID.Items.Clear();
                    comboBoxTAGPWID.Items.Add(" 01: Read");
                    comboBoxTAGPWID.Items.Add(" 02: Write");
                    comboBoxTAGPWID.Items.Add(" 08: Destroy Tag");
                    comboBoxTAGPWID.SelectedIndex = 0;
                    comboBoxTAGPWID.Visible = true;
                    break;
                case "Write DSFID":
                    // Reuses the block-start input for the DSFID value, limited to one byte (0 to
                    // 255).
                    labelTagBlocStart.Text = "DSFID";
               
                    labelTagBlocStart.Visible = true;
                    numericUpDownTagAdd.Visible = true;
                    numericUpDownTagAdd.Maximum = 255;
                    break;
                case "Lock DSFID":
                    break;
                case "Select":
                    break;
                case "Unselect":
                    break;
                case "Stay quiet":
                    break;
                case "Reset to ready":
                    break;
                case "Read Protect":
                    break;
                case "Get Info":
                    // Shows the Get Info labels and empties six of them, so values from a previous
                    // Get Info are not shown before the new reply arrives.
                    AfiTitleLabel.Visible = true;
                    lbAFID.Visible = true;
                    lbBlockSD.Visible = true;
                    lbBlockST.Visible = true;
                    lbDSFIDT.Visible = true;
                    lbIcRefD.Visible = true;
                    lbIcRefT.Visible = true;
                    lbNbBlocD.Visible = true;
                    lbNbBlocT.Visible = true;
                    lbDSFIDD.Visible = true;
                    lbUIDT.Visible = true;
                    lbUIDD.Visible = true;
                   
                    lbUIDD.Text = "";
                    lbAFID.Text = "";
                    lbBlockSD.Text = "";
                    lbIcRefD.Text = "";
                    lbNbBlocD.Text = "";
                    lbDSFIDD.Text = "";
                    break;
                case "Set EAS":
                    break;
                case "Get EAS":
                    break;
                // Unmatched command text leaves the baseline with everything optional hidden.
                default:
                    break;
            }

        }

        #endregion
    }
}
