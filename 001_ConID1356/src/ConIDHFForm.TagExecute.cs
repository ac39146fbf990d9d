/*
 * Sends one tag command, chosen by the text of the command list, to a reader through act, then
 * shows the reply code in a green or salmon result box. The RWM object stored in
 * comboBoxTagCommand.Tag supplies the reader address and, from TAG[0], the tag type, UID, block
 * size and block count that every case reads. For Write, Add and Compare, block data moves from
 * the memory grid into a byte array with each block's bytes reversed. For Read, bytes come back,
 * are reversed per block and are laid into the grid, with status bytes shown as colours and ticks.
 * Several commands pick an LF or HF call by tag type, and a UID or no-UID overload by the
 * addressed radio button. Read also leaves the option checkbox ticked and reformats the grid
 * through the display-mode handlers, so its effects last past the click.
 */
using System;
using System.IO.Ports;
using Fennobex.RFID;
using static Fennobex.RFID.ConIDHF;
using System.Windows.Forms;
using System.Drawing;
namespace ConID1356
{
	public partial class ConIDHFForm : Form
	{
        /// <summary>
        /// Runs the command named by comboBoxTagCommand.Text against the first tag of the RWM held
        /// in comboBoxTagCommand.Tag. The reply code appears in textBoxTagErrorCode, light green
        /// for OK and light salmon otherwise. Every command case casts Tag to RWM and reads TAG[0],
        /// so Tag must be an RWM holding at least one tag.
        /// </summary>
        private void buttonTagExecute_Click(object sender, EventArgs e)
        {
            // Reply code of the current command. Most cases assign it before the result display at
            // the end of their section. Compare copies it from its Data reply, while Get
            // Protection Status, Get Random Number, Get Info and Read show the code from their own
            // reply objects and never touch Ack.
            Acknldg Ack;
            // Holds the replies that carry both a code and a TabData array, used by Compare, Get
            // Protection Status and Read. Variables declared inside one case, such as TagTable,
            // Step and TempLock2, are in scope for the whole switch block, so later cases cannot
            // declare those names again.
            Data DataTmp;

            // TempLock starts at 0 on every click. Each case that sets it does so from a list text
            // or index, and an unmatched choice sends 0.
            byte TempLock = 0; // Option de verrouillage
            
            // Clear Error Taf
            textBoxTagErrorCode.BackColor = Color.White;
            // The box is cleared first, so it never shows the previous command's code.
            textBoxTagErrorCode.Text = "";

            // Case labels must equal the list texts exactly, including spacing and capitals.
            switch (comboBoxTagCommand.Text)
            {
                // Write, Add and Compare share one body. The grid is packed into TagTable the same
                // way for all three, and the command text is tested again further down to choose
                // which act call to make.
                case "Write":
                case "Add":
                case "Compare":
                    // The table holds one byte per grid cell, blocks times NbBit / 8. Three 32-bit
                    // blocks give 12 bytes, all starting at 0.
                    Byte[] TagTable = new byte[(int)numericUpDownTagNb.Value * ((int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8)];

                    // The grid row index is the block address. Columns 1 to NbBit / 8 hold the
                    // block bytes in display order.
                    for (int row = (int)numericUpDownTagAdd.Value; row < numericUpDownTagAdd.Value + numericUpDownTagNb.Value; row++)
                    {
                        // With address 2, count 3 and 32-bit blocks, row 3 column 2 lands at index
                        // (3 - 2) * 4 + (2 - 1) = 5. NbBit / 8 is integer division, so a block
                        // size that is not a multiple of 8 loses its remainder. Rows are fetched
                        // by index, so the grid must hold rows up to address + count - 1.
                        // Otherwise Rows[row] throws ArgumentOutOfRangeException, and nothing in
                        // this section catches it.
                        for (int col = 1; col < (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8 + 1; col++)
                        {
                            // The null check has to come before GetType, which would throw
                            // NullReferenceException on an empty cell.
                            if (dataGridViewMEMORY.Rows[row].Cells[col].Value != null)
                            {
                                // Only Int32 and Char values are taken, which are the types Read
                                // stores in numeric and ASCII mode. Any other value, such as the
                                // empty strings the clearing loops write, leaves the byte at 0,
                                // and so does a null cell.
                                switch (dataGridViewMEMORY.Rows[row].Cells[col].Value.GetType().FullName)
                                {
                                    // The cast reads (Byte)(int) because the box holds an Int32
                                    // and must first be unboxed to int. Unboxing it straight to
                                    // Byte would throw InvalidCastException.
                                    case "System.Int32":
                                        // The int to byte cast keeps only the low 8 bits in an
                                        // unchecked context, so 300 becomes 44.
                                        TagTable[(row - (int)numericUpDownTagAdd.Value) * ((int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8) + (col - 1)] = (Byte)(int)dataGridViewMEMORY.Rows[row].Cells[col].Value;
                                        break;

                                    // A boxed char is likewise unboxed to char first and then
                                    // narrowed, so 'A' becomes 65.
                                    case "System.Char":
                                        // A char above 255 likewise keeps only its low byte.
                                        TagTable[(row - (int)numericUpDownTagAdd.Value) * ((int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8) + (col - 1)] = (Byte)(Char)dataGridViewMEMORY.Rows[row].Cells[col].Value;
                                        break;
                                }
                            }
                        }
                    }

                    // Bytes are reversed within each block before sending, so grid column 1 goes
                    // out last. With 32-bit blocks Step is 4. Two blocks entered as 11 22 33 44
                    // and 55 66 77 88 are sent as 44 33 22 11 and 88 77 66 55.
                    int   Step = (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8;

                    // TagTable.Length is count times Step, so every block here is whole. NbBit
                    // must be at least 8: below that Step is 0, and this integer division then
                    // throws DivideByZeroException before any call is made.
                    for (int j = 0; j < (TagTable.Length / Step); j++)
					{
						// The copy is needed because reversing in place would overwrite bytes the
						// second loop still has to read.
						byte[]   Data = new byte[Step];
						// Inside this loop the name Data refers to the local byte array, not to
						// the Data type of DataTmp.
						for (int i = 0; i < Step; i++)
						{
							Data[i] = TagTable[j*Step + i];
						}
						for (int i = 0; i < Step; i++)
						{
							// Position i takes the copied byte at Step - i - 1, so with Step 4
							// positions 0, 1, 2 and 3 take copied bytes 3, 2, 1 and 0.
							TagTable[j*Step + i] = Data[Step - i - 1];
						}
					}

                    // Ack is only assigned inside the ifs below. This start value keeps it
                    // definitely assigned and is what the result box shows if none of them runs.
                    Ack = Acknldg.NotDef;

                    // TAGtype of TAG[0] chooses the branch. The three command-text tests inside it
                    // are separate ifs, but only one can match because the case was entered with
                    // exactly one of the three texts.
                    if (((RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == Fennobex.RFID.TAG.Type.LF)
                    {
                        // Casting a decimal control value to byte drops any fraction. It throws
                        // OverflowException below 0 or above 255, so the address and count
                        // controls must stay within that range. For ICODE_SLIx the call carries
                        // neither the testflag flags nor the UID.
                        if (comboBoxTagCommand.Text == "Write") Ack = act.WriteLF(((RWM)comboBoxTagCommand.Tag).Address,
                                                                    (byte)numericUpDownTagAdd.Value,
                                                                    (byte)numericUpDownTagNb.Value,
                                                                    TagTable);

                        // Add sends the same reversed bytes, start block and count as Write, so
                        // the grid is filled in display order just as for Write.
                        if (comboBoxTagCommand.Text == "Add") Ack = act.AddLF(((RWM)comboBoxTagCommand.Tag).Address,
                                                                    (byte)numericUpDownTagAdd.Value,
                                                                    (byte)numericUpDownTagNb.Value,
                                                                    TagTable);

                        if (comboBoxTagCommand.Text == "Compare")
                        {
                            // ComparLF gets the same start, count and reversed TagTable as a write
                            // would, so the blocks it compares are the same rows the loop below
                            // colours.
                            DataTmp = act.ComparLF(((RWM)comboBoxTagCommand.Tag).Address,
                                                                 (byte)numericUpDownTagAdd.Value,
                                                                 (byte)numericUpDownTagNb.Value,
                                                                 TagTable);
                                                                 
                            // Copying the code into Ack lets the shared result display after this
                            // branch show Compare's code the same way as Write and Add.
                            Ack = DataTmp.AckCode;
                            // On any other code the grid colours are left as they were.
                            if (DataTmp.AckCode == Acknldg.OperationSuccessful)
                            {
                                // Rows run over the same range that filled TagTable. With address
                                // 2 and count 3, rows 2, 3 and 4 read TabData[0], [1] and [2]. No
                                // try surrounds this loop, so TabData must hold at least count
                                // entries or IndexOutOfRangeException leaves the handler.
                                for (int j = (int)numericUpDownTagAdd.Value; j < (numericUpDownTagAdd.Value + numericUpDownTagNb.Value); j++)
                                {
                                    // TabData holds one result per block, with index 0 for the
                                    // first requested block. A value of 1 marks a match and turns
                                    // the first two byte cells green; anything else turns them
                                    // red.
                                    if (DataTmp.TabData[j - (int)numericUpDownTagAdd.Value] == 1)
                                    {
                                        // Only cells 1 and 2 are coloured whatever the block size,
                                        // so with 32-bit blocks cells 3 and 4 keep their earlier
                                        // colour.
                                        dataGridViewMEMORY.Rows[j].Cells[1].Style.BackColor = Color.Green;
                                        dataGridViewMEMORY.Rows[j].Cells[2].Style.BackColor = Color.Green;
                                    }
                                    else
                                    {
                                        // These styles stay on the cells. No path in this handler
                                        // sets a cell's BackColor back, so colours from an earlier
                                        // Compare remain on rows a later command does not touch.
                                        dataGridViewMEMORY.Rows[j].Cells[1].Style.BackColor = Color.Red;
                                        dataGridViewMEMORY.Rows[j].Cells[2].Style.BackColor = Color.Red;
                                    }
                                }
                            }
                        }
                    }
                    else if (comboBoxTagCommand.Text == "Write")
                    {
                        // Addressed mode passes the UID of TAG[0]; the other modes use the
                        // overload without a UID. In every mode the flags come from the addressed,
                        // selected and option controls. Add and Compare exist for LF tags alone.
                        if (radioButtonTagAdressed.Checked)
                        {
                            // This branch runs only when radioButtonTagAdressed is checked, so
                            // testflag always receives true as its first argument here. The UID of
                            // TAG[0] goes out as the last argument.
                            Ack = act.Write(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value,
                                                     (byte)numericUpDownTagNb.Value,
                                                     TagTable,
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                        }
                        else
                        {
                            // This branch is taken when the addressed button is clear, so testflag
                            // gets false as its first argument and no UID is passed. The start
                            // block, count and reversed TagTable are the same as in the addressed
                            // call.
                            Ack = act.Write(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value,
                                                     (byte)numericUpDownTagNb.Value,
                                                     TagTable);
                        }
                    }

                    // The result box shows the code as at least two hex digits followed by the
                    // enum name. A code of 10 shows as 0A, and a value outside the enum prints its
                    // number in place of a name.
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        // Ack.ToString() gives the enum member's name, so the text reads as the
                        // hex code, a colon, a space and that name.
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    // The break ends the shared Write, Add and Compare section. C# does not allow
                    // control to fall through into the Lock section.
                    break;

                case "Lock":
                    // Both branches below assign Ack, so this start value is never the one
                    // displayed. It only satisfies definite assignment for the code that follows.
                    Ack = Acknldg.NotDef;

                    // LF tags get LockLF with a lock option read from comboBoxLockOption. HF tags
                    // get LockBlock with the addressing flags and no option.
                    if (((RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == Fennobex.RFID.TAG.Type.LF)
                    {
                        // Lock options 1 to 3 follow list positions 0 to 2. Any other index,
                        // including -1 when nothing is selected, leaves TempLock at 0, and 0 is
                        // sent.
                        if (comboBoxLockOption.SelectedIndex == 0) TempLock = 1;
                        else if (comboBoxLockOption.SelectedIndex == 1) TempLock = 2;
                        else if (comboBoxLockOption.SelectedIndex == 2) TempLock = 3;

                        // Start block and count go out as bytes, with the same 0 to 255 limit as
                        // on the write path. A value outside that range throws OverflowException
                        // before the call.
                        Ack = act.LockLF(((RWM)comboBoxTagCommand.Tag).Address,
                                         (byte)numericUpDownTagAdd.Value, // Block add
                                         (byte)numericUpDownTagNb.Value,  // Number
                                         TempLock);                     // Lock option
                    }
                    else
                    {
                        if (radioButtonTagAdressed.Checked)
                        {
                            // The HF lock carries the flags, start block, count and UID but no
                            // lock option, so comboBoxLockOption has no effect on HF tags.
                            Ack = act.LockBlock(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value, // Block add
                                                     (byte)numericUpDownTagNb.Value,  // Number
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                        }
                        else
                        {
                            // This is the same lock without the UID, used when the addressed
                            // button is clear.
                            Ack = act.LockBlock(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value, // Block add
                                                     (byte)numericUpDownTagNb.Value); // Number
                        }
                    }

                    if (Acknldg.OperationSuccessful == Ack)
                 
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Write AFI":
                    // Write AFI uses only two overloads, with or without the UID. Neither one
                    // passes the fixed 0x04 that the password and protection commands send.
                    if (radioButtonTagAdressed.Checked)
                    {
                        // The AFI value is taken from the block address control.
                        Ack = act.WriteAFI(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value,
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // The non-addressed call sends the same AFI value from
                        // numericUpDownTagAdd, so the same 0 to 255 byte limit applies.
                        Ack = act.WriteAFI(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value);
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Lock Password":
                    // The password ID list sets TempLock here. Lock Password, Set Password, Write
                    // Password and the HF path of Login all read it with the same three labels.
                    switch (comboBoxTAGPWID.Text)
                    {
                        // The texts must match the list items exactly, including the leading
                        // space; an unmatched text leaves TempLock at 0.
                        case " 01: Read":
                            // 0x01, 0x02 and 0x08 are the numbers written at the start of the list
                            // texts themselves.
                            TempLock = (byte)0x01;
                            break;
                        case " 02: Write":
                            TempLock = (byte)0x02;
                            break;
                        case " 08: Destroy Tag":
                            TempLock = (byte)0x08;
                            break;
                    }

                    if (radioButtonTagAdressed.Checked)
                    {
                        // The fixed byte 0x04 is passed in this position by this and every other
                        // password and protection call in the handler. No control supplies it.
                        Ack = act.LockPassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     TempLock,
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // This call passes the same fixed byte and TempLock, without the UID.
                        Ack = act.LockPassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     TempLock);
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Destroy Tag":
                    // Destroy Tag sends only the reader address, flags, the fixed 0x04 and, in
                    // addressed mode, the UID. No password or password ID from the form goes with
                    // it.
                    if (radioButtonTagAdressed.Checked)
                    {
                        Ack = act.DestroyTag(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        Ack = act.DestroyTag(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "64 bits protection":
                    // 64 bits protection follows the same argument pattern as Destroy Tag. No
                    // control other than the addressing buttons and the option box changes what is
                    // sent.
                    if (radioButtonTagAdressed.Checked)
                    {
                        Ack = act.PW64bProtection(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        Ack = act.PW64bProtection(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Protect Page":
                    // Each label's two leading digits are used as hex digits, so " 10: ..." gives
                    // 0x10 (16), not 2, and " 11: ..." gives 0x11. A text matching no case keeps
                    // 0x00.
                    ProtSt TempLock2 = (ProtSt)0x00;
                    // The same combo box feeds the password commands. A password text such as "
                    // 01: Read" matches none of these labels, so with it selected the status sent
                    // is 0x00.
                    switch (comboBoxTAGPWID.Text)
                    {
                        case " 00: Public":
                            // The Public case sets the same 0x00 as the start value, so choosing
                            // it and matching nothing send the same status.
                            TempLock2 = (ProtSt)0x00;
                            break;
                        case " 01: R and W by R_PW protected":
                            TempLock2 = (ProtSt)0x01;
                            break;
                        case " 10: W by W_PW protected":
                            TempLock2 = (ProtSt)0x10;
                            break;
                        case " 11: R by R_PW and W by W_PW protected":
                            TempLock2 = (ProtSt)0x11;
                            break;
                    }

                    if (radioButtonTagAdressed.Checked)
                    {
                        // Here numericUpDownPW supplies a byte-sized page number. Set Password and
                        // Write Password read the same control as a 32-bit password.
                        Ack = act.ProtectPage(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     (byte)(numericUpDownPW.Value),
                                                     TempLock2,
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // This call sends the same page number and status as the addressed one,
                        // without the UID. The (byte) cast of numericUpDownPW throws
                        // OverflowException above 255.
                        Ack = act.ProtectPage(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     (byte)(numericUpDownPW.Value),
                                                     TempLock2);
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Lock Page Protection":
                    // Lock Page Protection sends the page number from numericUpDownPW, as Protect
                    // Page does, but no protection status and no value from comboBoxTAGPWID.
                    if (radioButtonTagAdressed.Checked)
                    {
                    Ack = act.LockPageProtection(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         (byte)(0x04),
                                                         (byte)(numericUpDownPW.Value),
                                                         ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        Ack = act.LockPageProtection(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         (byte)(0x04),
                                                         (byte)(numericUpDownPW.Value));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Get Protection Status":
                    // The byte columns of rows 0 to NbBlock - 1 are cleared first. This loop is
                    // outside any try, so the grid must hold at least NbBlock rows and NbBit / 8 +
                    // 1 columns.
                    for (int i = 0; i < (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock; i++)
                    {
                        // Clearing covers every block of the tag, not only the requested range.
                        // Any read data shown in other rows is therefore wiped before the status
                        // bytes arrive.
                        for (int j = 1; j <= (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8; j++)
                        {
                            dataGridViewMEMORY.Rows[i].Cells[j].Value = "";
                        }
                    }

                    if (radioButtonTagAdressed.Checked)
                    {
                        // This command has no LF branch, unlike Read, Lock, Login and Select.
                        // Every tag type goes through the HF call with the fixed 0x04, start block
                        // and count.
                        DataTmp = act.GetProtectionStatus(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     (byte)numericUpDownTagAdd.Value,
                                                     (byte)numericUpDownTagNb.Value,
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        DataTmp = act.GetProtectionStatus(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     (byte)numericUpDownTagAdd.Value,
                                                     (byte)numericUpDownTagNb.Value);
                    }

                    // Only OperationSuccessful fills the grid here. Read, by contrast, also fills
                    // it on two other codes.
                    if (Acknldg.OperationSuccessful == DataTmp.AckCode)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)DataTmp.AckCode).ToString("X02") + " : " + DataTmp.AckCode.ToString();

                        // Exceptions are swallowed here. If TabData holds fewer entries than
                        // requested or the rows run out, the rows already written keep their
                        // values.
                        try
                        {
                            // Entries are taken from TabData starting at 0, one per requested
                            // block, and written to the row at that offset from the start address.
                            // Address 3 and count 2 put TabData[0] on row 3 and TabData[1] on row
                            // 4.
                            for (int i = 0; i < numericUpDownTagNb.Value; i++)
                            {
                                // Convert.ToString(value, 2) gives no leading zeros, and the loop
                                // pads to eight digits. So 5 becomes "101" and then "00000101".
                                String SD = Convert.ToString(DataTmp.TabData[i], 2);
                                // LF collects the leading zeros for the current entry, and starts
                                // empty for each block.
                                String LF = "";
                                
                                // The loop adds 8 - SD.Length zeros. For a three-digit SD it runs
                                // with j = 8, 7, 6, 5 and 4, adding five zeros. An SD of eight or
                                // more digits gets none.
                                for (int j = 8; j > SD.Length; j--) LF += "0";

                                // Only column 1 of each requested row receives the status; the
                                // other byte columns stay empty.
                                dataGridViewMEMORY.Rows[i + (int)numericUpDownTagAdd.Value].Cells[1].Value = LF + SD;
                            }
                        }
                        catch
                        { };
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)DataTmp.AckCode).ToString("X02") + " : " + DataTmp.AckCode.ToString();
                    }
                    break;

                case "Set Password":
                    // TempLock is set from comboBoxTAGPWID exactly as for Lock Password. An
                    // unmatched text sends 0 as the password ID along with the password.
                    switch (comboBoxTAGPWID.Text)
                    {
                        case " 01: Read":
                            TempLock = (byte)0x01;
                            break;
                        case " 02: Write":
                            TempLock = (byte)0x02;
                            break;
                        case " 08: Destroy Tag":
                            TempLock = (byte)0x08;
                            break;
                    }

                    if (radioButtonTagAdressed.Checked)
                    {
                        // The (UInt32) cast of the decimal drops any fraction. It throws
                        // OverflowException for negative values or values above 4294967295.
                        Ack = act.SetPassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     TempLock,
                                                     (UInt32)(numericUpDownPW.Value),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // This is the same password and ID without the UID, so the same
                        // OverflowException limits on numericUpDownPW apply.
                        Ack = act.SetPassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     TempLock,
                                                     (UInt32)(numericUpDownPW.Value));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Login":
                    // Both branches below assign Ack, so this NotDef is only there for definite
                    // assignment.
                    Ack = Acknldg.NotDef;

                    if (((RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == Fennobex.RFID.TAG.Type.LF)
                    {
                        // ICODE_SLIx logs in with the block address control's value passed as
                        // ushort. The decimal cast throws OverflowException outside 0 to 65535.
                        Ack = act.LoginLF(((RWM)comboBoxTagCommand.Tag).Address,
                                              (ushort)numericUpDownTagAdd.Value);
                    }
                    else
                    {
                        // The password ID is read only on the HF branch. LoginLF takes no ID, so
                        // comboBoxTAGPWID has no effect on LF tags.
                        switch (comboBoxTAGPWID.Text)
                        {
                            case " 01: Read":
                                TempLock = (byte)0x01;
                                break;
                            case " 02: Write":
                                TempLock = (byte)0x02;
                                break;
                            case " 08: Destroy Tag":
                                TempLock = (byte)0x08;
                                break;
                        }

                        if (radioButtonTagAdressed.Checked)
                        {
                            // Outside ICODE_SLIx, Login sends SetPassword with the password typed
                            // in hexadecimal in textBoxTagPWXOR, not the numeric password control.
                            // Convert.ToUInt32 with base 16 throws on text that is not hexadecimal
                            // or does not fit in 32 bits.
                            Ack = act.SetPassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         (byte)(0x04),
                                                         TempLock,
                                                         Convert.ToUInt32(textBoxTagPWXOR.Text, 16),
                                                         ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                        }
                        else
                        {
                            // The non-addressed path parses the same hexadecimal text. An empty
                            // textBoxTagPWXOR makes Convert.ToUInt32 throw, and nothing here
                            // catches it.
                            Ack = act.SetPassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         (byte)(0x04),
                                                         TempLock,
                                                         Convert.ToUInt32(textBoxTagPWXOR.Text, 16));
                        }
                    }

                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Write Password LF":
                        // The command goes straight to the LF call, with no check of
                        // TAG[0].TAGtype and no use of the addressing buttons or the option box.
                        Ack = Acknldg.NotDef;

                        // This command always makes the LF call, whatever the tag type, with the
                        // value taken from the block address control as ushort.
                        Ack = act.WritePassLF(((RWM)comboBoxTagCommand.Tag).Address,
                                              (ushort)numericUpDownTagAdd.Value);

                        // The result shows the same way as for the other commands, from the code
                        // WritePassLF returned.
                        if (Acknldg.OperationSuccessful == Ack)
                        {
                            textBoxTagErrorCode.BackColor = Color.LightGreen;
                            textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                        }
                        else
                        {
                            textBoxTagErrorCode.BackColor = Color.LightSalmon;
                            textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                        }

                    break;

                case "Write Configuration LF":
                    
                        Ack = Acknldg.NotDef;

                        // As with Write Password LF, this is an LF call for any tag type, with the
                        // value taken from the block address control.
                        Ack = act.WriteConfigLF(((RWM)comboBoxTagCommand.Tag).Address,
                                              (ushort)numericUpDownTagAdd.Value);

                        // The result display is the same as for Write Password LF, green only for
                        // OperationSuccessful.
                        if (Acknldg.OperationSuccessful == Ack)
                        {
                            textBoxTagErrorCode.BackColor = Color.LightGreen;
                            textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                        }
                        else
                        {
                            textBoxTagErrorCode.BackColor = Color.LightSalmon;
                            textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                        }
                    
                    break;

                case "Write Password":
                    // Write Password decodes the password ID the same way as Set Password and
                    // sends the same 32-bit value from numericUpDownPW. Only the act method called
                    // differs.
                    switch (comboBoxTAGPWID.Text)
                    {
                        case " 01: Read":
                            TempLock = (byte)0x01;
                            break;
                        case " 02: Write":
                            TempLock = (byte)0x02;
                            break;
                        case " 08: Destroy Tag":
                            TempLock = (byte)0x08;
                            break;
                    }

                    if (radioButtonTagAdressed.Checked)
                    {
                        Ack = act.WritePassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     TempLock,
                                                     (UInt32)(numericUpDownPW.Value),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // This is the same call without the UID. A fraction in numericUpDownPW is
                        // dropped by the UInt32 cast.
                        Ack = act.WritePassword(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     TempLock,
                                                     (UInt32)(numericUpDownPW.Value));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Get Random Number":
                    if (radioButtonTagAdressed.Checked)
                    {
                        // The TwoData reply carries AckCode and a Data value that is formatted as
                        // hex below. Buff is declared separately in each branch block, so the two
                        // declarations do not clash.
                        TwoData Buff = act.GetRandomNumber(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);

                        if (Acknldg.OperationSuccessful == Buff.AckCode)
                        {
                            textBoxTagErrorCode.BackColor = Color.LightGreen;
                            textBoxTagErrorCode.Text = ((int)Buff.AckCode).ToString("X02") + " : " + Buff.AckCode.ToString();
                            // X04 pads to at least four hex digits, so 0x3A7 shows as 03A7. The
                            // label is made visible on failure too, showing ??.
                            lbtagResRN.Text = "Random Number =   " + Buff.Data.ToString("X04");
                            // The label stays visible after this command, since nothing in this
                            // handler hides it again. Its text is replaced on every Get Random
                            // Number, success or not.
                            lbtagResRN.Visible = true;
                        }
                        else
                        {
                            textBoxTagErrorCode.BackColor = Color.LightSalmon;
                            textBoxTagErrorCode.Text = ((int)Buff.AckCode).ToString("X02") + " : " + Buff.AckCode.ToString();
                            lbtagResRN.Text = "Random Number =  ??";
                            lbtagResRN.Visible = true;
                        }
                    }
                    else
                    {
                        // The non-addressed path mirrors the addressed one, label handling
                        // included, and only drops the UID from the call.
                        TwoData Buff = act.GetRandomNumber(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)(0x04));

                        if (Acknldg.OperationSuccessful == Buff.AckCode)
                        {
                            textBoxTagErrorCode.BackColor = Color.LightGreen;
                            textBoxTagErrorCode.Text = ((int)Buff.AckCode).ToString("X02") + " : " + Buff.AckCode.ToString();
                            lbtagResRN.Text = "Random Number =   "+ Buff.Data.ToString("X04");
                            lbtagResRN.Visible = true;
                        }
                        else
                        {
                            textBoxTagErrorCode.BackColor = Color.LightSalmon;
                            textBoxTagErrorCode.Text = ((int)Buff.AckCode).ToString("X02") + " : " + Buff.AckCode.ToString();
                            lbtagResRN.Text = "Random Number =  ??";
                            lbtagResRN.Visible = true;
                        }
                    }
                    break;

                case "Write DSFID":
                    // Write DSFID takes its value from numericUpDownTagAdd, as Write AFI does, and
                    // sends no fixed 0x04.
                    if (radioButtonTagAdressed.Checked)
                    {
                        // The DSFID value is also taken from the block address control.
                        Ack = act.WriteDSFID(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value,
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        Ack = act.WriteDSFID(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     (byte)numericUpDownTagAdd.Value);
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Lock AFI":
                    // Lock AFI sends nothing from the form beyond the flags and, in addressed
                    // mode, the UID. Lock DSFID further down follows the same pattern.
                    if (radioButtonTagAdressed.Checked)
                    {
                        Ack = act.LockAFI(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        Ack = act.LockAFI(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                case "Select":
                    if (((RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == Fennobex.RFID.TAG.Type.LF)
                    {
                        byte Addr = ((RWM)comboBoxTagCommand.Tag).Address;
                        // If UID is a wider integer type, this explicit cast keeps only its low 32
                        // bits in an unchecked context.
                        UInt32 Id = (UInt32)((RWM)comboBoxTagCommand.Tag).TAG[0].UID;
                        Ack = act.SelectLF(Addr, Id);
                    }
                    else
                    {
                        if (radioButtonTagAdressed.Checked)
                        {
                            // Select sends only the flags and the UID. Since this branch is
                            // entered only when the addressed button is checked, testflag always
                            // receives true first here.
                            Ack = act.Select(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                        }
                        else
                        {
                            // Outside ICODE_SLIx, Select is only sent in addressed mode. In any
                            // other mode ErrorAddressDoesntMatch is shown without calling act.
                            Ack = Acknldg.ErrorAddressDoesntMatch;
                        }
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Unselect":
                    // Unselect always makes the LF call, whatever the tag type or mode, with the
                    // UID cast to UInt32 as in the ICODE_SLIx Select.
                    Ack = act.UnSelectLF(((RWM)comboBoxTagCommand.Tag).Address,
                                                 (UInt32)((RWM)comboBoxTagCommand.Tag).TAG[0].UID);

                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Stay quiet":
                    if (radioButtonTagAdressed.Checked)
                    {
                        // Like Select, Stay quiet sends the flags and UID only, and testflag
                        // always receives true first on this path.
                        Ack = act.StayQuiet(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // Stay quiet is likewise only sent in addressed mode; otherwise
                        // ErrorAddressDoesntMatch is shown without calling act.
                        Ack = Acknldg.ErrorAddressDoesntMatch;
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Reset to ready":
                    // Reset to ready, unlike Select and Stay quiet, is sent in both modes, with
                    // the UID only in addressed mode.
                    if (radioButtonTagAdressed.Checked)
                    {
                        Ack = act.ResetToReady(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        Ack = act.ResetToReady(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }

                    break;

                case "Get Info":
                    // GetHFInfo holds the reply code and the fields shown in the info labels. It
                    // is assigned on both branches before being read.
                    GetInfo GetHFInfo;
                    if (radioButtonTagAdressed.Checked)
                    {
                        GetHFInfo = act.GetSystemInfo(((RWM)comboBoxTagCommand.Tag).Address,
                                                      testflag(radioButtonTagAdressed.Checked,
                                                      radioButtonTagSelected.Checked,
                                                      checkBoxTagOtionFlag.Checked),
                                                      ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        GetHFInfo = act.GetSystemInfo(((RWM)comboBoxTagCommand.Tag).Address,
                                                      testflag(radioButtonTagAdressed.Checked,
                                                      radioButtonTagSelected.Checked,
                                                      checkBoxTagOtionFlag.Checked));
                    }
                    // On failure the labels are emptied, so values from an earlier tag are not
                    // left showing.
                    if (Acknldg.OperationSuccessful == GetHFInfo.AckCode)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)GetHFInfo.AckCode).ToString("X02") + " : " + GetHFInfo.AckCode.ToString();

                        // X02 sets a minimum width, so a field wider than a byte shows all of its
                        // hex digits.
                        lbBlockSD.Text  = GetHFInfo.BSize.ToString("X02");
                        lbIcRefD.Text   = GetHFInfo.ICRef.ToString("X02");
                        lbAFID.Text     = GetHFInfo.AFI.ToString("X02");
                        lbDSFIDD.Text   = GetHFInfo.DSFID.ToString("X02");
                        // The block count appears in hex, so a tag reporting 28 blocks shows 1C.
                        lbNbBlocD.Text  = GetHFInfo.NbBloc.ToString("X02");
                        // The UID is shown with at least eight hex digits, and the other fields
                        // with at least two.
                        lbUIDD.Text     = GetHFInfo.UID.ToString("X08");                        
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)GetHFInfo.AckCode).ToString("X02") + " : " + GetHFInfo.AckCode.ToString();

                        // Emptying every label here means a failed Get Info never leaves a mix of
                        // old and new values.
                        lbBlockSD.Text  = "";
                        lbIcRefD.Text   = "";
                        lbAFID.Text     = "";
                        lbDSFIDD.Text   = "";
                        lbNbBlocD.Text  = "";
                        lbUIDD.Text     = "";                        
                    }
                    break;

                case "Lock DSFID":
                    if (radioButtonTagAdressed.Checked)
                    {
                        Ack = act.LockDSFID(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked),
                                                     ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                    }
                    else
                    {
                        // Lock DSFID without the UID, used when the addressed button is clear,
                        // with flags built from the same three controls.
                        Ack = act.LockDSFID(((RWM)comboBoxTagCommand.Tag).Address,
                                                     testflag(radioButtonTagAdressed.Checked,
                                                              radioButtonTagSelected.Checked,
                                                              checkBoxTagOtionFlag.Checked));
                    }
                    if (Acknldg.OperationSuccessful == Ack)
                    {
                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        textBoxTagErrorCode.Text = ((int)Ack).ToString("X02") + " : " + Ack.ToString();
                    }
                    break;

                // As with Get Protection Status, the clearing loop is outside any try. The grid
                // must hold at least NbBlock rows, and blocks outside the requested range end up
                // empty.
                case "Read":
                    // Clear all data
                    for (int i = 0; i < (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBlock; i++)
                    {
                        for (int j = 1; j <= (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8; j++)
                        {
                            dataGridViewMEMORY.Rows[i].Cells[j].Value = "";
                        }
                    }

                    // LF tags read with ReadLF, which takes only the reader address, start and
                    // count. HF tags use Read with the testflag flags and, in addressed mode, the
                    // UID.
                    if (((RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == Fennobex.RFID.TAG.Type.LF)
                    {
                        // The (byte) casts limit start and count to 0 to 255, and throw
                        // OverflowException outside that range before the call is made.
                        DataTmp = act.ReadLF(((RWM)comboBoxTagCommand.Tag).Address,
                                                     (byte)numericUpDownTagAdd.Value,
                                                     (byte)numericUpDownTagNb.Value);

                        // Forcing the option flag on makes the status-byte layout below apply to
                        // every ICODE_SLIx read. The box stays checked afterwards, so later
                        // commands built with testflag also carry the flag.
                        checkBoxTagOtionFlag.Checked = true;
                    }
                    else
                    {
                        if (radioButtonTagAdressed.Checked)
                        {
                            // Whether HF replies carry status bytes depends on the option checkbox
                            // as it stands at this call. The same checkbox chooses the layout used
                            // to unpack the reply below.
                            DataTmp = act.Read(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         (byte)numericUpDownTagAdd.Value,
                                                         (byte)numericUpDownTagNb.Value,
                                                         ((RWM)comboBoxTagCommand.Tag).TAG[0].UID);
                        }
                        else
                        {
                            DataTmp = act.Read(((RWM)comboBoxTagCommand.Tag).Address,
                                                         testflag(radioButtonTagAdressed.Checked,
                                                                  radioButtonTagSelected.Checked,
                                                                  checkBoxTagOtionFlag.Checked),
                                                         (byte)numericUpDownTagAdd.Value,
                                                         (byte)numericUpDownTagNb.Value);
                        }
                    }


                    // The reply codes 0x82 and 0x83 are handled like OK. The grid is filled and
                    // the result box turns green, but it still shows the actual code.
                    if((DataTmp.AckCode == Acknldg.OperationSuccessful) || (DataTmp.AckCode == Acknldg.SucceededButWriteProtect) || (DataTmp.AckCode == Acknldg.ReadWriteProtect))
                    {
                        // With the option flag set, every block in TabData is preceded by one
                        // status byte, so blocks sit ReadStep + 1 bytes apart. For two 4-byte
                        // blocks the layout is s0 b0 b1 b2 b3 s1 b4 b5 b6 b7, ten bytes in all.
                        if ((checkBoxTagOtionFlag.Checked == true))
                        {
                            // ReadStep is bytes per block. For 32-bit blocks it is 4, so each
                            // record with its status byte is 5 bytes long.
                            int ReadStep = (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8;

                            // Only the data bytes of each block are reversed; the + 1 skips the
                            // status byte, which stays first. Integer division drops a trailing
                            // partial block, so a short reply leaves its last bytes in received
                            // order.
                            for (int j = 0; j < (DataTmp.TabData.Length / (ReadStep+1)); j++)
                            {
                                // The reversal writes back into DataTmp.TabData itself, so the
                                // grid fill below reads the reversed bytes.
                                Byte[] Data = new byte[ReadStep];
                                for (int i = 0; i < ReadStep; i++)
                                {
                                    // Block j, byte i sits at j * (ReadStep + 1) + 1 + i. With
                                    // ReadStep 4, block 1 byte 0 is 1 * 5 + 1 + 0 = 6.
                                    Data[i] = DataTmp.TabData[(j * (ReadStep+1)) + 1 + i];
                                }
                                for (int i = 0; i < ReadStep; i++)
                                {
                                    DataTmp.TabData[(j * (ReadStep+1)) + 1 + i] = Data[ReadStep - i - 1];
                                }
                            }

                            // Any exception during the fill is swallowed, such as an index past
                            // the end of a short TabData or past the last grid row. Rows filled
                            // before it keep their new values, and the rest stay cleared.
                            try
                            {

                                // Grid row i is block address i. For ICODE_SLIx the stride
                                // ColumnCount - 2 equals ReadStep + 1 only when the grid has one
                                // leading column, ReadStep byte columns and two trailing check
                                // columns. For other tags the stride ColumnCount - 1 needs one
                                // trailing check column instead.
                                for (int i = (int)numericUpDownTagAdd.Value; i < (int)(numericUpDownTagAdd.Value + numericUpDownTagNb.Value); i++)
                                {
                                    // Block Secured Color
                                    if ((DataTmp.TabData[((i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount-2))]) == 0x80)
                                    {
                                        // A status byte of exactly 0x80 colours the first two byte
                                        // cells of the row salmon.
                                        dataGridViewMEMORY.Rows[i].Cells[1].Style.BackColor = Color.Salmon;
                                        // Only cells 1 and 2 are coloured whatever the block size.
                                        // A status other than 0x80 does not reset a colour left by
                                        // an earlier read.
                                        dataGridViewMEMORY.Rows[i].Cells[2].Style.BackColor = Color.Salmon;
                                    }

                                    // j runs over the byte columns and the trailing check columns;
                                    // column 0 is never written here.
                                    for (int j = 1; j < (int)dataGridViewMEMORY.ColumnCount; j++)
                                    {
                                        // LF grids use the last two columns as flags and index
                                        // TabData with stride ColumnCount - 2. Other tags use one
                                        // flag column and stride ColumnCount - 1. The status byte
                                        // for block offset k is always the record's first byte, at
                                        // k times the stride.
                                        if (((RWM)comboBoxTagCommand.Tag).TAG[0].TAGtype == Fennobex.RFID.TAG.Type.LF)
                                        {
                                            // For ICODE_SLIx the last column is ticked when the
                                            // status byte is 0x82 or 0x83, and the column before
                                            // it when the byte is 0x81 or 0x83. So 0x83 ticks
                                            // both, and 0x80 ticks neither.
                                            if(j == (dataGridViewMEMORY.ColumnCount-1))
                                            {
                                                // With stride 5, block offset 2 reads its status
                                                // from TabData[10].
                                                if ((DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2)]) == 0x82 ||
                                                    (DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2)]) == 0x83) dataGridViewMEMORY.Rows[i].Cells[j].Value = true;
                                                else dataGridViewMEMORY.Rows[i].Cells[j].Value = false;
                                            }
                                            else if(j == (dataGridViewMEMORY.ColumnCount-2))
                                            {
                                                if ((DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2)]) == 0x81 ||
                                                    (DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2)]) == 0x83) dataGridViewMEMORY.Rows[i].Cells[j].Value = true;
                                                else dataGridViewMEMORY.Rows[i].Cells[j].Value = false;
                                            }
                                            else
                                            {
                                                // In ASCII mode cells receive a boxed char, and
                                                // otherwise a boxed int. These are the two types the
                                                // Write path unpacks through its System.Char and
                                                // System.Int32 cases.
                                                if (radioButtonAscii.Checked == true)
                                                {
                                                    // The byte index is block offset times stride plus
                                                    // j. Because j starts at 1, it skips the status
                                                    // byte. With a stride of 5, the second block (offset
                                                    // 1) and j = 1 read index 6, the first data byte
                                                    // after the status byte at index 5.
                                                    dataGridViewMEMORY.Rows[i].Cells[j].Value = (char)DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2) + (j)];
                                                }
                                                else
                                                {
                                                    // The cast (int) on the byte stores an Int32 value
                                                    // in the cell, 0 to 255.
                                                    dataGridViewMEMORY.Rows[i].Cells[j].Value = (int)DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2) + (j)];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For HF tags the single check column is the last
                                            // column. Every other column from 1 on holds a data
                                            // byte.
                                            if (j == (dataGridViewMEMORY.ColumnCount-1))
                                            {
                                                // For other tags the single trailing check column is
                                                // ticked only when the status byte is exactly 0x01.
                                                if ((DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 1)]) == 0x01) dataGridViewMEMORY.Rows[i].Cells[j].Value = true;
                                                else dataGridViewMEMORY.Rows[i].Cells[j].Value = false;
                                            }
                                            else
                                            {
                                            	if (radioButtonAscii.Checked == true)
                                            	{
                                                	// With stride 5 and j from 1 to 4, block offset 0
                                                	// reads indexes 1 to 4, skipping the status byte at
                                                	// 0.
                                                	dataGridViewMEMORY.Rows[i].Cells[j].Value = (char)DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 1) + (j)];
                                                }
                                                else
                                                {
                                                    dataGridViewMEMORY.Rows[i].Cells[j].Value = (int)DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 1) + (j)];
                                                }
                                            }                                            
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // Without the option flag, blocks arrive packed with no status bytes.
                            // The stride is ReadStep, and each block is reversed in place as on
                            // the write path.
                            int ReadStep = (int)((RWM)comboBoxTagCommand.Tag).TAG[0].NbBit / 8;

                            // With no status bytes, TabData.Length / ReadStep counts whole blocks.
                            // A 9-byte reply with ReadStep 4 reverses two blocks and leaves the
                            // ninth byte as received.
                            for (int j = 0; j < (DataTmp.TabData.Length / ReadStep); j++)
                            {
                                Byte[] Data = new byte[ReadStep];
                                for (int i = 0; i < ReadStep; i++)
                                {
                                    // Block j byte i sits at j * ReadStep + i, so block 2 byte 1
                                    // with ReadStep 4 is index 9.
                                    Data[i] = DataTmp.TabData[j * ReadStep + i];
                                }
                                for (int i = 0; i < ReadStep; i++)
                                {
                                    DataTmp.TabData[j * ReadStep + i] = Data[ReadStep - i - 1];
                                }

                            }

                            try
                            {
                                // Rows run from the start address over count blocks. Row i reads
                                // the block at offset i minus the start address.
                                for (int i = (int)numericUpDownTagAdd.Value; i < (int)(numericUpDownTagAdd.Value + numericUpDownTagNb.Value); i++)
                                {
                                    // The stride ColumnCount - 2 equals ReadStep only when the
                                    // grid has exactly one column before and one column after the
                                    // byte columns.
                                    for (int j = 0; j < (int)dataGridViewMEMORY.ColumnCount-2; j++)
                                    {
                                        // Here j starts at 0 and the cell is j + 1, so index
                                        // offset * stride + j has no status byte to skip. With
                                        // stride 4, offset 1 and j = 0, it reads index 4.
                                        if (radioButtonAscii.Checked == true)
                                        {
                                            dataGridViewMEMORY.Rows[i].Cells[j + 1].Value = (char)DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2) + (j)];
                                        }
                                        else
                                        {
                                            dataGridViewMEMORY.Rows[i].Cells[j + 1].Value = (int)DataTmp.TabData[(i - (int)numericUpDownTagAdd.Value) * (dataGridViewMEMORY.ColumnCount - 2) + (j)];
                                        }
                                    }
                                }

                            }
                            catch
                            { };

                        }

                        // The cells now hold int or char values, and the handler of the selected
                        // display mode reformats them. These handlers are called with null sender
                        // and arguments, so they must not use either.
                        if (radioButtonAscii.Checked == true)
                        {
                            // Only one handler runs, picked by the first checked button in the
                            // order ASCII, decimal, hex. If none is checked, the cells keep their
                            // raw int or char values.
                            radioButtonAscii_CheckedChanged(null, null);
                        }
                        else if(radioButtonTagDec.Checked == true)
                        {
                            radioButtonTagDec_CheckedChanged(null, null);
                        }
                        else if(radioButtonTAGHex.Checked == true)
                        {
                            radioButtonTAGHex_CheckedChanged(null, null);
						}

                        textBoxTagErrorCode.BackColor = Color.LightGreen;
                        // DataTmp.AckCode is shown here rather than Ack, because the Read case
                        // never assigns Ack.
                        textBoxTagErrorCode.Text = ((int)DataTmp.AckCode).ToString("X02") + " : " + DataTmp.AckCode.ToString();

                    }
                    else
                    {
                        textBoxTagErrorCode.BackColor = Color.LightSalmon;
                        // On any other code the cleared rows stay empty and no status colours or
                        // ticks are written.
                        textBoxTagErrorCode.Text = ((int)DataTmp.AckCode).ToString("X02") + " : " + DataTmp.AckCode.ToString();

                    }
                    break;

                // An unknown command text leaves the result box white and empty, as cleared above.
                default:
                    break;
            }
        }
    }

}
