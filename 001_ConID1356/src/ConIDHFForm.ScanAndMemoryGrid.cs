/*
 * Scans a range of bus addresses for read/write modules on a background worker, then turns the
 * result into the architecture tree, the bus slot pictures and a running poll timer. It also
 * handles the packet log tree, the memory data grid and the printing of that grid. The scan worker
 * queries one address at a time, records each answering module in Architecture and queues a log
 * node per address, while ProgressChanged animates the bus image from the address reached. When
 * the worker ends, RunWorkerCompleted rebuilds both views from Architecture and only then starts
 * Polling. In the memory grid, the hex, decimal and ASCII radio buttons drive the key filter, the
 * cell parser and the display format together.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using Fennobex.RFID;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing.Printing;
using System.Timers;

namespace ConID1356
{
    public partial class ConIDHFForm : Form
    {
        #region background event handler

        /// <summary>
        /// Runs on the worker thread, and the only outside state it changes is through
        /// Architecture.addRWM, Messagequeue.Enqueue and ReportProgress.
        /// </summary>
        private void ReadArchitecture_DoWork(object sender, DoWorkEventArgs e)
        {
            int acks = 0;

            // Both bounds are inclusive: with start 0x10 and stop 0x12, addresses 0x10, 0x11 and
            // 0x12 are queried in turn.
            for (byte i = (byte)numericUpDownScanStart.Value; i < (byte)(numericUpDownScanStop.Value + 1); i++)
            {
                // Cancellation is checked before each query, so a stop takes effect only after the
                // current address has answered. Returning still raises RunWorkerCompleted, which
                // then shows the modules found so far.
                if (ReadArchitecture.CancellationPending)
                {
                    return;
                }

                // Each address gets one info request, and its acknowledgement code alone decides
                // between module found, collision and no module.
                ConIDHF.Info infos = act.RWMInfo(i);
                if (infos.AckCode == ConIDHF.Acknldg.OperationSuccessful)
                {
                    // The firmware version is stored as dotted text, so major 2, minor 1, build 7
                    // gives "2.1.7".
                    Architecture.addRWM(i, (RWM.Type)infos.Type, infos.FW.Major.ToString() + "." + infos.FW.Minor.ToString() + "." + infos.FW.Build.ToString());
                    acks++;
                    // The image index of the log node marks the outcome: 0 for a module found, 2
                    // for a collision or no answer. The address is shown as two hex digits.
                    Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : RWM found at address " + i.ToString("X02"), 0, 0));
                }
                else
                {
                    if (infos.AckCode == ConIDHF.Acknldg.COL)
                    {
                        Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Collision at address " + i.ToString("X02"), 2, 2));
                    }
                    else
                    {
                        Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : No RWM at address " + i.ToString("X02"), 2, 2));
                    }
                }
                // The address itself is passed as the progress value, not a percentage, so
                // ProgressChanged puts the address straight into the progress bar.
                ReadArchitecture.ReportProgress(i);
            }
        }

        private void ReadArchitecture_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws when set outside Minimum..Maximum, so the bar range has to
            // cover every scanned address.
            progressBar.Value = e.ProgressPercentage;
            // The bus picture steps through four frames by offset from the scan start, in quarters
            // of Step+1 with integer division. With Step 15 the quarter is 4, so offsets 0–3 show
            // Bus_1, 4–7 Bus_2, 8–11 Bus_3 and 12–15 Bus_4. Larger offsets leave the last image in
            // place.
            if (e.ProgressPercentage - numericUpDownScanStart.Value < (progressBar.Step + 1) / 4)
            {
                pictureBoxBUSInit.Image = global::ConID1356.Properties.Resources.Bus_1;
            }
            else if (e.ProgressPercentage - numericUpDownScanStart.Value < (progressBar.Step + 1) / 4 * 2)
            {
                pictureBoxBUSInit.Image = global::ConID1356.Properties.Resources.Bus_2;
            }
            else if (e.ProgressPercentage - numericUpDownScanStart.Value < (progressBar.Step + 1) / 4 * 3)
            {
                pictureBoxBUSInit.Image = global::ConID1356.Properties.Resources.Bus_3;
            }
            else if (e.ProgressPercentage - numericUpDownScanStart.Value < (progressBar.Step + 1) / 4 * 4)
            {
                pictureBoxBUSInit.Image = global::ConID1356.Properties.Resources.Bus_4;
            }
        }
        /// <summary>
        /// Runs on the UI thread after the scan worker ends, whether it finished or was cancelled,
        /// and builds both the tree and the bus view from Architecture.
        /// </summary>
        private void ReadArchitecture_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Swith the button state values.
            btCancelConfig.Visible = false;
            Configure.Enabled = true;
            Baudrate.Enabled = true;
            SourceAdresse.Enabled = true;



            ConfigPanel.Visible = false;
            BusPanel.Visible = true;
            ActivateBUSView();
            // The address manager starts enabled here; the bus loop below disables it again when
            // any module sits at address 254.
            buttonAdressManager.Enabled = true;

            buttonAdressManager.BackgroundImage = global::ConID1356.Properties.Resources.Adresse_2;
            buttonAdressManager.BackgroundImageLayout = ImageLayout.Stretch;

            //updating tree view

            Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Reading network strucure end", 0, 0));

            // The tree is rebuilt from scratch: one BUS root, one child per module in Architecture
            // order, and one grandchild per tag of that module.
            treeViewArchitectur.Nodes.Clear();
            treeViewArchitectur.Nodes.Add("", "BUS", 18, 18);
            int nbr = 0;
            foreach (RWM rwm in Architecture.RWM)
            {
                // A module node uses its type value as its image index, so the image list order
                // has to follow RWM.Type. The node keeps the RWM itself in Tag.
                treeViewArchitectur.Nodes[0].Nodes.Add("", rwm.MLEtype.ToString() + " " + rwm.Address.ToString(), (int)rwm.MLEtype, (int)rwm.MLEtype);
                treeViewArchitectur.Nodes[0].Nodes[nbr].Tag = rwm;
                // rwmnb and nbr both hold the index of the node just added, because the root
                // starts empty and gains exactly one child per pass.
                int rwmnb = treeViewArchitectur.Nodes[0].Nodes.Count - 1;
                int tagnb = 0;
                foreach (TAG tag in rwm.TAG)
                {
                    // TAG is attached to a RWM. For a display issue concerning image, it is necessary to add a very simple RWM object before adding the TAG object
                    // That mean the TAG object that is passed on to the treeview is actually an RWM object that contains one TAG object
                    RWM subRwn = new RWM(rwm.Address, rwm.MLEtype, rwm.FirmWare);
                    subRwn.addTag(tag);
                    // RSSI packs two 3-bit strengths: bits 0–2 are the primary and bits 3–5 the
                    // secondary. The larger one minus 1 is added to the tag type to pick the icon.
                    // For RSSI 0x1A the primary is 2 and the secondary 3, so SsMax is 2 and the
                    // icon is TAGtype + 2.
                    int SsPrim = (tag.RSSI & 0x07);
                    int SsSecd = ((tag.RSSI >> 3) & 0x07);
                    int SsMax = 0;
                    // Pick up the maximum strenght value
                    if (SsSecd > SsPrim)
                        SsMax = SsSecd - 1;
                    else
                        SsMax = SsPrim - 1;
                    // Create a node and attache the related TAG, along with the appropriate icon.
                    treeViewArchitectur.Nodes[0].Nodes[rwmnb].Nodes.Add("", tag.UID.ToString("X08"), (int)tag.TAGtype + SsMax, (int)tag.TAGtype + SsMax);
                    treeViewArchitectur.Nodes[0].Nodes[rwmnb].Nodes[tagnb].Tag = subRwn;
                    tagnb++;
                }
                nbr++;
            }

            // selecting first element of tree view
            treeViewArchitectur.SelectedNode = treeViewArchitectur.Nodes[0];
            treeViewArchitectur.ExpandAll();

            // Updating bus view

            for (int i = 0; i < 16; i++)
            {
                // All 16 slots are hidden first, so that only slots filled by the loop below are
                // visible afterwards.
                BUS[i].Visible = false;
                BUSNO[i].Visible = false;
                BUSHED[i].Visible = false;
            }
            int j = 0;
            foreach (RWM rwm in Architecture.RWM)
            {
                // One module at address 254 is enough to keep the address manager disabled for the
                // whole view.
                if (rwm.Address == 254)
                {
                    buttonAdressManager.Enabled = false;
                    buttonAdressManager.BackgroundImage = global::ConID1356.Properties.Resources.Adresse_2_disabled;
                    buttonAdressManager.BackgroundImageLayout = ImageLayout.Stretch;
                }
                BUS[j].Tag = rwm;
                BUSNO[j].Text = rwm.Address.ToString();
                BUSNO[j].Visible = true;
                BUS[j].Visible = true;
                BUSHED[j].Visible = true;
                // A type with no case here leaves the slot showing whatever image it had before.
                switch (rwm.MLEtype)
                {
                    case RWM.Type.RWM_1010: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_10; break;
                    case RWM.Type.RWM_2020: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_20; break;
                    case RWM.Type.RWM_4040: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_40; break;
                    case RWM.Type.RWM_M18: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_M18; break;
                    case RWM.Type.RWM_M30: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_M30; break;
                    case RWM.Type.RWM_USB_M18_35: BUS[j].Image = global::ConID1356.Properties.Resources.RWM_USB_M18x35_bleu; break;
                    case RWM.Type.RWM_USB_M18_50: BUS[j].Image = global::ConID1356.Properties.Resources.RWM_USB_M18x50_bleu; break;
                    case RWM.Type.RWM_USB_M30_35: BUS[j].Image = global::ConID1356.Properties.Resources.RWM_USB_M30x35_bleu; break;
                    case RWM.Type.RWM_USB_M30_50: BUS[j].Image = global::ConID1356.Properties.Resources.RWM_USB_M30x50_bleu; break;
                    case RWM.Type.RWM_M18_BF_CR: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_M18_BF_CR; break;
                    case RWM.Type.RWM_M30_BF_CR: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_M30_BF_CR; break;
                    case RWM.Type.RWM_M18_BF_INOX: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_M18_BF_INOX; break;
                    case RWM.Type.RWM_M30_BF_INOX: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_MLE_M30_BF_INOX; break;
                    case RWM.Type.RWM_M18_BF_INOX_JALNONIX: BUS[j].Image = global::ConID1356.Properties.Resources.Bus_RWM_M18_BF_INOX_JALNONIX; break;
                    case RWM.Type.RWM_USB_M18_BF_CR: BUS[j].Image = global::ConID1356.Properties.Resources.RWM_USB_M18x50_BF_bleu; break;
                    case RWM.Type.RWM_USB_M30_BF_CR: BUS[j].Image = global::ConID1356.Properties.Resources.RWM_USB_M30x50_BF_bleu; break;
                }
                j++;
                // Only the first 16 modules get a slot; any further modules still appear in the
                // tree but not on the bus view.
                if (j == 16)
                {
                    break;
                }
            }
            // The interval is taken from the text box as its own handler does (text that is not a
            // positive number keeps the old interval), then the timer starts.
            toolStripTextBoxTime_TextChanged(null, null);
            Polling.Start();
            // Calling the tick handler once right away makes the first poll happen now rather than
            // after a full interval.
            Polling_Tick(null, null);
        }

        private void développerTousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeViewPacket.ExpandAll();
        }

        private void développerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Expanding or collapsing the selected node needs a selection; with none, the menu
            // item does nothing.
            if (treeViewPacket.SelectedNode != null)
                treeViewPacket.SelectedNode.ExpandAll();
        }

        private void réduireTousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeViewPacket.CollapseAll();
        }

        private void réduireToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeViewPacket.SelectedNode != null)
                treeViewPacket.SelectedNode.Collapse();
        }

        /// <summary>
        /// Exports the packet log tree to an XML file chosen by the user, with the dialog starting
        /// at the last saved path.
        /// </summary>
        private void exporterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // With no saved path, the default file name sits two folders above the per-user
            // application data folder.
            if(global::ConID1356.Properties.Settings.Default.SavePath=="")
                saveFileDialog.FileName = Application.UserAppDataPath+"\\..\\..\\Packetlog.xml";
            else
                saveFileDialog.FileName = global::ConID1356.Properties.Settings.Default.SavePath;
            saveFileDialog.Filter = "XML files(*.xml)|*.xml";
            if(DialogResult.OK == saveFileDialog.ShowDialog())
            {
            // The chosen path is written to settings only when the user confirms, so the next
            // export starts there.
            global::ConID1356.Properties.Settings.Default.SavePath=saveFileDialog.FileName;
            global::ConID1356.Properties.Settings.Default.Save();
            saveandrestoreTreeNode tree = new saveandrestoreTreeNode();
            tree.SauveTreeView(treeViewPacket, saveFileDialog.FileName);
            }
        }

        private void importerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog importFileDialog = new OpenFileDialog();
            // Import always starts from the default Packetlog.xml location, not from the saved
            // export path.
            importFileDialog.FileName = Application.UserAppDataPath+"\\..\\..\\Packetlog.xml";
            if (DialogResult.OK == importFileDialog.ShowDialog())
            {
                // The old log is cleared before loading, so the imported nodes replace it rather
                // than add to it.
                treeViewPacket.Nodes.Clear();
                saveandrestoreTreeNode tree = new saveandrestoreTreeNode();
                tree.ChargeTreeView(treeViewPacket, importFileDialog.FileName);
            }
        }

        /// <summary>
        /// Brings the bus panel forward with the bus view in front and hides the module, tag,
        /// address manager and bootload panels.
        /// </summary>
        private void toolStripButtonBUS_Click(object sender, EventArgs e)
        {
            BusPanel.Visible = true;
            ConfigPanel.Visible = false;

            BusView.Visible = true;
            MLEView.Visible = false;
            TagView.Visible = false;

            panelAdressManager.Visible = false;

            panelBootload.Visible = false;

        }

        private void toolStripButtonConfig_Click(object sender, EventArgs e)
        {
            ConfigPanel.Visible = true;
            // The bar goes back to its minimum so the next scan starts from an empty bar.
            progressBar.Value = progressBar.Minimum;
            BusPanel.Visible = false;
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        #endregion

        #region DataGridView events

        private void dataGridViewMEMORY_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast assumes every editable column uses a text box editor; any other editor type
            // would throw here.
            DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
            // Clearing the text makes each edit start empty, so the length limits in the key
            // filter count only newly typed characters.
            tb.Text = "";

            // The grid reuses its editing control from cell to cell, so the handler is removed
            // before being added to keep it attached exactly once.
            tb.KeyPress -= new KeyPressEventHandler(EditingControl_KeyPress);
            tb.KeyPress += new KeyPressEventHandler(EditingControl_KeyPress);

        }

        /// <summary>
        /// In ASCII mode each text change commits the edit and moves on, so one typed character
        /// fills one cell. From column ColumnCount-2 the move goes to column 1 of the next row;
        /// otherwise it goes to the next column, with the row set to 0 when on the last row. With
        /// 10 columns, leaving column 8 of row 3 lands on column 1 of row 4. The hex and decimal
        /// branches do nothing.
        /// </summary>
        void EditingControl_TextChange(object sender, EventArgs e)
        {
            DataGridViewTextBoxEditingControl dataGridViewTextBoxEditingControl = (DataGridViewTextBoxEditingControl)sender;

            if (radioButtonTAGHex.Checked)
            {
            }
            if (radioButtonTagDec.Checked)
            {
            }
            if (radioButtonAscii.Checked)
            {
                int RowIndex = dataGridViewTextBoxEditingControl.EditingControlDataGridView.CurrentCell.RowIndex;
                int ColumnIndex = dataGridViewTextBoxEditingControl.EditingControlDataGridView.CurrentCell.ColumnIndex;
                if (ColumnIndex == dataGridViewTextBoxEditingControl.EditingControlDataGridView.ColumnCount - 2)
                {
                    ColumnIndex = 1;
                    RowIndex = RowIndex + 1;
                }
                else
                {
                    ColumnIndex = ColumnIndex + 1;
                    if (RowIndex == dataGridViewTextBoxEditingControl.EditingControlDataGridView.RowCount - 1)
                    {
                        RowIndex = 0;
                    }
                }
                // EndEdit runs first so that the typed value is parsed and stored before the
                // current cell changes.
                dataGridViewTextBoxEditingControl.EditingControlDataGridView.EndEdit();
                dataGridViewTextBoxEditingControl.EditingControlDataGridView.CurrentCell = dataGridViewTextBoxEditingControl.EditingControlDataGridView[ColumnIndex, RowIndex];

            }
        }
        /// <summary>
        /// Filters keys by the active mode. Hex allows 0–9, A–F and a–f up to 2 characters, decimal
        /// allows digits up to 3 characters, and ASCII allows any key while the text is empty.
        /// Setting Handled drops the key before it reaches the text box.
        /// </summary>
        void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewTextBoxEditingControl dataGridViewTextBoxEditingControl = (DataGridViewTextBoxEditingControl)sender;

            if (radioButtonTAGHex.Checked)
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
                    e.KeyChar >= 'a' && e.KeyChar <= 'f')
                {
                    if (dataGridViewTextBoxEditingControl.TextLength == 2)
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            if (radioButtonTagDec.Checked)
            {
                if (e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    if (dataGridViewTextBoxEditingControl.TextLength == 3)
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            if (radioButtonAscii.Checked)
            {
                if (dataGridViewTextBoxEditingControl.TextLength == 1)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Turns the typed text into the stored cell value for the active mode: an int from 0 to
        /// 255 for hex or decimal, a char for ASCII. Setting ParsingApplied makes the grid keep
        /// this value instead of running its own conversion.
        /// </summary>
        private void dataGridViewMEMORY_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            int RowIndex = e.RowIndex;
            int ColumnIndex = e.ColumnIndex;
            int parsedValue = 0;
            if (radioButtonTAGHex.Checked)
            {
                // In hex, "FF" stores 255 and text that does not parse stores 0; any value of 256
                // or more is stored as 255.
                try
                {
                    parsedValue = Convert.ToInt32(e.Value.ToString(), 16);
                    if (parsedValue < 256)
                    {
                        e.Value = parsedValue;
                    }
                    else
                    {
                        e.Value = 0xFF;
                    }
                    e.ParsingApplied = true;
                }
                catch
                {
                    e.Value = 0;
                    e.ParsingApplied = true;
                }
            }
            if (radioButtonTagDec.Checked)
            {
                try
                {
                    // Text that does not parse lands in the catch and stores 0.
                    parsedValue = Convert.ToInt32(e.Value.ToString(), 10);
                    // Decimal input of up to 3 digits can reach 999, and anything from 256 up is
                    // stored as 255, so "300" becomes 255.
                    if (parsedValue < 256)
                    {
                        e.Value = parsedValue;
                    }
                    else
                    {
                        e.Value = 0xFF;
                    }
                    e.ParsingApplied = true;
                }
                catch
                {
                    e.Value = 0;
                    e.ParsingApplied = true;
                }
            }
            if (radioButtonAscii.Checked)
            {
                // Only the first character is kept, so "AB" becomes "A".
                if (e.Value.ToString().Length > 1)
                {
                    e.Value = e.Value.ToString().Substring(0, 1);
                }

                // A one-character string becomes a char; if the conversion throws, the value stays
                // a string.
                switch (e.Value.GetType().FullName)
                {
                    case "System.String":
                        try
                        {
                            e.Value = (char)Convert.ToChar(e.Value);
                        }
                        catch { }
                        break;
                }
                e.ParsingApplied = true;
            }

        }

        #endregion

        #region RadioButton Events

        /// <summary>
        /// Hex and decimal change only the display format of the data columns from index 1 on. The
        /// stored ints are left alone, so switching between these two modes rewrites no values.
        /// </summary>
        private void radioButtonTAGHex_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTAGHex.Checked)
            {
                for (int i = 1; i < dataGridViewMEMORY.ColumnCount; i++)
                {
                    // X02 shows at least two uppercase hex digits, so 10 shows as 0A.
                    dataGridViewMEMORY.Columns[i].DefaultCellStyle.Format = "X02";
                }
                dataGridViewMEMORY.Invalidate();
            }
        }

        private void radioButtonTagDec_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTagDec.Checked)
            {
                for (int i = 1; i < dataGridViewMEMORY.ColumnCount; i++)
                {
                    // D02 pads to at least two digits, so 5 shows as 05 and 200 as 200.
                    dataGridViewMEMORY.Columns[i].DefaultCellStyle.Format = "D02";
                }
                dataGridViewMEMORY.Invalidate();
            }
        }

        /// <summary>
        /// Runs both when ASCII becomes checked and when it becomes unchecked, and converts stored
        /// values to match. Ints become chars on entering ASCII and chars become ints on leaving
        /// it, as with 65 and 'A'. Empty cells are skipped.
        /// </summary>
        private void radioButtonAscii_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 1; i < dataGridViewMEMORY.ColumnCount; i++)
            {
                for (int j = 0; j < dataGridViewMEMORY.RowCount; j++)
                {
                    if (dataGridViewMEMORY.Rows[j].Cells[i].Value != null)
                    {
                        switch (dataGridViewMEMORY.Rows[j].Cells[i].Value.GetType().FullName)
                        {
                            case "System.Int32":
                                if (radioButtonAscii.Checked)
                                {
                                    dataGridViewMEMORY.Rows[j].Cells[i].Value = (char)(int)dataGridViewMEMORY.Rows[j].Cells[i].Value;
                                }
                                break;
                            case "System.Char":
                                if (!radioButtonAscii.Checked)
                                {
                                    dataGridViewMEMORY.Rows[j].Cells[i].Value = (int)(char)dataGridViewMEMORY.Rows[j].Cells[i].Value;
                                }
                                break;
                        }
                    }
                }
            }
        }

        #endregion

        private void dataGridViewMEMORY_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A grid that never raised CellParsing (Mono) leaves the typed text in the cell.
            DataGridViewCell cell = dataGridViewMEMORY.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Only a string value still needs parsing, because a cell already holding an int or a
            // char was handled by CellParsing. The same parser runs on a newly built args object
            // and its result is written back, so "41" in hex mode becomes the int 65.
            if (cell.Value is string)
            {
                DataGridViewCellParsingEventArgs parsing = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, cell.Value, cell.ValueType, cell.InheritedStyle);
                dataGridViewMEMORY_CellParsing(sender, parsing);
                cell.Value = parsing.Value;
            }
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridExport exportFile = new DataGridExport();
            exportFile.export(dataGridViewMEMORY);
        }


        #region Printing section
        /// <summary>
        /// Prepares MyPrintDocument and a new MyDataGridViewPrinter from the user's printer choice.
        /// It returns false when the dialog is not confirmed, and both callers then stop without
        /// printing.
        /// </summary>
        bool SetupThePrinting()
        {
            PrintDialog MyPrintDialog = new PrintDialog();
            MyPrintDialog.AllowCurrentPage = false;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = false;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            if (MyPrintDialog.ShowDialog() != DialogResult.OK) return false;

            MyPrintDocument.DocumentName = "Data Memory";
            MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
            MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            // Margins are in hundredths of an inch, so 40 leaves 0.4 inch on each side.
            MyPrintDocument.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

            // The two constructor calls differ only in their third argument, which follows the
            // answer to the centering question.
            if (MessageBox.Show("Do you want the report to be centered on the page", "InvoiceManager - Center on Page", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                MyDataGridViewPrinter = new DataGridViewPrinter(dataGridViewMEMORY, MyPrintDocument,
                    true, true, "Data Memory", new Font("Tahoma", 16, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
            else
                MyDataGridViewPrinter = new DataGridViewPrinter(dataGridViewMEMORY, MyPrintDocument,
                    false, true, "Data Memory", new Font("Tahoma", 16, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);

            return true;
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SetupThePrinting())
                MyPrintDocument.Print();
        }

        private void printToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (SetupThePrinting())
            {
                // The preview renders its pages through the same PrintPage handler as real
                // printing, using the grid printer prepared above.
                PrintPreviewDialog MyPrintPreviewDialog = new PrintPreviewDialog();
                MyPrintPreviewDialog.Document = MyPrintDocument;
                MyPrintPreviewDialog.ShowDialog();
            }
        }

        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {

        }

        private void MyPrintDocument_PrintPage_1(object sender, PrintPageEventArgs e)
        {

            // DrawDataGridView draws the current page, and its result decides whether another
            // follows. Setting HasMorePages makes the document raise PrintPage again; leaving it
            // false ends the job.
            bool more = MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
            if (more == true)
                e.HasMorePages = true;

        }
        #endregion
    }
}
