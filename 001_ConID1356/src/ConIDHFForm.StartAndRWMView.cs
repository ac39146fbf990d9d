/*
 * Builds the form's start state and the per-reader detail view. The constructor fills the
 * baud-rate list, logs a start entry to Messagequeue, creates the bus-map controls and loads saved
 * settings. It then probes each serial port with a temporary reader object to build the port list,
 * and leaves the message tab and bus-mode controls hidden. ProcessCmdKey turns Alt+M and Alt+B
 * into the calls that reveal them. A click on a bus picture whose Tag holds an RWM passes it to
 * ActivateMLEView, which hides the other panels, rebuilds the tag table and fills the action list
 * for that reader's address and type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO.Ports;
using System.Windows.Forms;

namespace ConID1356
{
    public partial class ConIDHFForm : Form
    {
        /// <summary>
        /// Sets up every control that is not created by InitializeComponent. The port probe runs
        /// here, so the form is not shown until each port has been tried.
        /// </summary>
        public ConIDHFForm()
        {
            InitializeComponent();
            Baudrate.Items.Add("115200");
            Baudrate.Items.Add("38400");
            Baudrate.Items.Add("19200");
            // Index 0 is the first entry added, so 115200 is the default baud rate.
            Baudrate.SelectedIndex = 0;

            // Log entries are kept as TreeNodes; the start entry uses image index 0 for both its
            // normal and selected image.
            Messagequeue = new Queue<System.Windows.Forms.TreeNode> { };
            Messagequeue.Enqueue(new TreeNode(DateTime.Now.ToString() + " : Application Start", 0, 0));

            // Sixteen bus slots, each with a picture, a head line and a number label, plus four
            // horizontal and three vertical connecting lines; BUSCoin is only sized here and gets
            // no pictures in this constructor.
            BUS = new PictureBox[16];
            BUSHED = new PictureBox[16];
            BUSNO = new Label[16];
            BUSCoin = new PictureBox[8];
            busHorizontalPictures = new PictureBox[4];
            busVerticalPictures = new PictureBox[3];

            BusLabel = new Label();
            BusLabel = new Label();
            BusLabel.AutoSize = true;
            BusLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            BusLabel.ForeColor = System.Drawing.Color.Black;
            BusLabel.Location = new System.Drawing.Point(246, 376);
            BusLabel.Name = "label RS485";
            BusLabel.Size = new System.Drawing.Size(20, 20);
            BusLabel.TabIndex = 99;
            BusLabel.BackColor = System.Drawing.Color.White;
            BusLabel.Text = "BUS RS485";
            this.BusView.Controls.Add(BusLabel);

            // Every slot starts with the text "NC" and at the same location, so the sixteen labels
            // and pictures sit stacked until something moves them.
            for (byte i = 0; i < 16; i++)
            {
                BUSNO[i] = new Label();
                BUSNO[i].AutoSize = true;
                BUSNO[i].Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
                BUSNO[i].Location = new System.Drawing.Point(246, 376);
                BUSNO[i].Name = "label";
                BUSNO[i].Size = new System.Drawing.Size(20, 20);
                BUSNO[i].TabIndex = 99;
                BUSNO[i].BackColor = System.Drawing.Color.White;
                BUSNO[i].Text = "NC";
                this.BusView.Controls.Add(BUSNO[i]);
                BUS[i] = new PictureBox();
                BUS[i].Image = global::ConID1356.Properties.Resources.Carré;
                BUS[i].Location = new System.Drawing.Point(Offset, Offset);
                BUS[i].Name = "Bus" + i.ToString();
                BUS[i].Size = new System.Drawing.Size(150, 150);
                BUS[i].TabIndex = i;
                BUS[i].TabStop = false;
                BUS[i].SizeMode = PictureBoxSizeMode.StretchImage;
                // Only the slot pictures get a click handler; head lines and connecting lines stay
                // inert.
                BUS[i].Click += new EventHandler(BUSClick);
                this.BusView.Controls.Add(BUS[i]);

                BUSHED[i] = new PictureBox();
                BUSHED[i].Image = global::ConID1356.Properties.Resources.Trait_vertical;
                BUSHED[i].Location = new System.Drawing.Point(Offset, Offset);
                BUSHED[i].Name = "BusHed" + i.ToString();
                BUSHED[i].Size = new System.Drawing.Size(150, 150);
                BUSHED[i].TabIndex = 0;
                BUSHED[i].TabStop = false;
                BUSHED[i].SizeMode = PictureBoxSizeMode.StretchImage;
                this.BusView.Controls.Add(BUSHED[i]);
            }
            // The connecting lines are built like the head lines, with TabIndex 0 and no tab stop,
            // and differ only in their image and count.
            for (byte i = 0; i < 4; i++)
            {
                busHorizontalPictures[i] = new PictureBox();
                busHorizontalPictures[i].Image = global::ConID1356.Properties.Resources.Trait_horizontal;
                busHorizontalPictures[i].Location = new System.Drawing.Point(Offset, Offset);
                busHorizontalPictures[i].Name = "BusHed" + i.ToString();
                busHorizontalPictures[i].Size = new System.Drawing.Size(150, 150);
                busHorizontalPictures[i].TabIndex = 0;
                busHorizontalPictures[i].TabStop = false;
                busHorizontalPictures[i].SizeMode = PictureBoxSizeMode.StretchImage;
                this.BusView.Controls.Add(busHorizontalPictures[i]);
            }
            for (byte i = 0; i < 3; i++)
            {
                busVerticalPictures[i] = new PictureBox();
                busVerticalPictures[i].Image = global::ConID1356.Properties.Resources.Trait_vertical;
                busVerticalPictures[i].Location = new System.Drawing.Point(Offset, Offset);
                busVerticalPictures[i].Name = "BusHed" + i.ToString();
                busVerticalPictures[i].Size = new System.Drawing.Size(150, 150);
                busVerticalPictures[i].TabIndex = 0;
                busVerticalPictures[i].TabStop = false;
                busVerticalPictures[i].SizeMode = PictureBoxSizeMode.StretchImage;
                this.BusView.Controls.Add(busVerticalPictures[i]);
            }

            //init device view
            ConfigPanel.Visible = true;

            Architecture = new Fennobex.RFID.Architecture();
            // The master address and the scan range are restored from the saved user settings.
            SourceAdresse.Value = global::ConID1356.Properties.Settings.Default.MasterAddress;
            numericUpDownScanStart.Value = global::ConID1356.Properties.Settings.Default.ScanZoneStart;
            numericUpDownScanStop.Value = global::ConID1356.Properties.Settings.Default.ScanZoneStop;
            try
            {
                // Each port found by SerialPort.GetPortNames is tried with a throwaway reader
                // object, and the results become ComPortDes entries for the port combo box.
                List<String> p = new List<string>(SerialPort.GetPortNames());
                ArrayList PortList = new ArrayList();
                foreach (string s in p)
                {
                    act = new Fennobex.RFID.ConIDHF();
                    // A port whose Init call returns false is left out of the list entirely.
                    if (act.Init(250, 115200, s))
                    {
                        // The reader is queried at address 254; only an OperationSuccessful
                        // acknowledgement lets the port be shown under a model name.
                        Fennobex.RFID.ConIDHF.Info inf = act.RWMInfo(254);
                        if (inf.AckCode == Fennobex.RFID.ConIDHF.Acknldg.OperationSuccessful)
                        {
                            // Reader types not matched below leave ModelName empty, so that
                            // entry's display text is an empty string.
                            String ModelName = "";
                            switch ((Fennobex.RFID.RWM.Type)inf.Type)
                            {
                                case Fennobex.RFID.RWM.Type.RWM_USB_M18_35:
                                    ModelName = "RLS-1181-220-120";
                                    break;
                                case Fennobex.RFID.RWM.Type.RWM_USB_M18_50:
                                    ModelName = "RLS-1181-220";
                                    break;
                                case Fennobex.RFID.RWM.Type.RWM_USB_M30_35:
                                    ModelName = "RLS-1301-220-120";
                                    break;
                                case Fennobex.RFID.RWM.Type.RWM_USB_M30_50:
                                    ModelName = "RLS-1301-220";
                                    break;
                                case Fennobex.RFID.RWM.Type.RWM_USB_M18_BF_CR:
                                    ModelName = "RLS-1181-230";
                                    break;
                                case Fennobex.RFID.RWM.Type.RWM_USB_M30_BF_CR:
                                    ModelName = "RLS-1301-230";
                                    break;
                            }
                            PortList.Add(new ComPortDes(ModelName, s));
                        }
                        else
                        {
                            // A port that opened but gave another acknowledgement is listed with
                            // its port name as both display text and value.
                            PortList.Add(new ComPortDes(s, s));
                        }
                    }
                    // The probe object is disposed after every port, whether or not Init
                    // succeeded, before the next port is tried.
                    act.Dispose();
                }
                // The combo box shows LongName and returns PortNb as its value, so other code
                // reading the selected value gets the port name string.
                cbcomport.DataSource = PortList;
                cbcomport.DisplayMember = "LongName";
                cbcomport.ValueMember = "PortNb";
            }
            catch (Exception e)
            {
                // Any exception during the probe shows this box and leaves the combo box without a
                // data source; entries gathered before the exception are not bound.
                System.Windows.Forms.MessageBox.Show("No communication port available");
            }          
            // The message tab, the bus-mode check boxes and the network picture stay hidden until
            // the key shortcuts below reveal them.
            tabControljournal.Controls.Remove(tabMessage);
            checkBoxPBMode.Visible = false;
            checkBoxDNMode.Visible = false;
            checkBoxENMode.Visible = false;
            pictureBoxNetTap.Visible = false;
            treeViewPacket.Nodes.Clear();
        }
        /// <summary>
        /// Alt+M and Alt+B are consumed here and return true, so the focused control never receives
        /// them; any other key goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message KeyMsg, Keys KeyPressed)
        {
            switch (KeyPressed)
            {
                case Keys.Alt | Keys.M:
                    DisplayMessage();
                    return true;
                case Keys.Alt | Keys.B:
                    EnableBUSMode();
                    return true;
            }
            return base.ProcessCmdKey(ref KeyMsg, KeyPressed);
        }
        /// <summary>
        /// Shows the bus-mode options and locks the baud-rate choice at its current value; nothing
        /// here hides them again.
        /// </summary>
        private void EnableBUSMode()
        {
            checkBoxPBMode.Visible = true;
            checkBoxDNMode.Visible = true;
            checkBoxENMode.Visible = true;
            Baudrate.Enabled = false;
            pictureBoxNetTap.Visible = true;
        }
        private void DisplayMessage()
        {
            // The tab is added only while the control holds a single tab, so pressing Alt+M again
            // after it has been added does nothing.
            if (tabControljournal.TabCount == 1)
            {
                tabControljournal.Controls.Add(tabMessage);
            }
        }       
        /// <summary>
        /// A slot picture whose Tag is null ignores the click; a Tag that is not an RWM makes the
        /// cast throw.
        /// </summary>
        private void BUSClick(object sender, EventArgs e)
        {
            PictureBox Pclick = (PictureBox)sender;
            if (Pclick.Tag != null)
            {
                ActivateMLEView((Fennobex.RFID.RWM)Pclick.Tag);
            }
        }
        /// <summary>
        /// Switches the main area to the detail view for one reader and rebuilds its tag table, so
        /// it can be called again for a different reader.
        /// </summary>
        private void ActivateMLEView(Fennobex.RFID.RWM mle)
        {

            MLEView.Visible = true;
            MLEView.Tag = mle;
            BusView.Visible = false;
            TagView.Visible = false;
            panelAdressManager.Visible = false;
            panelBootload.Visible = false;

            //init TAG pictureBox
            tableLayoutPanelTAG.ColumnStyles.Clear();
            // Column 0 is a fixed 100-pixel column for the tag buttons; column 1 takes the default
            // style and holds the tag descriptions.
            tableLayoutPanelTAG.RowStyles.Clear();
            tableLayoutPanelTAG.ColumnCount = 2;
            tableLayoutPanelTAG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100));
            tableLayoutPanelTAG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            // The previous tag buttons and labels are disposed, not only removed.
            while (tableLayoutPanelTAG.Controls.Count > 0)
                tableLayoutPanelTAG.Controls[0].Dispose();
            tableLayoutPanelTAG.Controls.Clear();
            // Both arrays are sized to the reader's tag count; with no tags they are empty and the
            // table gets no rows.
            this.BoutonTag = new System.Windows.Forms.Button[mle.TAG.Count];
            this.TagInfo = new System.Windows.Forms.Label[mle.TAG.Count];
            int i = 0;

            foreach (Fennobex.RFID.TAG t in mle.TAG)
            {
                // Each button carries its own RWM with the reader's address, type and firmware but
                // only this one tag, so a button's Tag always refers to a single tag.
                Fennobex.RFID.RWM RWM = new Fennobex.RFID.RWM(mle.Address, mle.MLEtype, mle.FirmWare);
                RWM.addTag(t);
                tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100));
                // Create button
                BoutonTag[i] = new System.Windows.Forms.Button();               
                TagInfo[i] = new System.Windows.Forms.Label();
                // UID is printed as eight hex digits and DSFID as two, so a UID of 0x1A2B shows as
                // 00001A2B and a DSFID of 0 shows as 00.
                TagInfo[i].Text = "UID : " + t.UID.ToString("X08") + "\r\n" +
                    "Tag type : " + t.TAGtype.ToString() + "\r\n" +
                    "DSFID : " + t.DSFID.ToString("X02") + "\r\n" +
                    "Number of blocks : " + ((int)(t.NbBlock)).ToString() + "\r\n" +
                    "Number of bits per block : " + ((int)(t.NbBit)).ToString();
                TagInfo[i].Anchor = System.Windows.Forms.AnchorStyles.Left;
                // The label's Tag holds the row index, matching the button placed in the same row.
                TagInfo[i].Tag = i;                
                TagInfo[i].AutoSize = true;
                BoutonTag[i].Tag = RWM;
                tableLayoutPanelTAG.Controls.Add(TagInfo[i], 1, i);
                // FRAM and LF tags get their own icons; every other tag type uses the generic one.
                if (t.TAGtype == Fennobex.RFID.TAG.Type.FRAM)
                {
                    BoutonTag[i].BackgroundImage = global::ConID1356.Properties.Resources.TAGFRAM;
                }
                else if (t.TAGtype == Fennobex.RFID.TAG.Type.LF)
                {
                    BoutonTag[i].BackgroundImage = global::ConID1356.Properties.Resources.TAG_BF;
                }
                else
                {
                    BoutonTag[i].BackgroundImage = global::ConID1356.Properties.Resources.TAG;
                }
                BoutonTag[i].Dock = System.Windows.Forms.DockStyle.Fill;
                BoutonTag[i].BackgroundImageLayout = ImageLayout.Stretch;
                BoutonTag[i].Click += new EventHandler(TAGClick);
                tableLayoutPanelTAG.Controls.Add(BoutonTag[i], 0, i);
                i++;
            }
            // With three tags, rows 0 to 2 hold the tags and RowCount becomes 4, while only three
            // row styles were added.
            tableLayoutPanelTAG.RowCount = i+1;

            labelAdd.Text = "Address : " + mle.Address.ToString();
            labelType.Text = "RWM Type : " + (mle.MLEtype).ToString();
            labelFw.Text = "Firmware : " + mle.FirmWare;

            // A reader type not listed here leaves pictureBoxMLE showing whatever image it already
            // had.
            switch (mle.MLEtype)
            {
                case (Fennobex.RFID.RWM.Type.RWM_1010):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM10x10;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_2020):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM20x20;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_4040):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM40x40;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M18):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM18;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M30):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM30;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_USB_M18_35):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M18x35;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_USB_M18_50):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M18x50;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_USB_M30_35):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M30x35;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_USB_M30_50):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M30x50;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M18_BF_CR):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM18_BF_CR;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M30_BF_CR):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM30_BF_CR;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M18_BF_INOX):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM18_BF_INOX;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M30_BF_INOX):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM30_BF_INOX;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_M18_BF_INOX_JALNONIX):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWMM18_BF_INOX_JALNONIX;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_USB_M18_BF_CR):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M18x50_BF;
                    break;
                case (Fennobex.RFID.RWM.Type.RWM_USB_M30_BF_CR):
                    pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM_USB_M30x50_BF;
                    break;
            }
            // The list is cleared first because the available actions depend on the reader shown
            // and the view can be opened again.
            comboBoxActionMLE.Items.Clear();
            comboBoxActionMLE.Items.Add("Set field");
            comboBoxActionMLE.Items.Add("Get field");
            comboBoxActionMLE.Items.Add("Write RWM");
            comboBoxActionMLE.Items.Add("Read RWM");
            comboBoxActionMLE.Items.Add("RWM info");
            comboBoxActionMLE.Items.Add("Sleep mode");
            comboBoxActionMLE.Items.Add("Reset");
            // A reader at address 254 gets no address actions.
            if (mle.Address != 254)
            {
                comboBoxActionMLE.Items.Add("Set address");
                comboBoxActionMLE.Items.Add("Get address");
                // Address-mode actions are offered only to types outside the listed BF_CR, BF_INOX
                // and INOX_JALNONIX variants.
                if ((mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_USB_M30_BF_CR) &&
                    (mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_USB_M18_BF_CR) &&
                    (mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_M18_BF_CR) &&
                    (mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_M30_BF_CR) &&
                    (mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_M18_BF_INOX) &&
                    (mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_M30_BF_INOX) &&
                    (mle.MLEtype != Fennobex.RFID.RWM.Type.RWM_M18_BF_INOX_JALNONIX))
                {
                    comboBoxActionMLE.Items.Add("Set address mode");
                    comboBoxActionMLE.Items.Add("Get address mode");
                }
            }
            comboBoxActionMLE.Items.Add("Set protection mode");
            comboBoxActionMLE.Items.Add("Get protection mode");
            comboBoxActionMLE.Items.Add("Read RWM UID");
            comboBoxActionMLE.Items.Add("Set CRC mode");
            comboBoxActionMLE.Items.Add("Set Baudrate");

            // The inputs that belong to specific actions start hidden; selecting the first action
            // below follows this reset.
            labelAdresseMLE.Visible = false;
            labelDataMLE.Visible = false;
            numericUpDownAdresseMLE.Visible = false;
            numericUpDownDataMLE.Visible = false;
            radioButtonMleFieldOFF.Visible = false;
            radioButtonMLEFieldOn.Visible = false;

            // The first item, "Set field", is always present, so Items[0] exists whatever the
            // reader type.
            comboBoxActionMLE.SelectedItem = comboBoxActionMLE.Items[0];
            radioButtonDECMLE.Checked = true;
            textBoxErrorCodeMLE.Text = "";
            cbMLEBaudrate.Visible = false;

        }

    }
}
