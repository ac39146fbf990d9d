using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConID1356.Properties;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Timers;
using Excel = Microsoft.Office.Interop.Excel;

namespace ConID1356
{
    public partial class ConIDHFForm : Form
    {
        /// <summary>
        /// Builds the whole form. Layout is suspended and BeginInit is called before any property
        /// is set, then both are undone in reverse at the end. This lets numeric boxes take
        /// Minimum, Maximum and Value in any order without range errors. The five views in the
        /// working zone all dock Fill into the same panel, so which one shows depends on their
        /// Visible flags and z-order. The save dialog is a local, so it can only be reached through
        /// its FileOk handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("1212");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("MLE", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("MLE");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("MLE", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("0002235689900");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("MLE", new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12});
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Noeud0");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("BUS", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode7,
            treeNode13,
            treeNode14});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConIDHFForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxADMact = new System.Windows.Forms.GroupBox();
            this.pictureBoxADDMLE = new System.Windows.Forms.PictureBox();
            this.groupBoxAdress = new System.Windows.Forms.GroupBox();
            this.labelValueEEPROMADD = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxAdresseMode = new System.Windows.Forms.GroupBox();
            this.radioButtonAdresseFromPOT = new System.Windows.Forms.RadioButton();
            this.radioButtonAdresseFromEEPROM = new System.Windows.Forms.RadioButton();
            this.buttonSetAdress = new System.Windows.Forms.Button();
            this.numericUpDownAdd = new System.Windows.Forms.NumericUpDown();
            this.labelActualValue = new System.Windows.Forms.Label();
            this.buttonOkAdM = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.groupBoxInit = new System.Windows.Forms.GroupBox();
            this.cbcomport = new System.Windows.Forms.ComboBox();
            this.btCancelConfig = new System.Windows.Forms.Button();
            this.checkBoxENMode = new System.Windows.Forms.CheckBox();
            this.checkBoxDNMode = new System.Windows.Forms.CheckBox();
            this.checkBoxPBMode = new System.Windows.Forms.CheckBox();
            this.groupBoxScanZone = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownScanStop = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownScanStart = new System.Windows.Forms.NumericUpDown();
            this.pictureBoxBUSInit = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SourceAdresse = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Baudrate = new System.Windows.Forms.ComboBox();
            this.Configure = new System.Windows.Forms.Button();
            this.checkBoxMemo = new System.Windows.Forms.CheckBox();
            this.BusPanel = new System.Windows.Forms.Panel();
            this.splitContainerWorkingZone = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewArchitectur = new System.Windows.Forms.TreeView();
            this.SystemRFID = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonBootload = new System.Windows.Forms.Button();
            this.buttonAdressManager = new System.Windows.Forms.Button();
            this.panelBootload = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.buttonBootloadStart = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.panelAdressManager = new System.Windows.Forms.Panel();
            this.groupBoxMLEADDWarning = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.MLEView = new System.Windows.Forms.Panel();
            this.splitContainerMLE = new System.Windows.Forms.SplitContainer();
            this.buttonRWMReconfiguration = new System.Windows.Forms.Button();
            this.labelFw = new System.Windows.Forms.Label();
            this.buttonExecuteMLE = new System.Windows.Forms.Button();
            this.groupBoxResult = new System.Windows.Forms.GroupBox();
            this.textBoxErrorCodeMLE = new System.Windows.Forms.TextBox();
            this.textBoxResultMLE = new System.Windows.Forms.TextBox();
            this.labelErrorCode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxBroadCast = new System.Windows.Forms.CheckBox();
            this.numericUpDownDataMLE = new System.Windows.Forms.NumericUpDown();
            this.cbMLEBaudrate = new System.Windows.Forms.ComboBox();
            this.radioButtonDECMLE = new System.Windows.Forms.RadioButton();
            this.radioButtonMLEHex = new System.Windows.Forms.RadioButton();
            this.radioButtonMleFieldOFF = new System.Windows.Forms.RadioButton();
            this.radioButtonMLEFieldOn = new System.Windows.Forms.RadioButton();
            this.labelDataMLE = new System.Windows.Forms.Label();
            this.labelAdresseMLE = new System.Windows.Forms.Label();
            this.numericUpDownAdresseMLE = new System.Windows.Forms.NumericUpDown();
            this.labelAdd = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelCommand = new System.Windows.Forms.Label();
            this.comboBoxActionMLE = new System.Windows.Forms.ComboBox();
            this.pictureBoxMLE = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelTAG = new System.Windows.Forms.TableLayoutPanel();
            this.TagView = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelTagNbBit = new System.Windows.Forms.Label();
            this.labelTAGNbBloc = new System.Windows.Forms.Label();
            this.labelTagUID = new System.Windows.Forms.Label();
            this.labelTagRWMNB = new System.Windows.Forms.Label();
            this.pictureBoxTagTAG = new System.Windows.Forms.PictureBox();
            this.pictureBoxTagWave = new System.Windows.Forms.PictureBox();
            this.pictureBoxTagMLE = new System.Windows.Forms.PictureBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.comboBoxTagCommand = new System.Windows.Forms.ComboBox();
            this.labelTagCommand = new System.Windows.Forms.Label();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.radioButtonTagAll = new System.Windows.Forms.RadioButton();
            this.radioButtonTagAdressed = new System.Windows.Forms.RadioButton();
            this.radioButtonTagSelected = new System.Windows.Forms.RadioButton();
            this.labelTagUIDselect = new System.Windows.Forms.Label();
            this.textBoxTagUID = new System.Windows.Forms.TextBox();
            this.buttonTagExecute = new System.Windows.Forms.Button();
            this.groupBoxTagDataRe = new System.Windows.Forms.GroupBox();
            this.groupBoxTAGPW = new System.Windows.Forms.GroupBox();
            this.labelTAGPWID = new System.Windows.Forms.Label();
            this.comboBoxTAGPWID = new System.Windows.Forms.ComboBox();
            this.labelTAGPW = new System.Windows.Forms.Label();
            this.textBoxTagPWXOR = new System.Windows.Forms.TextBox();
            this.labelTAGPWXOR = new System.Windows.Forms.Label();
            this.textBoxTAGRN = new System.Windows.Forms.TextBox();
            this.numericUpDownPW = new System.Windows.Forms.NumericUpDown();
            this.buttonTAGGetRN = new System.Windows.Forms.Button();
            this.labelOptionFlag = new System.Windows.Forms.Label();
            this.checkBoxTagOtionFlag = new System.Windows.Forms.CheckBox();
            this.groupBoxCode = new System.Windows.Forms.GroupBox();
            this.radioButtonTagConHex = new System.Windows.Forms.RadioButton();
            this.radioButtonTagComDec = new System.Windows.Forms.RadioButton();
            this.numericUpDownTagNb = new System.Windows.Forms.NumericUpDown();
            this.labelTagNubOfBloc = new System.Windows.Forms.Label();
            this.labelTagBlocStart = new System.Windows.Forms.Label();
            this.comboBoxLockOption = new System.Windows.Forms.ComboBox();
            this.numericUpDownTagAdd = new System.Windows.Forms.NumericUpDown();
            this.groupBoxTagResult = new System.Windows.Forms.GroupBox();
            this.lbtagResRN = new System.Windows.Forms.Label();
            this.groupBoxTagDataCode = new System.Windows.Forms.GroupBox();
            this.radioButtonAscii = new System.Windows.Forms.RadioButton();
            this.radioButtonTagDec = new System.Windows.Forms.RadioButton();
            this.radioButtonTAGHex = new System.Windows.Forms.RadioButton();
            this.lbUIDD = new System.Windows.Forms.Label();
            this.lbUIDT = new System.Windows.Forms.Label();
            this.textBoxGridBytes = new System.Windows.Forms.TextBox();
            this.lbIcRefD = new System.Windows.Forms.Label();
            this.lbBlockSD = new System.Windows.Forms.Label();
            this.lbNbBlocD = new System.Windows.Forms.Label();
            this.lbAFID = new System.Windows.Forms.Label();
            this.lbDSFIDD = new System.Windows.Forms.Label();
            this.lbIcRefT = new System.Windows.Forms.Label();
            this.lbBlockST = new System.Windows.Forms.Label();
            this.lbNbBlocT = new System.Windows.Forms.Label();
            this.AfiTitleLabel = new System.Windows.Forms.Label();
            this.lbDSFIDT = new System.Windows.Forms.Label();
            this.dataGridViewMEMORY = new System.Windows.Forms.DataGridView();
            this.contextMenuStripMemory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxTagErrorCode = new System.Windows.Forms.TextBox();
            this.labelTagErrorCode = new System.Windows.Forms.Label();
            this.BusView = new System.Windows.Forms.Panel();
            this.pictureBoxNetTap = new System.Windows.Forms.PictureBox();
            this.tabControljournal = new System.Windows.Forms.TabControl();
            this.tabPacket = new System.Windows.Forms.TabPage();
            this.treeViewPacket = new System.Windows.Forms.TreeView();
            this.contextMenuStripPacket = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.développerTousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.développerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.réduireTousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.réduireToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exporterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectedNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.INOUTList = new System.Windows.Forms.ImageList(this.components);
            this.tabMessage = new System.Windows.Forms.TabPage();
            this.treeViewMessage = new System.Windows.Forms.TreeView();
            this.MessageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStatusRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxTime = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBUS = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Help = new System.Windows.Forms.ToolStripDropDownButton();
            this.HelptoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ActualisePacketLog = new System.Windows.Forms.Timer(this.components);
            this.ReadArchitecture = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.Polling = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.openHexFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxADMact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxADDMLE)).BeginInit();
            this.groupBoxAdress.SuspendLayout();
            this.groupBoxAdresseMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdd)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.ConfigPanel.SuspendLayout();
            this.groupBoxInit.SuspendLayout();
            this.groupBoxScanZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBUSInit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceAdresse)).BeginInit();
            this.BusPanel.SuspendLayout();
            this.splitContainerWorkingZone.Panel1.SuspendLayout();
            this.splitContainerWorkingZone.Panel2.SuspendLayout();
            this.splitContainerWorkingZone.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBootload.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panelAdressManager.SuspendLayout();
            this.groupBoxMLEADDWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.MLEView.SuspendLayout();
            this.splitContainerMLE.Panel1.SuspendLayout();
            this.splitContainerMLE.Panel2.SuspendLayout();
            this.splitContainerMLE.SuspendLayout();
            this.groupBoxResult.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataMLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdresseMLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMLE)).BeginInit();
            this.TagView.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTagTAG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTagWave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTagMLE)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBoxMode.SuspendLayout();
            this.groupBoxTagDataRe.SuspendLayout();
            this.groupBoxTAGPW.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPW)).BeginInit();
            this.groupBoxCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTagNb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTagAdd)).BeginInit();
            this.groupBoxTagResult.SuspendLayout();
            this.groupBoxTagDataCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMEMORY)).BeginInit();
            this.contextMenuStripMemory.SuspendLayout();
            this.BusView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNetTap)).BeginInit();
            this.tabControljournal.SuspendLayout();
            this.tabPacket.SuspendLayout();
            this.contextMenuStripPacket.SuspendLayout();
            this.tabMessage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog
            // 
            saveFileDialog.Title = "Save captured packet";
            saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // groupBoxADMact
            // 
            this.groupBoxADMact.Controls.Add(this.pictureBoxADDMLE);
            this.groupBoxADMact.Controls.Add(this.groupBoxAdress);
            this.groupBoxADMact.Location = new System.Drawing.Point(289, 11);
            this.groupBoxADMact.Name = "groupBoxADMact";
            this.groupBoxADMact.Size = new System.Drawing.Size(270, 385);
            this.groupBoxADMact.TabIndex = 5;
            this.groupBoxADMact.TabStop = false;
            this.groupBoxADMact.Enter += new System.EventHandler(this.groupBoxADMact_Enter);
            // 
            // pictureBoxADDMLE
            // 
            this.pictureBoxADDMLE.Image = global::ConID1356.Properties.Resources.RWMM18;
            this.pictureBoxADDMLE.Location = new System.Drawing.Point(21, 8);
            this.pictureBoxADDMLE.Name = "pictureBoxADDMLE";
            this.pictureBoxADDMLE.Size = new System.Drawing.Size(227, 116);
            this.pictureBoxADDMLE.TabIndex = 2;
            this.pictureBoxADDMLE.TabStop = false;
            // 
            // groupBoxAdress
            // 
            this.groupBoxAdress.Controls.Add(this.labelValueEEPROMADD);
            this.groupBoxAdress.Controls.Add(this.label6);
            this.groupBoxAdress.Controls.Add(this.groupBoxAdresseMode);
            this.groupBoxAdress.Controls.Add(this.buttonSetAdress);
            this.groupBoxAdress.Controls.Add(this.numericUpDownAdd);
            this.groupBoxAdress.Controls.Add(this.labelActualValue);
            this.groupBoxAdress.Location = new System.Drawing.Point(17, 136);
            this.groupBoxAdress.Name = "groupBoxAdress";
            this.groupBoxAdress.Size = new System.Drawing.Size(236, 236);
            this.groupBoxAdress.TabIndex = 1;
            this.groupBoxAdress.TabStop = false;
            this.groupBoxAdress.Text = "Address";
            // 
            // labelValueEEPROMADD
            // 
            this.labelValueEEPROMADD.AutoSize = true;
            this.labelValueEEPROMADD.Location = new System.Drawing.Point(23, 42);
            this.labelValueEEPROMADD.Name = "labelValueEEPROMADD";
            this.labelValueEEPROMADD.Size = new System.Drawing.Size(110, 13);
            this.labelValueEEPROMADD.TabIndex = 4;
            this.labelValueEEPROMADD.Text = "Actual logical address";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 135);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "New logical address to set";
            // 
            // groupBoxAdresseMode
            // 
            this.groupBoxAdresseMode.Controls.Add(this.radioButtonAdresseFromPOT);
            this.groupBoxAdresseMode.Controls.Add(this.radioButtonAdresseFromEEPROM);
            this.groupBoxAdresseMode.Location = new System.Drawing.Point(26, 62);
            this.groupBoxAdresseMode.Name = "groupBoxAdresseMode";
            this.groupBoxAdresseMode.Size = new System.Drawing.Size(199, 62);
            this.groupBoxAdresseMode.TabIndex = 0;
            this.groupBoxAdresseMode.TabStop = false;
            this.groupBoxAdresseMode.Text = "Address mode";
            // 
            // radioButtonAdresseFromPOT
            // 
            this.radioButtonAdresseFromPOT.AutoSize = true;
            this.radioButtonAdresseFromPOT.Location = new System.Drawing.Point(11, 39);
            this.radioButtonAdresseFromPOT.Name = "radioButtonAdresseFromPOT";
            this.radioButtonAdresseFromPOT.Size = new System.Drawing.Size(104, 17);
            this.radioButtonAdresseFromPOT.TabIndex = 1;
            this.radioButtonAdresseFromPOT.TabStop = true;
            this.radioButtonAdresseFromPOT.Text = "Physical address";
            this.radioButtonAdresseFromPOT.UseVisualStyleBackColor = true;
            this.radioButtonAdresseFromPOT.CheckedChanged += new System.EventHandler(this.radioButtonAdresseFromPOT_CheckedChanged);
            // 
            // radioButtonAdresseFromEEPROM
            // 
            this.radioButtonAdresseFromEEPROM.AutoSize = true;
            this.radioButtonAdresseFromEEPROM.Location = new System.Drawing.Point(11, 17);
            this.radioButtonAdresseFromEEPROM.Name = "radioButtonAdresseFromEEPROM";
            this.radioButtonAdresseFromEEPROM.Size = new System.Drawing.Size(99, 17);
            this.radioButtonAdresseFromEEPROM.TabIndex = 0;
            this.radioButtonAdresseFromEEPROM.TabStop = true;
            this.radioButtonAdresseFromEEPROM.Text = "Logical address";
            this.radioButtonAdresseFromEEPROM.UseVisualStyleBackColor = true;
            this.radioButtonAdresseFromEEPROM.CheckedChanged += new System.EventHandler(this.radioButtonAdresseFromEEPROM_CheckedChanged);
            // 
            // buttonSetAdress
            // 
            this.buttonSetAdress.Location = new System.Drawing.Point(26, 197);
            this.buttonSetAdress.Name = "buttonSetAdress";
            this.buttonSetAdress.Size = new System.Drawing.Size(200, 23);
            this.buttonSetAdress.TabIndex = 2;
            this.buttonSetAdress.Text = "Set";
            this.buttonSetAdress.UseVisualStyleBackColor = true;
            this.buttonSetAdress.Click += new System.EventHandler(this.buttonSetAdress_Click);
            // 
            // numericUpDownAdd
            // 
            this.numericUpDownAdd.Location = new System.Drawing.Point(29, 153);
            this.numericUpDownAdd.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numericUpDownAdd.Name = "numericUpDownAdd";
            this.numericUpDownAdd.Size = new System.Drawing.Size(86, 20);
            this.numericUpDownAdd.TabIndex = 1;
            this.numericUpDownAdd.ValueChanged += new System.EventHandler(this.numericUpDownAdd_ValueChanged);
            // 
            // labelActualValue
            // 
            this.labelActualValue.AutoSize = true;
            this.labelActualValue.Location = new System.Drawing.Point(22, 21);
            this.labelActualValue.Name = "labelActualValue";
            this.labelActualValue.Size = new System.Drawing.Size(66, 13);
            this.labelActualValue.TabIndex = 0;
            this.labelActualValue.Text = "Actual value";
            // 
            // buttonOkAdM
            // 
            this.buttonOkAdM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkAdM.CausesValidation = false;
            this.buttonOkAdM.Location = new System.Drawing.Point(129, 333);
            this.buttonOkAdM.Name = "buttonOkAdM";
            this.buttonOkAdM.Size = new System.Drawing.Size(98, 23);
            this.buttonOkAdM.TabIndex = 3;
            this.buttonOkAdM.Text = "OK";
            this.buttonOkAdM.UseVisualStyleBackColor = true;
            this.buttonOkAdM.Click += new System.EventHandler(this.buttonOkAdM_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainerMain);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1134, 727);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1134, 766);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.AutoScroll = true;
            this.splitContainerMain.Panel1.Controls.Add(this.ConfigPanel);
            this.splitContainerMain.Panel1.Controls.Add(this.BusPanel);
            this.splitContainerMain.Panel1.Enter += new System.EventHandler(this.splitContainerMain_Panel1_Enter);
            this.splitContainerMain.Panel1MinSize = 480;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.tabControljournal);
            this.splitContainerMain.Panel2.Enter += new System.EventHandler(this.splitContainerMain_Panel2_Enter);
            this.splitContainerMain.Size = new System.Drawing.Size(1134, 727);
            this.splitContainerMain.SplitterDistance = 480;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 1;
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.Window;
            this.ConfigPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ConfigPanel.Controls.Add(this.groupBoxInit);
            this.ConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigPanel.Location = new System.Drawing.Point(0, 0);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(1134, 480);
            this.ConfigPanel.TabIndex = 0;
            this.ConfigPanel.VisibleChanged += new System.EventHandler(this.ConfigPanel_VisibleChanged);
            this.ConfigPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ConfigPanel_Paint);
            this.ConfigPanel.Click += new System.EventHandler(this.ConfigPanel_Click);
            this.ConfigPanel.SizeChanged += new System.EventHandler(this.ConfigPanel_SizeChanged);
            // 
            // groupBoxInit
            // 
            this.groupBoxInit.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxInit.Controls.Add(this.cbcomport);
            this.groupBoxInit.Controls.Add(this.btCancelConfig);
            this.groupBoxInit.Controls.Add(this.checkBoxENMode);
            this.groupBoxInit.Controls.Add(this.checkBoxDNMode);
            this.groupBoxInit.Controls.Add(this.checkBoxPBMode);
            this.groupBoxInit.Controls.Add(this.groupBoxScanZone);
            this.groupBoxInit.Controls.Add(this.pictureBoxBUSInit);
            this.groupBoxInit.Controls.Add(this.label1);
            this.groupBoxInit.Controls.Add(this.label3);
            this.groupBoxInit.Controls.Add(this.progressBar);
            this.groupBoxInit.Controls.Add(this.SourceAdresse);
            this.groupBoxInit.Controls.Add(this.label4);
            this.groupBoxInit.Controls.Add(this.label2);
            this.groupBoxInit.Controls.Add(this.Baudrate);
            this.groupBoxInit.Controls.Add(this.Configure);
            this.groupBoxInit.Controls.Add(this.checkBoxMemo);
            this.groupBoxInit.Location = new System.Drawing.Point(323, 106);
            this.groupBoxInit.Name = "groupBoxInit";
            this.groupBoxInit.Size = new System.Drawing.Size(412, 352);
            this.groupBoxInit.TabIndex = 12;
            this.groupBoxInit.TabStop = false;
            this.groupBoxInit.Text = "Initalization";
            // 
            // cbcomport
            // 
            this.cbcomport.FormattingEnabled = true;
            this.cbcomport.Location = new System.Drawing.Point(109, 153);
            this.cbcomport.Name = "cbcomport";
            this.cbcomport.Size = new System.Drawing.Size(121, 21);
            this.cbcomport.TabIndex = 28;
            this.cbcomport.SelectedIndexChanged += new System.EventHandler(this.cbcomport_SelectedIndexChanged);
            // 
            // btCancelConfig
            // 
            this.btCancelConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelConfig.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCancelConfig.Location = new System.Drawing.Point(160, 317);
            this.btCancelConfig.Name = "btCancelConfig";
            this.btCancelConfig.Size = new System.Drawing.Size(74, 22);
            this.btCancelConfig.TabIndex = 27;
            this.btCancelConfig.Text = "Cancel";
            this.btCancelConfig.UseVisualStyleBackColor = true;
            this.btCancelConfig.Visible = false;
            this.btCancelConfig.Click += new System.EventHandler(this.btCancelConfig_Click);
            // 
            // checkBoxENMode
            // 
            this.checkBoxENMode.AutoSize = true;
            this.checkBoxENMode.Location = new System.Drawing.Point(227, 103);
            this.checkBoxENMode.Name = "checkBoxENMode";
            this.checkBoxENMode.Size = new System.Drawing.Size(85, 17);
            this.checkBoxENMode.TabIndex = 26;
            this.checkBoxENMode.Text = "ETHERNET";
            this.checkBoxENMode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.checkBoxENMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxDNMode
            // 
            this.checkBoxDNMode.AutoSize = true;
            this.checkBoxDNMode.Location = new System.Drawing.Point(125, 103);
            this.checkBoxDNMode.Name = "checkBoxDNMode";
            this.checkBoxDNMode.Size = new System.Drawing.Size(87, 17);
            this.checkBoxDNMode.TabIndex = 25;
            this.checkBoxDNMode.Text = "DEVICENET";
            this.checkBoxDNMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxPBMode
            // 
            this.checkBoxPBMode.AutoSize = true;
            this.checkBoxPBMode.Location = new System.Drawing.Point(27, 103);
            this.checkBoxPBMode.Name = "checkBoxPBMode";
            this.checkBoxPBMode.Size = new System.Drawing.Size(80, 17);
            this.checkBoxPBMode.TabIndex = 24;
            this.checkBoxPBMode.Text = "PROFIBUS";
            this.checkBoxPBMode.UseVisualStyleBackColor = true;
            // 
            // groupBoxScanZone
            // 
            this.groupBoxScanZone.Controls.Add(this.label10);
            this.groupBoxScanZone.Controls.Add(this.label9);
            this.groupBoxScanZone.Controls.Add(this.numericUpDownScanStop);
            this.groupBoxScanZone.Controls.Add(this.numericUpDownScanStart);
            this.groupBoxScanZone.Location = new System.Drawing.Point(244, 122);
            this.groupBoxScanZone.Name = "groupBoxScanZone";
            this.groupBoxScanZone.Size = new System.Drawing.Size(146, 81);
            this.groupBoxScanZone.TabIndex = 23;
            this.groupBoxScanZone.TabStop = false;
            this.groupBoxScanZone.Text = "Address scan zone";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(109, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "Stop";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(109, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Start";
            // 
            // numericUpDownScanStop
            // 
            this.numericUpDownScanStop.Location = new System.Drawing.Point(14, 50);
            this.numericUpDownScanStop.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownScanStop.Name = "numericUpDownScanStop";
            this.numericUpDownScanStop.Size = new System.Drawing.Size(78, 20);
            this.numericUpDownScanStop.TabIndex = 20;
            this.numericUpDownScanStop.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownScanStop.ValueChanged += new System.EventHandler(this.numericUpDownScanStop_ValueChanged);
            // 
            // numericUpDownScanStart
            // 
            this.numericUpDownScanStart.Location = new System.Drawing.Point(14, 22);
            this.numericUpDownScanStart.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownScanStart.Name = "numericUpDownScanStart";
            this.numericUpDownScanStart.Size = new System.Drawing.Size(78, 20);
            this.numericUpDownScanStart.TabIndex = 19;
            // 
            // pictureBoxBUSInit
            // 
            this.pictureBoxBUSInit.Image = global::ConID1356.Properties.Resources.Bus_0;
            this.pictureBoxBUSInit.Location = new System.Drawing.Point(12, 26);
            this.pictureBoxBUSInit.Name = "pictureBoxBUSInit";
            this.pictureBoxBUSInit.Size = new System.Drawing.Size(378, 59);
            this.pictureBoxBUSInit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBUSInit.TabIndex = 22;
            this.pictureBoxBUSInit.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(24, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Baudrate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(24, 261);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Reading network structure";
            // 
            // progressBar
            // 
            this.progressBar.ForeColor = System.Drawing.Color.Lime;
            this.progressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBar.Location = new System.Drawing.Point(27, 280);
            this.progressBar.Maximum = 16;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(363, 18);
            this.progressBar.TabIndex = 16;
            // 
            // SourceAdresse
            // 
            this.SourceAdresse.Location = new System.Drawing.Point(109, 183);
            this.SourceAdresse.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.SourceAdresse.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.SourceAdresse.Name = "SourceAdresse";
            this.SourceAdresse.Size = new System.Drawing.Size(121, 20);
            this.SourceAdresse.TabIndex = 20;
            this.SourceAdresse.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(24, 190);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Master address";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(24, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Port";
            // 
            // Baudrate
            // 
            this.Baudrate.FormattingEnabled = true;
            this.Baudrate.Location = new System.Drawing.Point(109, 127);
            this.Baudrate.Name = "Baudrate";
            this.Baudrate.Size = new System.Drawing.Size(121, 21);
            this.Baudrate.Sorted = true;
            this.Baudrate.TabIndex = 13;
            // 
            // Configure
            // 
            this.Configure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Configure.Location = new System.Drawing.Point(109, 213);
            this.Configure.Name = "Configure";
            this.Configure.Size = new System.Drawing.Size(281, 22);
            this.Configure.TabIndex = 12;
            this.Configure.Text = "Set configuration";
            this.Configure.UseVisualStyleBackColor = true;
            this.Configure.Click += new System.EventHandler(this.Configure_Click);
            // 
            // checkBoxMemo
            // 
            this.checkBoxMemo.AutoSize = true;
            this.checkBoxMemo.Checked = true;
            this.checkBoxMemo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxMemo.Location = new System.Drawing.Point(73, 241);
            this.checkBoxMemo.Name = "checkBoxMemo";
            this.checkBoxMemo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxMemo.Size = new System.Drawing.Size(317, 17);
            this.checkBoxMemo.TabIndex = 19;
            this.checkBoxMemo.Text = "Memorize parameters to apply them automatically on next start";
            this.checkBoxMemo.UseVisualStyleBackColor = true;
            this.checkBoxMemo.CheckedChanged += new System.EventHandler(this.checkBoxMemo_CheckedChanged);
            // 
            // BusPanel
            // 
            this.BusPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BusPanel.Controls.Add(this.splitContainerWorkingZone);
            this.BusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BusPanel.Location = new System.Drawing.Point(0, 0);
            this.BusPanel.Name = "BusPanel";
            this.BusPanel.Size = new System.Drawing.Size(1134, 480);
            this.BusPanel.TabIndex = 0;
            this.BusPanel.Click += new System.EventHandler(this.BusPanel_Click);
            this.BusPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BusPanel_MouseDown);
            // 
            // splitContainerWorkingZone
            // 
            this.splitContainerWorkingZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerWorkingZone.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerWorkingZone.IsSplitterFixed = true;
            this.splitContainerWorkingZone.Location = new System.Drawing.Point(0, 0);
            this.splitContainerWorkingZone.Name = "splitContainerWorkingZone";
            // 
            // splitContainerWorkingZone.Panel1
            // 
            this.splitContainerWorkingZone.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainerWorkingZone.Panel2
            // 
            this.splitContainerWorkingZone.Panel2.AutoScroll = true;
            this.splitContainerWorkingZone.Panel2.Controls.Add(this.panelBootload);
            this.splitContainerWorkingZone.Panel2.Controls.Add(this.panelAdressManager);
            this.splitContainerWorkingZone.Panel2.Controls.Add(this.MLEView);
            this.splitContainerWorkingZone.Panel2.Controls.Add(this.TagView);
            this.splitContainerWorkingZone.Panel2.Controls.Add(this.BusView);
            this.splitContainerWorkingZone.Panel2.Enter += new System.EventHandler(this.splitContainerWorkingZone_Panel2_Enter);
            this.splitContainerWorkingZone.Panel2.MouseEnter += new System.EventHandler(this.splitContainerWorkingZone_Panel2_MouseEnter);
            this.splitContainerWorkingZone.Size = new System.Drawing.Size(1134, 480);
            this.splitContainerWorkingZone.SplitterDistance = 280;
            this.splitContainerWorkingZone.TabIndex = 0;
            this.splitContainerWorkingZone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.splitContainerWorkingZone_MouseDown);
            this.splitContainerWorkingZone.Enter += new System.EventHandler(this.splitContainerWorkingZone_Enter);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewArchitectur);
            this.splitContainer1.Panel1MinSize = 250;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2MinSize = 125;
            this.splitContainer1.Size = new System.Drawing.Size(280, 480);
            this.splitContainer1.SplitterDistance = 351;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeViewArchitectur
            // 
            this.treeViewArchitectur.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewArchitectur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewArchitectur.HideSelection = false;
            this.treeViewArchitectur.ImageIndex = 0;
            this.treeViewArchitectur.ImageList = this.SystemRFID;
            this.treeViewArchitectur.ItemHeight = 40;
            this.treeViewArchitectur.Location = new System.Drawing.Point(0, 0);
            this.treeViewArchitectur.Name = "treeViewArchitectur";
            treeNode1.Name = "Noeud6";
            treeNode1.Text = "1212";
            treeNode2.Name = "Noeud7";
            treeNode2.Text = "0002235689900";
            treeNode3.Name = "Noeud2";
            treeNode3.Text = "MLE";
            treeNode4.Name = "Noeud3";
            treeNode4.Text = "MLE";
            treeNode5.Name = "Noeud8";
            treeNode5.Text = "0002235689900";
            treeNode6.Name = "Noeud9";
            treeNode6.Text = "0002235689900";
            treeNode7.Name = "Noeud4";
            treeNode7.Text = "MLE";
            treeNode8.Name = "Noeud10";
            treeNode8.Text = "0002235689900";
            treeNode9.Name = "Noeud11";
            treeNode9.Text = "0002235689900";
            treeNode10.Name = "Noeud12";
            treeNode10.Text = "0002235689900";
            treeNode11.Name = "Noeud13";
            treeNode11.Text = "0002235689900";
            treeNode12.Name = "Noeud14";
            treeNode12.Text = "0002235689900";
            treeNode13.Name = "Noeud5";
            treeNode13.Text = "MLE";
            treeNode14.Name = "Noeud0";
            treeNode14.Text = "Noeud0";
            treeNode15.Name = "BUS";
            treeNode15.Text = "BUS";
            this.treeViewArchitectur.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode15});
            this.treeViewArchitectur.SelectedImageIndex = 0;
            this.treeViewArchitectur.Size = new System.Drawing.Size(278, 349);
            this.treeViewArchitectur.TabIndex = 0;
            this.treeViewArchitectur.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewArchitectur_AfterSelect);
            this.treeViewArchitectur.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewArchitectur_NodeMouseClick);
            // 
            // SystemRFID
            // 
            this.SystemRFID.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SystemRFID.ImageStream")));
            this.SystemRFID.TransparentColor = System.Drawing.Color.White;
            this.SystemRFID.Images.SetKeyName(0, "RWMM30-HF.gif");
            this.SystemRFID.Images.SetKeyName(1, "RWMM18-HF.gif");
            this.SystemRFID.Images.SetKeyName(2, "MLE40.gif");
            this.SystemRFID.Images.SetKeyName(3, "MLE20.gif");
            this.SystemRFID.Images.SetKeyName(4, "MLE10.gif");
            this.SystemRFID.Images.SetKeyName(5, "RWMM18-HF-USB35.gif");
            this.SystemRFID.Images.SetKeyName(6, "RWMM18-HF-USB50.gif");
            this.SystemRFID.Images.SetKeyName(7, "RWMM30-HF-USB35.gif");
            this.SystemRFID.Images.SetKeyName(8, "RWMM30-HF-USB50.gif");
            this.SystemRFID.Images.SetKeyName(9, "RWMM18-BF.gif");
            this.SystemRFID.Images.SetKeyName(10, "RWMM30-BF.gif");
            this.SystemRFID.Images.SetKeyName(11, "RWMM18-BF-Inox.gif");
            this.SystemRFID.Images.SetKeyName(12, "RWMM30-BF-Inox.gif");
            this.SystemRFID.Images.SetKeyName(13, "MLE Jalnonix Ico.ico");
            this.SystemRFID.Images.SetKeyName(14, "RWMM18-BF-Inox _125.gif");
            this.SystemRFID.Images.SetKeyName(15, "RWMM30-BF-Inox _125.gif");
            this.SystemRFID.Images.SetKeyName(16, "RWMM18-BF - USB.gif");
            this.SystemRFID.Images.SetKeyName(17, "RWMM30-BF - USB.gif");
            this.SystemRFID.Images.SetKeyName(18, "Bus02.ico");
            this.SystemRFID.Images.SetKeyName(19, "Tag_X_0.ico");
            this.SystemRFID.Images.SetKeyName(20, "Tag_X_1.ico");
            this.SystemRFID.Images.SetKeyName(21, "Tag_X_2.ico");
            this.SystemRFID.Images.SetKeyName(22, "Tag_X_3.ico");
            this.SystemRFID.Images.SetKeyName(23, "Tag_X_4.ico");
            this.SystemRFID.Images.SetKeyName(24, "Tag_X_5.ico");
            this.SystemRFID.Images.SetKeyName(25, "Tag_X_6.ico");
            this.SystemRFID.Images.SetKeyName(26, "Tag_X_7.ico");
            this.SystemRFID.Images.SetKeyName(27, "Tag_F_0.ico");
            this.SystemRFID.Images.SetKeyName(28, "Tag_F_1.ico");
            this.SystemRFID.Images.SetKeyName(29, "Tag_F_2.ico");
            this.SystemRFID.Images.SetKeyName(30, "Tag_F_3.ico");
            this.SystemRFID.Images.SetKeyName(31, "Tag_F_4.ico");
            this.SystemRFID.Images.SetKeyName(32, "Tag_F_5.ico");
            this.SystemRFID.Images.SetKeyName(33, "Tag_F_6.ico");
            this.SystemRFID.Images.SetKeyName(34, "Tag_F_7.ico");
            this.SystemRFID.Images.SetKeyName(35, "Tag_BF_0.ico");
            this.SystemRFID.Images.SetKeyName(36, "Tag_BF_1.ico");
            this.SystemRFID.Images.SetKeyName(37, "Tag_BF_2.ico");
            this.SystemRFID.Images.SetKeyName(38, "Tag_BF_3.ico");
            this.SystemRFID.Images.SetKeyName(39, "Tag_BF_4.ico");
            this.SystemRFID.Images.SetKeyName(40, "Tag_BF_5.ico");
            this.SystemRFID.Images.SetKeyName(41, "Tag_BF_6.ico");
            this.SystemRFID.Images.SetKeyName(42, "Tag_BF_7.ico");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.buttonBootload);
            this.panel1.Controls.Add(this.buttonAdressManager);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(278, 123);
            this.panel1.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(92, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Bootload mode";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(92, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Address manager";
            // 
            // buttonBootload
            // 
            this.buttonBootload.BackgroundImage = global::ConID1356.Properties.Resources.Bootload_2;
            this.buttonBootload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonBootload.Location = new System.Drawing.Point(35, 63);
            this.buttonBootload.Name = "buttonBootload";
            this.buttonBootload.Size = new System.Drawing.Size(50, 50);
            this.buttonBootload.TabIndex = 1;
            this.buttonBootload.UseVisualStyleBackColor = true;
            this.buttonBootload.Click += new System.EventHandler(this.buttonBootload_Click);
            // 
            // buttonAdressManager
            // 
            this.buttonAdressManager.BackgroundImage = global::ConID1356.Properties.Resources.Adresse_2;
            this.buttonAdressManager.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonAdressManager.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonAdressManager.Location = new System.Drawing.Point(35, 7);
            this.buttonAdressManager.Name = "buttonAdressManager";
            this.buttonAdressManager.Size = new System.Drawing.Size(50, 50);
            this.buttonAdressManager.TabIndex = 0;
            this.buttonAdressManager.UseVisualStyleBackColor = true;
            this.buttonAdressManager.Click += new System.EventHandler(this.buttonAdressManager_Click);
            // 
            // panelBootload
            // 
            this.panelBootload.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBootload.Controls.Add(this.groupBox2);
            this.panelBootload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBootload.Location = new System.Drawing.Point(0, 0);
            this.panelBootload.Name = "panelBootload";
            this.panelBootload.Size = new System.Drawing.Size(850, 480);
            this.panelBootload.TabIndex = 13;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Controls.Add(this.buttonBootloadStart);
            this.groupBox2.Controls.Add(this.textBox3);
            this.groupBox2.Location = new System.Drawing.Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(270, 385);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Image = global::ConID1356.Properties.Resources.Rotation_planétaire;
            this.pictureBox2.Location = new System.Drawing.Point(81, 20);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(165, 105);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::ConID1356.Properties.Resources.Address_warning;
            this.pictureBox3.Location = new System.Drawing.Point(13, 20);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(76, 349);
            this.pictureBox3.TabIndex = 15;
            this.pictureBox3.TabStop = false;
            // 
            // buttonBootloadStart
            // 
            this.buttonBootloadStart.Location = new System.Drawing.Point(145, 320);
            this.buttonBootloadStart.Name = "buttonBootloadStart";
            this.buttonBootloadStart.Size = new System.Drawing.Size(103, 23);
            this.buttonBootloadStart.TabIndex = 13;
            this.buttonBootloadStart.Text = "OK";
            this.buttonBootloadStart.UseVisualStyleBackColor = true;
            this.buttonBootloadStart.Click += new System.EventHandler(this.buttonBootloadStart_Click);
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(146, 222);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(114, 140);
            this.textBox3.TabIndex = 16;
            this.textBox3.Text = "WARNING\r\n\r\nOnly the Read/Write Module whose firmware  has to be modified must de" +
    " connected";
            // 
            // panelAdressManager
            // 
            this.panelAdressManager.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAdressManager.Controls.Add(this.groupBoxMLEADDWarning);
            this.panelAdressManager.Controls.Add(this.groupBoxADMact);
            this.panelAdressManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdressManager.Location = new System.Drawing.Point(0, 0);
            this.panelAdressManager.Name = "panelAdressManager";
            this.panelAdressManager.Size = new System.Drawing.Size(850, 480);
            this.panelAdressManager.TabIndex = 9;
            // 
            // groupBoxMLEADDWarning
            // 
            this.groupBoxMLEADDWarning.Controls.Add(this.textBox2);
            this.groupBoxMLEADDWarning.Controls.Add(this.textBox1);
            this.groupBoxMLEADDWarning.Controls.Add(this.buttonOkAdM);
            this.groupBoxMLEADDWarning.Controls.Add(this.pictureBox1);
            this.groupBoxMLEADDWarning.Location = new System.Drawing.Point(7, 11);
            this.groupBoxMLEADDWarning.Name = "groupBoxMLEADDWarning";
            this.groupBoxMLEADDWarning.Size = new System.Drawing.Size(270, 385);
            this.groupBoxMLEADDWarning.TabIndex = 4;
            this.groupBoxMLEADDWarning.TabStop = false;
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(78, 31);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(153, 42);
            this.textBox2.TabIndex = 6;
            this.textBox2.Text = "Read/Write Module whose address has to de modified";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(129, 220);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(102, 103);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "WARNING\r\n\r\nOnly the Read/Write Module whose address has to be modified must de c" +
    "onnected";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::ConID1356.Properties.Resources.Address_warning;
            this.pictureBox1.Location = new System.Drawing.Point(14, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(74, 353);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // MLEView
            // 
            this.MLEView.AutoScroll = true;
            this.MLEView.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.MLEView.Controls.Add(this.splitContainerMLE);
            this.MLEView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MLEView.Location = new System.Drawing.Point(0, 0);
            this.MLEView.Name = "MLEView";
            this.MLEView.Size = new System.Drawing.Size(850, 480);
            this.MLEView.TabIndex = 11;
            // 
            // splitContainerMLE
            // 
            this.splitContainerMLE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerMLE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMLE.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMLE.IsSplitterFixed = true;
            this.splitContainerMLE.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMLE.Name = "splitContainerMLE";
            // 
            // splitContainerMLE.Panel1
            // 
            this.splitContainerMLE.Panel1.Controls.Add(this.buttonRWMReconfiguration);
            this.splitContainerMLE.Panel1.Controls.Add(this.labelFw);
            this.splitContainerMLE.Panel1.Controls.Add(this.buttonExecuteMLE);
            this.splitContainerMLE.Panel1.Controls.Add(this.groupBoxResult);
            this.splitContainerMLE.Panel1.Controls.Add(this.groupBox1);
            this.splitContainerMLE.Panel1.Controls.Add(this.labelAdd);
            this.splitContainerMLE.Panel1.Controls.Add(this.labelType);
            this.splitContainerMLE.Panel1.Controls.Add(this.labelCommand);
            this.splitContainerMLE.Panel1.Controls.Add(this.comboBoxActionMLE);
            this.splitContainerMLE.Panel1.Controls.Add(this.pictureBoxMLE);
            this.splitContainerMLE.Panel1MinSize = 400;
            // 
            // splitContainerMLE.Panel2
            // 
            this.splitContainerMLE.Panel2.Controls.Add(this.tableLayoutPanelTAG);
            this.splitContainerMLE.Size = new System.Drawing.Size(850, 480);
            this.splitContainerMLE.SplitterDistance = 400;
            this.splitContainerMLE.TabIndex = 1;
            // 
            // buttonRWMReconfiguration
            // 
            this.buttonRWMReconfiguration.Location = new System.Drawing.Point(20, 432);
            this.buttonRWMReconfiguration.Name = "buttonRWMReconfiguration";
            this.buttonRWMReconfiguration.Size = new System.Drawing.Size(250, 26);
            this.buttonRWMReconfiguration.TabIndex = 14;
            this.buttonRWMReconfiguration.Text = "Reconfiguration";
            this.buttonRWMReconfiguration.UseVisualStyleBackColor = true;
            this.buttonRWMReconfiguration.Click += new System.EventHandler(this.buttonRWMReconfiguration_Click);
            // 
            // labelFw
            // 
            this.labelFw.AutoSize = true;
            this.labelFw.Location = new System.Drawing.Point(201, 102);
            this.labelFw.Name = "labelFw";
            this.labelFw.Size = new System.Drawing.Size(55, 13);
            this.labelFw.TabIndex = 9;
            this.labelFw.Text = "Firmware :";
            // 
            // buttonExecuteMLE
            // 
            this.buttonExecuteMLE.Location = new System.Drawing.Point(19, 308);
            this.buttonExecuteMLE.Name = "buttonExecuteMLE";
            this.buttonExecuteMLE.Size = new System.Drawing.Size(250, 26);
            this.buttonExecuteMLE.TabIndex = 8;
            this.buttonExecuteMLE.Text = "Execute";
            this.buttonExecuteMLE.UseVisualStyleBackColor = true;
            this.buttonExecuteMLE.Click += new System.EventHandler(this.buttonExecuteMLE_Click);
            // 
            // groupBoxResult
            // 
            this.groupBoxResult.Controls.Add(this.textBoxErrorCodeMLE);
            this.groupBoxResult.Controls.Add(this.textBoxResultMLE);
            this.groupBoxResult.Controls.Add(this.labelErrorCode);
            this.groupBoxResult.Location = new System.Drawing.Point(19, 342);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Size = new System.Drawing.Size(250, 78);
            this.groupBoxResult.TabIndex = 7;
            this.groupBoxResult.TabStop = false;
            this.groupBoxResult.Text = "Result";
            // 
            // textBoxErrorCodeMLE
            // 
            this.textBoxErrorCodeMLE.Location = new System.Drawing.Point(82, 17);
            this.textBoxErrorCodeMLE.Name = "textBoxErrorCodeMLE";
            this.textBoxErrorCodeMLE.Size = new System.Drawing.Size(159, 20);
            this.textBoxErrorCodeMLE.TabIndex = 2;
            // 
            // textBoxResultMLE
            // 
            this.textBoxResultMLE.Location = new System.Drawing.Point(6, 47);
            this.textBoxResultMLE.Name = "textBoxResultMLE";
            this.textBoxResultMLE.Size = new System.Drawing.Size(235, 20);
            this.textBoxResultMLE.TabIndex = 1;
            // 
            // labelErrorCode
            // 
            this.labelErrorCode.AutoSize = true;
            this.labelErrorCode.Location = new System.Drawing.Point(4, 20);
            this.labelErrorCode.Name = "labelErrorCode";
            this.labelErrorCode.Size = new System.Drawing.Size(72, 13);
            this.labelErrorCode.TabIndex = 0;
            this.labelErrorCode.Text = "Acknowledge";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxBroadCast);
            this.groupBox1.Controls.Add(this.numericUpDownDataMLE);
            this.groupBox1.Controls.Add(this.cbMLEBaudrate);
            this.groupBox1.Controls.Add(this.radioButtonDECMLE);
            this.groupBox1.Controls.Add(this.radioButtonMLEHex);
            this.groupBox1.Controls.Add(this.radioButtonMleFieldOFF);
            this.groupBox1.Controls.Add(this.radioButtonMLEFieldOn);
            this.groupBox1.Controls.Add(this.labelDataMLE);
            this.groupBox1.Controls.Add(this.labelAdresseMLE);
            this.groupBox1.Controls.Add(this.numericUpDownAdresseMLE);
            this.groupBox1.Location = new System.Drawing.Point(19, 216);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 80);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data required";
            // 
            // checkBoxBroadCast
            // 
            this.checkBoxBroadCast.AutoSize = true;
            this.checkBoxBroadCast.Location = new System.Drawing.Point(91, -1);
            this.checkBoxBroadCast.Name = "checkBoxBroadCast";
            this.checkBoxBroadCast.Size = new System.Drawing.Size(136, 17);
            this.checkBoxBroadCast.TabIndex = 13;
            this.checkBoxBroadCast.Text = "Use Broadcast address";
            this.checkBoxBroadCast.UseVisualStyleBackColor = true;
            // 
            // numericUpDownDataMLE
            // 
            this.numericUpDownDataMLE.Location = new System.Drawing.Point(82, 50);
            this.numericUpDownDataMLE.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownDataMLE.Name = "numericUpDownDataMLE";
            this.numericUpDownDataMLE.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownDataMLE.TabIndex = 8;
            // 
            // cbMLEBaudrate
            // 
            this.cbMLEBaudrate.FormattingEnabled = true;
            this.cbMLEBaudrate.Items.AddRange(new object[] {
            "115200",
            "38400",
            "19200"});
            this.cbMLEBaudrate.Location = new System.Drawing.Point(82, 19);
            this.cbMLEBaudrate.Name = "cbMLEBaudrate";
            this.cbMLEBaudrate.Size = new System.Drawing.Size(96, 21);
            this.cbMLEBaudrate.TabIndex = 13;
            // 
            // radioButtonDECMLE
            // 
            this.radioButtonDECMLE.AutoSize = true;
            this.radioButtonDECMLE.Location = new System.Drawing.Point(195, 51);
            this.radioButtonDECMLE.Name = "radioButtonDECMLE";
            this.radioButtonDECMLE.Size = new System.Drawing.Size(47, 17);
            this.radioButtonDECMLE.TabIndex = 7;
            this.radioButtonDECMLE.Text = "DEC";
            this.radioButtonDECMLE.UseVisualStyleBackColor = true;
            this.radioButtonDECMLE.CheckedChanged += new System.EventHandler(this.radioButtonDECMLE_CheckedChanged);
            // 
            // radioButtonMLEHex
            // 
            this.radioButtonMLEHex.AutoSize = true;
            this.radioButtonMLEHex.Location = new System.Drawing.Point(195, 19);
            this.radioButtonMLEHex.Name = "radioButtonMLEHex";
            this.radioButtonMLEHex.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMLEHex.TabIndex = 6;
            this.radioButtonMLEHex.Text = "HEX";
            this.radioButtonMLEHex.UseVisualStyleBackColor = true;
            this.radioButtonMLEHex.CheckedChanged += new System.EventHandler(this.radioButtonMLEHex_CheckedChanged);
            // 
            // radioButtonMleFieldOFF
            // 
            this.radioButtonMleFieldOFF.AutoSize = true;
            this.radioButtonMleFieldOFF.Location = new System.Drawing.Point(25, 53);
            this.radioButtonMleFieldOFF.Name = "radioButtonMleFieldOFF";
            this.radioButtonMleFieldOFF.Size = new System.Drawing.Size(114, 17);
            this.radioButtonMleFieldOFF.TabIndex = 5;
            this.radioButtonMleFieldOFF.Text = "Magnetic field OFF";
            this.radioButtonMleFieldOFF.UseVisualStyleBackColor = true;
            // 
            // radioButtonMLEFieldOn
            // 
            this.radioButtonMLEFieldOn.AutoSize = true;
            this.radioButtonMLEFieldOn.Checked = true;
            this.radioButtonMLEFieldOn.Location = new System.Drawing.Point(25, 22);
            this.radioButtonMLEFieldOn.Name = "radioButtonMLEFieldOn";
            this.radioButtonMLEFieldOn.Size = new System.Drawing.Size(110, 17);
            this.radioButtonMLEFieldOn.TabIndex = 4;
            this.radioButtonMLEFieldOn.TabStop = true;
            this.radioButtonMLEFieldOn.Text = "Magnetic field ON";
            this.radioButtonMLEFieldOn.UseVisualStyleBackColor = true;
            // 
            // labelDataMLE
            // 
            this.labelDataMLE.AutoSize = true;
            this.labelDataMLE.Location = new System.Drawing.Point(22, 53);
            this.labelDataMLE.Name = "labelDataMLE";
            this.labelDataMLE.Size = new System.Drawing.Size(30, 13);
            this.labelDataMLE.TabIndex = 3;
            this.labelDataMLE.Text = "Data";
            // 
            // labelAdresseMLE
            // 
            this.labelAdresseMLE.AutoSize = true;
            this.labelAdresseMLE.Location = new System.Drawing.Point(22, 24);
            this.labelAdresseMLE.Name = "labelAdresseMLE";
            this.labelAdresseMLE.Size = new System.Drawing.Size(45, 13);
            this.labelAdresseMLE.TabIndex = 2;
            this.labelAdresseMLE.Text = "Address";
            // 
            // numericUpDownAdresseMLE
            // 
            this.numericUpDownAdresseMLE.Location = new System.Drawing.Point(82, 17);
            this.numericUpDownAdresseMLE.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.numericUpDownAdresseMLE.Name = "numericUpDownAdresseMLE";
            this.numericUpDownAdresseMLE.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownAdresseMLE.TabIndex = 0;
            // 
            // labelAdd
            // 
            this.labelAdd.AutoSize = true;
            this.labelAdd.Location = new System.Drawing.Point(201, 85);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(51, 13);
            this.labelAdd.TabIndex = 5;
            this.labelAdd.Text = "Address :";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(201, 66);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(37, 13);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type :";
            // 
            // labelCommand
            // 
            this.labelCommand.AutoSize = true;
            this.labelCommand.Location = new System.Drawing.Point(16, 162);
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Size = new System.Drawing.Size(54, 13);
            this.labelCommand.TabIndex = 2;
            this.labelCommand.Text = "Command";
            // 
            // comboBoxActionMLE
            // 
            this.comboBoxActionMLE.FormattingEnabled = true;
            this.comboBoxActionMLE.Location = new System.Drawing.Point(19, 182);
            this.comboBoxActionMLE.Name = "comboBoxActionMLE";
            this.comboBoxActionMLE.Size = new System.Drawing.Size(250, 21);
            this.comboBoxActionMLE.TabIndex = 1;
            this.comboBoxActionMLE.SelectedIndexChanged += new System.EventHandler(this.comboBoxActionMLE_SelectedIndexChanged);
            // 
            // pictureBoxMLE
            // 
            this.pictureBoxMLE.Image = global::ConID1356.Properties.Resources.RWM40x40;
            this.pictureBoxMLE.Location = new System.Drawing.Point(19, 19);
            this.pictureBoxMLE.Name = "pictureBoxMLE";
            this.pictureBoxMLE.Size = new System.Drawing.Size(176, 139);
            this.pictureBoxMLE.TabIndex = 0;
            this.pictureBoxMLE.TabStop = false;
            // 
            // tableLayoutPanelTAG
            // 
            this.tableLayoutPanelTAG.AutoScroll = true;
            this.tableLayoutPanelTAG.ColumnCount = 2;
            this.tableLayoutPanelTAG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelTAG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTAG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTAG.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTAG.Name = "tableLayoutPanelTAG";
            this.tableLayoutPanelTAG.RowCount = 6;
            this.tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelTAG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTAG.Size = new System.Drawing.Size(444, 478);
            this.tableLayoutPanelTAG.TabIndex = 12;
            // 
            // TagView
            // 
            this.TagView.Controls.Add(this.splitContainer2);
            this.TagView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TagView.Location = new System.Drawing.Point(0, 0);
            this.TagView.Name = "TagView";
            this.TagView.Size = new System.Drawing.Size(850, 480);
            this.TagView.TabIndex = 11;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.labelTagNbBit);
            this.splitContainer2.Panel1.Controls.Add(this.labelTAGNbBloc);
            this.splitContainer2.Panel1.Controls.Add(this.labelTagUID);
            this.splitContainer2.Panel1.Controls.Add(this.labelTagRWMNB);
            this.splitContainer2.Panel1.Controls.Add(this.pictureBoxTagTAG);
            this.splitContainer2.Panel1.Controls.Add(this.pictureBoxTagWave);
            this.splitContainer2.Panel1.Controls.Add(this.pictureBoxTagMLE);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(850, 480);
            this.splitContainer2.SplitterDistance = 98;
            this.splitContainer2.TabIndex = 0;
            // 
            // labelTagNbBit
            // 
            this.labelTagNbBit.AutoSize = true;
            this.labelTagNbBit.Location = new System.Drawing.Point(490, 66);
            this.labelTagNbBit.Name = "labelTagNbBit";
            this.labelTagNbBit.Size = new System.Drawing.Size(41, 13);
            this.labelTagNbBit.TabIndex = 13;
            this.labelTagNbBit.Text = "label10";
            // 
            // labelTAGNbBloc
            // 
            this.labelTAGNbBloc.AutoSize = true;
            this.labelTAGNbBloc.Location = new System.Drawing.Point(490, 42);
            this.labelTAGNbBloc.Name = "labelTAGNbBloc";
            this.labelTAGNbBloc.Size = new System.Drawing.Size(35, 13);
            this.labelTAGNbBloc.TabIndex = 12;
            this.labelTAGNbBloc.Text = "label9";
            // 
            // labelTagUID
            // 
            this.labelTagUID.AutoSize = true;
            this.labelTagUID.Location = new System.Drawing.Point(490, 19);
            this.labelTagUID.Name = "labelTagUID";
            this.labelTagUID.Size = new System.Drawing.Size(35, 13);
            this.labelTagUID.TabIndex = 4;
            this.labelTagUID.Text = "label6";
            // 
            // labelTagRWMNB
            // 
            this.labelTagRWMNB.AutoSize = true;
            this.labelTagRWMNB.BackColor = System.Drawing.Color.White;
            this.labelTagRWMNB.Location = new System.Drawing.Point(16, 75);
            this.labelTagRWMNB.Name = "labelTagRWMNB";
            this.labelTagRWMNB.Size = new System.Drawing.Size(35, 13);
            this.labelTagRWMNB.TabIndex = 3;
            this.labelTagRWMNB.Text = "label5";
            // 
            // pictureBoxTagTAG
            // 
            this.pictureBoxTagTAG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxTagTAG.Image = global::ConID1356.Properties.Resources.TAGFRAM;
            this.pictureBoxTagTAG.Location = new System.Drawing.Point(400, 19);
            this.pictureBoxTagTAG.Name = "pictureBoxTagTAG";
            this.pictureBoxTagTAG.Size = new System.Drawing.Size(65, 60);
            this.pictureBoxTagTAG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxTagTAG.TabIndex = 2;
            this.pictureBoxTagTAG.TabStop = false;
            // 
            // pictureBoxTagWave
            // 
            this.pictureBoxTagWave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxTagWave.Image = global::ConID1356.Properties.Resources.Transmission;
            this.pictureBoxTagWave.Location = new System.Drawing.Point(187, 11);
            this.pictureBoxTagWave.Name = "pictureBoxTagWave";
            this.pictureBoxTagWave.Size = new System.Drawing.Size(139, 77);
            this.pictureBoxTagWave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxTagWave.TabIndex = 1;
            this.pictureBoxTagWave.TabStop = false;
            // 
            // pictureBoxTagMLE
            // 
            this.pictureBoxTagMLE.Image = global::ConID1356.Properties.Resources.RWM10x10;
            this.pictureBoxTagMLE.Location = new System.Drawing.Point(19, 11);
            this.pictureBoxTagMLE.Name = "pictureBoxTagMLE";
            this.pictureBoxTagMLE.Size = new System.Drawing.Size(106, 77);
            this.pictureBoxTagMLE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxTagMLE.TabIndex = 0;
            this.pictureBoxTagMLE.TabStop = false;
            this.pictureBoxTagMLE.Click += new System.EventHandler(this.pictureBoxTagMLE_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.comboBoxTagCommand);
            this.splitContainer3.Panel1.Controls.Add(this.labelTagCommand);
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxMode);
            this.splitContainer3.Panel1.Controls.Add(this.labelTagUIDselect);
            this.splitContainer3.Panel1.Controls.Add(this.textBoxTagUID);
            this.splitContainer3.Panel1.Controls.Add(this.buttonTagExecute);
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxTagDataRe);
            this.splitContainer3.Panel1MinSize = 400;
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupBoxTagResult);
            this.splitContainer3.Size = new System.Drawing.Size(850, 378);
            this.splitContainer3.SplitterDistance = 400;
            this.splitContainer3.TabIndex = 0;
            // 
            // comboBoxTagCommand
            // 
            this.comboBoxTagCommand.FormattingEnabled = true;
            this.comboBoxTagCommand.Location = new System.Drawing.Point(7, 73);
            this.comboBoxTagCommand.Name = "comboBoxTagCommand";
            this.comboBoxTagCommand.Size = new System.Drawing.Size(190, 21);
            this.comboBoxTagCommand.TabIndex = 23;
            this.comboBoxTagCommand.SelectedIndexChanged += new System.EventHandler(this.comboBoxTagCommand_SelectedIndexChanged);
            // 
            // labelTagCommand
            // 
            this.labelTagCommand.AutoSize = true;
            this.labelTagCommand.Location = new System.Drawing.Point(7, 57);
            this.labelTagCommand.Name = "labelTagCommand";
            this.labelTagCommand.Size = new System.Drawing.Size(54, 13);
            this.labelTagCommand.TabIndex = 22;
            this.labelTagCommand.Text = "Command";
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMode.Controls.Add(this.radioButtonTagAll);
            this.groupBoxMode.Controls.Add(this.radioButtonTagAdressed);
            this.groupBoxMode.Controls.Add(this.radioButtonTagSelected);
            this.groupBoxMode.Location = new System.Drawing.Point(272, 11);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.Size = new System.Drawing.Size(113, 91);
            this.groupBoxMode.TabIndex = 21;
            this.groupBoxMode.TabStop = false;
            this.groupBoxMode.Text = "Mode";
            // 
            // radioButtonTagAll
            // 
            this.radioButtonTagAll.AutoSize = true;
            this.radioButtonTagAll.Location = new System.Drawing.Point(14, 65);
            this.radioButtonTagAll.Name = "radioButtonTagAll";
            this.radioButtonTagAll.Size = new System.Drawing.Size(36, 17);
            this.radioButtonTagAll.TabIndex = 0;
            this.radioButtonTagAll.Text = "All";
            this.radioButtonTagAll.UseVisualStyleBackColor = true;
            this.radioButtonTagAll.CheckedChanged += new System.EventHandler(this.radioButtonTagAll_CheckedChanged);
            // 
            // radioButtonTagAdressed
            // 
            this.radioButtonTagAdressed.AutoSize = true;
            this.radioButtonTagAdressed.Checked = true;
            this.radioButtonTagAdressed.Location = new System.Drawing.Point(14, 19);
            this.radioButtonTagAdressed.Name = "radioButtonTagAdressed";
            this.radioButtonTagAdressed.Size = new System.Drawing.Size(75, 17);
            this.radioButtonTagAdressed.TabIndex = 2;
            this.radioButtonTagAdressed.TabStop = true;
            this.radioButtonTagAdressed.Text = "Addressed";
            this.radioButtonTagAdressed.UseVisualStyleBackColor = true;
            this.radioButtonTagAdressed.CheckedChanged += new System.EventHandler(this.radioButtonTagAdressed_CheckedChanged);
            // 
            // radioButtonTagSelected
            // 
            this.radioButtonTagSelected.AutoSize = true;
            this.radioButtonTagSelected.Location = new System.Drawing.Point(14, 42);
            this.radioButtonTagSelected.Name = "radioButtonTagSelected";
            this.radioButtonTagSelected.Size = new System.Drawing.Size(67, 17);
            this.radioButtonTagSelected.TabIndex = 1;
            this.radioButtonTagSelected.Text = "Selected";
            this.radioButtonTagSelected.UseVisualStyleBackColor = true;
            this.radioButtonTagSelected.CheckedChanged += new System.EventHandler(this.radioButtonTagSelected_CheckedChanged);
            // 
            // labelTagUIDselect
            // 
            this.labelTagUIDselect.AutoSize = true;
            this.labelTagUIDselect.Location = new System.Drawing.Point(7, 11);
            this.labelTagUIDselect.Name = "labelTagUIDselect";
            this.labelTagUIDselect.Size = new System.Drawing.Size(26, 13);
            this.labelTagUIDselect.TabIndex = 18;
            this.labelTagUIDselect.Text = "UID";
            // 
            // textBoxTagUID
            // 
            this.textBoxTagUID.Location = new System.Drawing.Point(7, 27);
            this.textBoxTagUID.Name = "textBoxTagUID";
            this.textBoxTagUID.ReadOnly = true;
            this.textBoxTagUID.Size = new System.Drawing.Size(190, 20);
            this.textBoxTagUID.TabIndex = 17;
            // 
            // buttonTagExecute
            // 
            this.buttonTagExecute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTagExecute.Location = new System.Drawing.Point(167, 350);
            this.buttonTagExecute.Name = "buttonTagExecute";
            this.buttonTagExecute.Size = new System.Drawing.Size(218, 23);
            this.buttonTagExecute.TabIndex = 16;
            this.buttonTagExecute.Text = "Execute";
            this.buttonTagExecute.UseVisualStyleBackColor = true;
            this.buttonTagExecute.Click += new System.EventHandler(this.buttonTagExecute_Click);
            // 
            // groupBoxTagDataRe
            // 
            this.groupBoxTagDataRe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTagDataRe.Controls.Add(this.groupBoxTAGPW);
            this.groupBoxTagDataRe.Controls.Add(this.labelOptionFlag);
            this.groupBoxTagDataRe.Controls.Add(this.checkBoxTagOtionFlag);
            this.groupBoxTagDataRe.Controls.Add(this.groupBoxCode);
            this.groupBoxTagDataRe.Controls.Add(this.numericUpDownTagNb);
            this.groupBoxTagDataRe.Controls.Add(this.labelTagNubOfBloc);
            this.groupBoxTagDataRe.Controls.Add(this.labelTagBlocStart);
            this.groupBoxTagDataRe.Controls.Add(this.comboBoxLockOption);
            this.groupBoxTagDataRe.Controls.Add(this.numericUpDownTagAdd);
            this.groupBoxTagDataRe.Location = new System.Drawing.Point(7, 103);
            this.groupBoxTagDataRe.Name = "groupBoxTagDataRe";
            this.groupBoxTagDataRe.Size = new System.Drawing.Size(378, 241);
            this.groupBoxTagDataRe.TabIndex = 14;
            this.groupBoxTagDataRe.TabStop = false;
            this.groupBoxTagDataRe.Text = "Parameters and data required";
            // 
            // groupBoxTAGPW
            // 
            this.groupBoxTAGPW.Controls.Add(this.labelTAGPWID);
            this.groupBoxTAGPW.Controls.Add(this.comboBoxTAGPWID);
            this.groupBoxTAGPW.Controls.Add(this.labelTAGPW);
            this.groupBoxTAGPW.Controls.Add(this.textBoxTagPWXOR);
            this.groupBoxTAGPW.Controls.Add(this.labelTAGPWXOR);
            this.groupBoxTAGPW.Controls.Add(this.textBoxTAGRN);
            this.groupBoxTAGPW.Controls.Add(this.numericUpDownPW);
            this.groupBoxTAGPW.Controls.Add(this.buttonTAGGetRN);
            this.groupBoxTAGPW.Location = new System.Drawing.Point(13, 110);
            this.groupBoxTAGPW.Name = "groupBoxTAGPW";
            this.groupBoxTAGPW.Size = new System.Drawing.Size(337, 130);
            this.groupBoxTAGPW.TabIndex = 20;
            this.groupBoxTAGPW.TabStop = false;
            this.groupBoxTAGPW.Text = "I-CODE SLI-S Security";
            // 
            // labelTAGPWID
            // 
            this.labelTAGPWID.AutoSize = true;
            this.labelTAGPWID.Location = new System.Drawing.Point(12, 22);
            this.labelTAGPWID.Name = "labelTAGPWID";
            this.labelTAGPWID.Size = new System.Drawing.Size(36, 13);
            this.labelTAGPWID.TabIndex = 21;
            this.labelTAGPWID.Text = "PWID";
            // 
            // comboBoxTAGPWID
            // 
            this.comboBoxTAGPWID.FormattingEnabled = true;
            this.comboBoxTAGPWID.Items.AddRange(new object[] {
            "00",
            "01",
            "10",
            "11"});
            this.comboBoxTAGPWID.Location = new System.Drawing.Point(91, 19);
            this.comboBoxTAGPWID.Name = "comboBoxTAGPWID";
            this.comboBoxTAGPWID.Size = new System.Drawing.Size(240, 21);
            this.comboBoxTAGPWID.TabIndex = 20;
            // 
            // labelTAGPW
            // 
            this.labelTAGPW.AutoSize = true;
            this.labelTAGPW.Location = new System.Drawing.Point(11, 48);
            this.labelTAGPW.Name = "labelTAGPW";
            this.labelTAGPW.Size = new System.Drawing.Size(25, 13);
            this.labelTAGPW.TabIndex = 14;
            this.labelTAGPW.Text = "PW";
            // 
            // textBoxTagPWXOR
            // 
            this.textBoxTagPWXOR.Enabled = false;
            this.textBoxTagPWXOR.Location = new System.Drawing.Point(91, 101);
            this.textBoxTagPWXOR.Name = "textBoxTagPWXOR";
            this.textBoxTagPWXOR.Size = new System.Drawing.Size(240, 20);
            this.textBoxTagPWXOR.TabIndex = 18;
            // 
            // labelTAGPWXOR
            // 
            this.labelTAGPWXOR.AutoSize = true;
            this.labelTAGPWXOR.Location = new System.Drawing.Point(12, 104);
            this.labelTAGPWXOR.Name = "labelTAGPWXOR";
            this.labelTAGPWXOR.Size = new System.Drawing.Size(51, 13);
            this.labelTAGPWXOR.TabIndex = 16;
            this.labelTAGPWXOR.Text = "XOR PW";
            // 
            // textBoxTAGRN
            // 
            this.textBoxTAGRN.Enabled = false;
            this.textBoxTAGRN.Location = new System.Drawing.Point(269, 75);
            this.textBoxTAGRN.Name = "textBoxTAGRN";
            this.textBoxTAGRN.Size = new System.Drawing.Size(62, 20);
            this.textBoxTAGRN.TabIndex = 19;
            // 
            // numericUpDownPW
            // 
            this.numericUpDownPW.CausesValidation = false;
            this.numericUpDownPW.Location = new System.Drawing.Point(91, 46);
            this.numericUpDownPW.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.numericUpDownPW.Name = "numericUpDownPW";
            this.numericUpDownPW.Size = new System.Drawing.Size(240, 20);
            this.numericUpDownPW.TabIndex = 17;
            this.numericUpDownPW.ValueChanged += new System.EventHandler(this.numericUpDownPW_ValueChanged);
            // 
            // buttonTAGGetRN
            // 
            this.buttonTAGGetRN.Location = new System.Drawing.Point(91, 72);
            this.buttonTAGGetRN.Name = "buttonTAGGetRN";
            this.buttonTAGGetRN.Size = new System.Drawing.Size(172, 23);
            this.buttonTAGGetRN.TabIndex = 15;
            this.buttonTAGGetRN.Text = "Get Random Number";
            this.buttonTAGGetRN.UseVisualStyleBackColor = true;
            this.buttonTAGGetRN.Click += new System.EventHandler(this.buttonTAGGetRN_Click);
            // 
            // labelOptionFlag
            // 
            this.labelOptionFlag.AutoSize = true;
            this.labelOptionFlag.Location = new System.Drawing.Point(47, 20);
            this.labelOptionFlag.Name = "labelOptionFlag";
            this.labelOptionFlag.Size = new System.Drawing.Size(58, 13);
            this.labelOptionFlag.TabIndex = 13;
            this.labelOptionFlag.Text = "Option flag";
            // 
            // checkBoxTagOtionFlag
            // 
            this.checkBoxTagOtionFlag.AutoSize = true;
            this.checkBoxTagOtionFlag.Location = new System.Drawing.Point(28, 19);
            this.checkBoxTagOtionFlag.Name = "checkBoxTagOtionFlag";
            this.checkBoxTagOtionFlag.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxTagOtionFlag.Size = new System.Drawing.Size(53, 17);
            this.checkBoxTagOtionFlag.TabIndex = 12;
            this.checkBoxTagOtionFlag.Text = "         ";
            this.checkBoxTagOtionFlag.UseVisualStyleBackColor = true;
            this.checkBoxTagOtionFlag.CheckedChanged += new System.EventHandler(this.checkBoxTagOtionFlag_CheckedChanged);
            // 
            // groupBoxCode
            // 
            this.groupBoxCode.Controls.Add(this.radioButtonTagConHex);
            this.groupBoxCode.Controls.Add(this.radioButtonTagComDec);
            this.groupBoxCode.Location = new System.Drawing.Point(265, 19);
            this.groupBoxCode.Name = "groupBoxCode";
            this.groupBoxCode.Size = new System.Drawing.Size(85, 67);
            this.groupBoxCode.TabIndex = 11;
            this.groupBoxCode.TabStop = false;
            this.groupBoxCode.Text = "Parameter";
            // 
            // radioButtonTagConHex
            // 
            this.radioButtonTagConHex.AutoSize = true;
            this.radioButtonTagConHex.Location = new System.Drawing.Point(14, 18);
            this.radioButtonTagConHex.Name = "radioButtonTagConHex";
            this.radioButtonTagConHex.Size = new System.Drawing.Size(47, 17);
            this.radioButtonTagConHex.TabIndex = 7;
            this.radioButtonTagConHex.Text = "HEX";
            this.radioButtonTagConHex.UseVisualStyleBackColor = true;
            this.radioButtonTagConHex.CheckedChanged += new System.EventHandler(this.radioButtonTagConHex_CheckedChanged);
            // 
            // radioButtonTagComDec
            // 
            this.radioButtonTagComDec.AutoSize = true;
            this.radioButtonTagComDec.Checked = true;
            this.radioButtonTagComDec.Location = new System.Drawing.Point(14, 41);
            this.radioButtonTagComDec.Name = "radioButtonTagComDec";
            this.radioButtonTagComDec.Size = new System.Drawing.Size(47, 17);
            this.radioButtonTagComDec.TabIndex = 8;
            this.radioButtonTagComDec.TabStop = true;
            this.radioButtonTagComDec.Text = "DEC";
            this.radioButtonTagComDec.UseVisualStyleBackColor = true;
            this.radioButtonTagComDec.CheckedChanged += new System.EventHandler(this.radioButtonTagComDec_CheckedChanged);
            // 
            // numericUpDownTagNb
            // 
            this.numericUpDownTagNb.Location = new System.Drawing.Point(141, 80);
            this.numericUpDownTagNb.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTagNb.Name = "numericUpDownTagNb";
            this.numericUpDownTagNb.Size = new System.Drawing.Size(55, 20);
            this.numericUpDownTagNb.TabIndex = 6;
            this.numericUpDownTagNb.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTagNb.ValueChanged += new System.EventHandler(this.numericUpDownTagNb_ValueChanged);
            // 
            // labelTagNubOfBloc
            // 
            this.labelTagNubOfBloc.AutoSize = true;
            this.labelTagNubOfBloc.Location = new System.Drawing.Point(25, 80);
            this.labelTagNubOfBloc.Name = "labelTagNubOfBloc";
            this.labelTagNubOfBloc.Size = new System.Drawing.Size(90, 13);
            this.labelTagNubOfBloc.TabIndex = 3;
            this.labelTagNubOfBloc.Text = "Number of blocks";
            // 
            // labelTagBlocStart
            // 
            this.labelTagBlocStart.AutoSize = true;
            this.labelTagBlocStart.Location = new System.Drawing.Point(25, 51);
            this.labelTagBlocStart.Name = "labelTagBlocStart";
            this.labelTagBlocStart.Size = new System.Drawing.Size(97, 13);
            this.labelTagBlocStart.TabIndex = 2;
            this.labelTagBlocStart.Text = "Address block start";
            // 
            // comboBoxLockOption
            // 
            this.comboBoxLockOption.FormattingEnabled = true;
            this.comboBoxLockOption.Items.AddRange(new object[] {
            "00",
            "01",
            "10",
            "11"});
            this.comboBoxLockOption.Location = new System.Drawing.Point(69, 110);
            this.comboBoxLockOption.Name = "comboBoxLockOption";
            this.comboBoxLockOption.Size = new System.Drawing.Size(240, 21);
            this.comboBoxLockOption.TabIndex = 21;
            // 
            // numericUpDownTagAdd
            // 
            this.numericUpDownTagAdd.Location = new System.Drawing.Point(141, 47);
            this.numericUpDownTagAdd.Name = "numericUpDownTagAdd";
            this.numericUpDownTagAdd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownTagAdd.Size = new System.Drawing.Size(55, 20);
            this.numericUpDownTagAdd.TabIndex = 0;
            this.numericUpDownTagAdd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTagAdd.ValueChanged += new System.EventHandler(this.numericUpDownTagAdd_ValueChanged);
            // 
            // groupBoxTagResult
            // 
            this.groupBoxTagResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTagResult.Controls.Add(this.lbtagResRN);
            this.groupBoxTagResult.Controls.Add(this.groupBoxTagDataCode);
            this.groupBoxTagResult.Controls.Add(this.lbUIDD);
            this.groupBoxTagResult.Controls.Add(this.lbUIDT);
            this.groupBoxTagResult.Controls.Add(this.textBoxGridBytes);
            this.groupBoxTagResult.Controls.Add(this.lbIcRefD);
            this.groupBoxTagResult.Controls.Add(this.lbBlockSD);
            this.groupBoxTagResult.Controls.Add(this.lbNbBlocD);
            this.groupBoxTagResult.Controls.Add(this.lbAFID);
            this.groupBoxTagResult.Controls.Add(this.lbDSFIDD);
            this.groupBoxTagResult.Controls.Add(this.lbIcRefT);
            this.groupBoxTagResult.Controls.Add(this.lbBlockST);
            this.groupBoxTagResult.Controls.Add(this.lbNbBlocT);
            this.groupBoxTagResult.Controls.Add(this.AfiTitleLabel);
            this.groupBoxTagResult.Controls.Add(this.lbDSFIDT);
            this.groupBoxTagResult.Controls.Add(this.dataGridViewMEMORY);
            this.groupBoxTagResult.Controls.Add(this.textBoxTagErrorCode);
            this.groupBoxTagResult.Controls.Add(this.labelTagErrorCode);
            this.groupBoxTagResult.Location = new System.Drawing.Point(10, 11);
            this.groupBoxTagResult.Name = "groupBoxTagResult";
            this.groupBoxTagResult.Size = new System.Drawing.Size(423, 333);
            this.groupBoxTagResult.TabIndex = 15;
            this.groupBoxTagResult.TabStop = false;
            this.groupBoxTagResult.Text = "Result";
            // 
            // lbtagResRN
            // 
            this.lbtagResRN.AutoSize = true;
            this.lbtagResRN.Location = new System.Drawing.Point(102, 125);
            this.lbtagResRN.Name = "lbtagResRN";
            this.lbtagResRN.Size = new System.Drawing.Size(65, 13);
            this.lbtagResRN.TabIndex = 39;
            this.lbtagResRN.Text = "lbtagResRN";
            // 
            // groupBoxTagDataCode
            // 
            this.groupBoxTagDataCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTagDataCode.Controls.Add(this.radioButtonAscii);
            this.groupBoxTagDataCode.Controls.Add(this.radioButtonTagDec);
            this.groupBoxTagDataCode.Controls.Add(this.radioButtonTAGHex);
            this.groupBoxTagDataCode.Location = new System.Drawing.Point(58, 42);
            this.groupBoxTagDataCode.Name = "groupBoxTagDataCode";
            this.groupBoxTagDataCode.Size = new System.Drawing.Size(331, 37);
            this.groupBoxTagDataCode.TabIndex = 38;
            this.groupBoxTagDataCode.TabStop = false;
            this.groupBoxTagDataCode.Text = "Data";
            // 
            // radioButtonAscii
            // 
            this.radioButtonAscii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonAscii.AutoSize = true;
            this.radioButtonAscii.Location = new System.Drawing.Point(264, 12);
            this.radioButtonAscii.Name = "radioButtonAscii";
            this.radioButtonAscii.Size = new System.Drawing.Size(52, 17);
            this.radioButtonAscii.TabIndex = 3;
            this.radioButtonAscii.Text = "ASCII";
            this.radioButtonAscii.UseVisualStyleBackColor = true;
            this.radioButtonAscii.CheckedChanged += new System.EventHandler(this.radioButtonAscii_CheckedChanged);
            // 
            // radioButtonTagDec
            // 
            this.radioButtonTagDec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonTagDec.AutoSize = true;
            this.radioButtonTagDec.Location = new System.Drawing.Point(100, 12);
            this.radioButtonTagDec.Name = "radioButtonTagDec";
            this.radioButtonTagDec.Size = new System.Drawing.Size(47, 17);
            this.radioButtonTagDec.TabIndex = 2;
            this.radioButtonTagDec.Text = "DEC";
            this.radioButtonTagDec.UseVisualStyleBackColor = true;
            this.radioButtonTagDec.CheckedChanged += new System.EventHandler(this.radioButtonTagDec_CheckedChanged);
            // 
            // radioButtonTAGHex
            // 
            this.radioButtonTAGHex.AutoSize = true;
            this.radioButtonTAGHex.Checked = true;
            this.radioButtonTAGHex.Location = new System.Drawing.Point(10, 12);
            this.radioButtonTAGHex.Name = "radioButtonTAGHex";
            this.radioButtonTAGHex.Size = new System.Drawing.Size(47, 17);
            this.radioButtonTAGHex.TabIndex = 1;
            this.radioButtonTAGHex.TabStop = true;
            this.radioButtonTAGHex.Text = "HEX";
            this.radioButtonTAGHex.UseVisualStyleBackColor = true;
            this.radioButtonTAGHex.CheckedChanged += new System.EventHandler(this.radioButtonTAGHex_CheckedChanged);
            // 
            // lbUIDD
            // 
            this.lbUIDD.AutoSize = true;
            this.lbUIDD.Location = new System.Drawing.Point(202, 92);
            this.lbUIDD.Name = "lbUIDD";
            this.lbUIDD.Size = new System.Drawing.Size(25, 13);
            this.lbUIDD.TabIndex = 37;
            this.lbUIDD.Text = "245";
            // 
            // lbUIDT
            // 
            this.lbUIDT.AutoSize = true;
            this.lbUIDT.Location = new System.Drawing.Point(102, 92);
            this.lbUIDT.Name = "lbUIDT";
            this.lbUIDT.Size = new System.Drawing.Size(77, 13);
            this.lbUIDT.TabIndex = 36;
            this.lbUIDT.Text = "Tag UID value";
            // 
            // textBoxGridBytes
            // 
            this.textBoxGridBytes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGridBytes.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxGridBytes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxGridBytes.Location = new System.Drawing.Point(58, 85);
            this.textBoxGridBytes.Name = "textBoxGridBytes";
            this.textBoxGridBytes.Size = new System.Drawing.Size(331, 13);
            this.textBoxGridBytes.TabIndex = 35;
            this.textBoxGridBytes.Text = "Bytes";
            this.textBoxGridBytes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbIcRefD
            // 
            this.lbIcRefD.AutoSize = true;
            this.lbIcRefD.Location = new System.Drawing.Point(202, 241);
            this.lbIcRefD.Name = "lbIcRefD";
            this.lbIcRefD.Size = new System.Drawing.Size(19, 13);
            this.lbIcRefD.TabIndex = 33;
            this.lbIcRefD.Text = "04";
            // 
            // lbBlockSD
            // 
            this.lbBlockSD.AutoSize = true;
            this.lbBlockSD.Location = new System.Drawing.Point(202, 212);
            this.lbBlockSD.Name = "lbBlockSD";
            this.lbBlockSD.Size = new System.Drawing.Size(13, 13);
            this.lbBlockSD.TabIndex = 32;
            this.lbBlockSD.Text = "4";
            // 
            // lbNbBlocD
            // 
            this.lbNbBlocD.AutoSize = true;
            this.lbNbBlocD.Location = new System.Drawing.Point(202, 183);
            this.lbNbBlocD.Name = "lbNbBlocD";
            this.lbNbBlocD.Size = new System.Drawing.Size(19, 13);
            this.lbNbBlocD.TabIndex = 31;
            this.lbNbBlocD.Text = "3F";
            // 
            // lbAFID
            // 
            this.lbAFID.AutoSize = true;
            this.lbAFID.Location = new System.Drawing.Point(202, 154);
            this.lbAFID.Name = "lbAFID";
            this.lbAFID.Size = new System.Drawing.Size(19, 13);
            this.lbAFID.TabIndex = 30;
            this.lbAFID.Text = "25";
            // 
            // lbDSFIDD
            // 
            this.lbDSFIDD.AutoSize = true;
            this.lbDSFIDD.Location = new System.Drawing.Point(202, 125);
            this.lbDSFIDD.Name = "lbDSFIDD";
            this.lbDSFIDD.Size = new System.Drawing.Size(25, 13);
            this.lbDSFIDD.TabIndex = 29;
            this.lbDSFIDD.Text = "245";
            // 
            // lbIcRefT
            // 
            this.lbIcRefT.AutoSize = true;
            this.lbIcRefT.Location = new System.Drawing.Point(102, 241);
            this.lbIcRefT.Name = "lbIcRefT";
            this.lbIcRefT.Size = new System.Drawing.Size(65, 13);
            this.lbIcRefT.TabIndex = 28;
            this.lbIcRefT.Text = "IC reference";
            // 
            // lbBlockST
            // 
            this.lbBlockST.AutoSize = true;
            this.lbBlockST.Location = new System.Drawing.Point(102, 212);
            this.lbBlockST.Name = "lbBlockST";
            this.lbBlockST.Size = new System.Drawing.Size(89, 13);
            this.lbBlockST.TabIndex = 27;
            this.lbBlockST.Text = "Block size (bytes)";
            // 
            // lbNbBlocT
            // 
            this.lbNbBlocT.AutoSize = true;
            this.lbNbBlocT.Location = new System.Drawing.Point(102, 183);
            this.lbNbBlocT.Name = "lbNbBlocT";
            this.lbNbBlocT.Size = new System.Drawing.Size(95, 13);
            this.lbNbBlocT.TabIndex = 26;
            this.lbNbBlocT.Text = "Numbers of blocks";
            // 
            // AfiTitleLabel
            // 
            this.AfiTitleLabel.AutoSize = true;
            this.AfiTitleLabel.Location = new System.Drawing.Point(102, 154);
            this.AfiTitleLabel.Name = "lbAFI";
            this.AfiTitleLabel.Size = new System.Drawing.Size(74, 13);
            this.AfiTitleLabel.TabIndex = 25;
            this.AfiTitleLabel.Text = "Tag AFI value";
            // 
            // lbDSFIDT
            // 
            this.lbDSFIDT.AutoSize = true;
            this.lbDSFIDT.Location = new System.Drawing.Point(102, 125);
            this.lbDSFIDT.Name = "lbDSFIDT";
            this.lbDSFIDT.Size = new System.Drawing.Size(90, 13);
            this.lbDSFIDT.TabIndex = 24;
            this.lbDSFIDT.Text = "Tag DSFID value";
            // 
            // dataGridViewMEMORY
            // 
            this.dataGridViewMEMORY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMEMORY.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMEMORY.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMEMORY.ContextMenuStrip = this.contextMenuStripMemory;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMEMORY.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMEMORY.Location = new System.Drawing.Point(10, 104);
            this.dataGridViewMEMORY.Name = "dataGridViewMEMORY";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMEMORY.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewMEMORY.RowTemplate.Height = 24;
            this.dataGridViewMEMORY.Size = new System.Drawing.Size(407, 223);
            this.dataGridViewMEMORY.TabIndex = 4;
            this.dataGridViewMEMORY.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridViewMEMORY_CellParsing);
            this.dataGridViewMEMORY.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMEMORY_CellEndEdit);
            this.dataGridViewMEMORY.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewMEMORY_EditingControlShowing);
            // 
            // contextMenuStripMemory
            // 
            this.contextMenuStripMemory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.printToolStripMenuItem1});
            this.contextMenuStripMemory.Name = "contextMenuStripMemory";
            this.contextMenuStripMemory.Size = new System.Drawing.Size(151, 48);
            this.contextMenuStripMemory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMemory_Opening);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.exportToolStripMenuItem.Text = "Export to Excel";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem1
            // 
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.Size = new System.Drawing.Size(150, 22);
            this.printToolStripMenuItem1.Text = "Print";
            this.printToolStripMenuItem1.Click += new System.EventHandler(this.printToolStripMenuItem1_Click);
            // 
            // textBoxTagErrorCode
            // 
            this.textBoxTagErrorCode.Location = new System.Drawing.Point(86, 16);
            this.textBoxTagErrorCode.Name = "textBoxTagErrorCode";
            this.textBoxTagErrorCode.Size = new System.Drawing.Size(155, 20);
            this.textBoxTagErrorCode.TabIndex = 2;
            // 
            // labelTagErrorCode
            // 
            this.labelTagErrorCode.AutoSize = true;
            this.labelTagErrorCode.Location = new System.Drawing.Point(8, 19);
            this.labelTagErrorCode.Name = "labelTagErrorCode";
            this.labelTagErrorCode.Size = new System.Drawing.Size(72, 13);
            this.labelTagErrorCode.TabIndex = 0;
            this.labelTagErrorCode.Text = "Acknowledge";
            // 
            // BusView
            // 
            this.BusView.BackColor = System.Drawing.Color.White;
            this.BusView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BusView.Controls.Add(this.pictureBoxNetTap);
            this.BusView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BusView.Location = new System.Drawing.Point(0, 0);
            this.BusView.Name = "BusView";
            this.BusView.Size = new System.Drawing.Size(850, 480);
            this.BusView.TabIndex = 0;
            this.BusView.Resize += new System.EventHandler(this.BusView_Resize);
            // 
            // pictureBoxNetTap
            // 
            this.pictureBoxNetTap.Image = global::ConID1356.Properties.Resources.Nt100ss;
            this.pictureBoxNetTap.Location = new System.Drawing.Point(25, 60);
            this.pictureBoxNetTap.Name = "pictureBoxNetTap";
            this.pictureBoxNetTap.Size = new System.Drawing.Size(91, 55);
            this.pictureBoxNetTap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxNetTap.TabIndex = 13;
            this.pictureBoxNetTap.TabStop = false;
            // 
            // tabControljournal
            // 
            this.tabControljournal.Controls.Add(this.tabPacket);
            this.tabControljournal.Controls.Add(this.tabMessage);
            this.tabControljournal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControljournal.HotTrack = true;
            this.tabControljournal.Location = new System.Drawing.Point(0, 0);
            this.tabControljournal.Multiline = true;
            this.tabControljournal.Name = "tabControljournal";
            this.tabControljournal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControljournal.SelectedIndex = 0;
            this.tabControljournal.Size = new System.Drawing.Size(1134, 246);
            this.tabControljournal.TabIndex = 0;
            // 
            // tabPacket
            // 
            this.tabPacket.Controls.Add(this.treeViewPacket);
            this.tabPacket.Location = new System.Drawing.Point(4, 22);
            this.tabPacket.Name = "tabPacket";
            this.tabPacket.Padding = new System.Windows.Forms.Padding(3);
            this.tabPacket.Size = new System.Drawing.Size(1126, 220);
            this.tabPacket.TabIndex = 0;
            this.tabPacket.Text = "Captured packets";
            this.tabPacket.UseVisualStyleBackColor = true;
            // 
            // treeViewPacket
            // 
            this.treeViewPacket.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewPacket.ContextMenuStrip = this.contextMenuStripPacket;
            this.treeViewPacket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPacket.ImageIndex = 3;
            this.treeViewPacket.ImageList = this.INOUTList;
            this.treeViewPacket.Location = new System.Drawing.Point(3, 3);
            this.treeViewPacket.Name = "treeViewPacket";
            this.treeViewPacket.SelectedImageIndex = 0;
            this.treeViewPacket.Size = new System.Drawing.Size(1120, 214);
            this.treeViewPacket.TabIndex = 0;
            this.treeViewPacket.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPacket_AfterSelect);
            // 
            // contextMenuStripPacket
            // 
            this.contextMenuStripPacket.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.développerTousToolStripMenuItem,
            this.développerToolStripMenuItem,
            this.réduireTousToolStripMenuItem,
            this.réduireToolStripMenuItem,
            this.exporterToolStripMenuItem,
            this.importerToolStripMenuItem,
            this.printToolStripMenuItem2,
            this.printToolStripMenuItem3,
            this.clearAllToolStripMenuItem,
            this.clearSelectedNodeToolStripMenuItem});
            this.contextMenuStripPacket.Name = "contextMenuStripPacket";
            this.contextMenuStripPacket.Size = new System.Drawing.Size(186, 224);
            // 
            // développerTousToolStripMenuItem
            // 
            this.développerTousToolStripMenuItem.Name = "développerTousToolStripMenuItem";
            this.développerTousToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.développerTousToolStripMenuItem.Text = "Expand all";
            this.développerTousToolStripMenuItem.Click += new System.EventHandler(this.développerTousToolStripMenuItem_Click);
            // 
            // développerToolStripMenuItem
            // 
            this.développerToolStripMenuItem.Name = "développerToolStripMenuItem";
            this.développerToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.développerToolStripMenuItem.Text = "Expand";
            this.développerToolStripMenuItem.Click += new System.EventHandler(this.développerToolStripMenuItem_Click);
            // 
            // réduireTousToolStripMenuItem
            // 
            this.réduireTousToolStripMenuItem.Name = "réduireTousToolStripMenuItem";
            this.réduireTousToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.réduireTousToolStripMenuItem.Text = "Collapse all";
            this.réduireTousToolStripMenuItem.Click += new System.EventHandler(this.réduireTousToolStripMenuItem_Click);
            // 
            // réduireToolStripMenuItem
            // 
            this.réduireToolStripMenuItem.Name = "réduireToolStripMenuItem";
            this.réduireToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.réduireToolStripMenuItem.Text = "Collapse";
            this.réduireToolStripMenuItem.Click += new System.EventHandler(this.réduireToolStripMenuItem_Click);
            // 
            // exporterToolStripMenuItem
            // 
            this.exporterToolStripMenuItem.Name = "exporterToolStripMenuItem";
            this.exporterToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.exporterToolStripMenuItem.Text = "Export";
            this.exporterToolStripMenuItem.Click += new System.EventHandler(this.exporterToolStripMenuItem_Click);
            // 
            // importerToolStripMenuItem
            // 
            this.importerToolStripMenuItem.Name = "importerToolStripMenuItem";
            this.importerToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.importerToolStripMenuItem.Text = "Import";
            this.importerToolStripMenuItem.Click += new System.EventHandler(this.importerToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem2
            // 
            this.printToolStripMenuItem2.Name = "printToolStripMenuItem2";
            this.printToolStripMenuItem2.Size = new System.Drawing.Size(185, 22);
            this.printToolStripMenuItem2.Text = "Print all";
            this.printToolStripMenuItem2.Click += new System.EventHandler(this.printToolStripMenuItem2_Click);
            // 
            // printToolStripMenuItem3
            // 
            this.printToolStripMenuItem3.Name = "printToolStripMenuItem3";
            this.printToolStripMenuItem3.Size = new System.Drawing.Size(185, 22);
            this.printToolStripMenuItem3.Text = "Print selected packet";
            this.printToolStripMenuItem3.Click += new System.EventHandler(this.printToolStripMenuItem3_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.clearAllToolStripMenuItem.Text = "Clear all";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // clearSelectedNodeToolStripMenuItem
            // 
            this.clearSelectedNodeToolStripMenuItem.Name = "clearSelectedNodeToolStripMenuItem";
            this.clearSelectedNodeToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.clearSelectedNodeToolStripMenuItem.Text = "Clear selected packet";
            this.clearSelectedNodeToolStripMenuItem.Click += new System.EventHandler(this.clearSelectedNodeToolStripMenuItem_Click);
            // 
            // INOUTList
            // 
            this.INOUTList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("INOUTList.ImageStream")));
            this.INOUTList.TransparentColor = System.Drawing.Color.Transparent;
            this.INOUTList.Images.SetKeyName(0, "error.ico");
            this.INOUTList.Images.SetKeyName(1, "nav_right_green.ico");
            this.INOUTList.Images.SetKeyName(2, "nav_left_blue.ico");
            this.INOUTList.Images.SetKeyName(3, "element.ico");
            // 
            // tabMessage
            // 
            this.tabMessage.Controls.Add(this.treeViewMessage);
            this.tabMessage.Location = new System.Drawing.Point(4, 22);
            this.tabMessage.Name = "tabMessage";
            this.tabMessage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMessage.Size = new System.Drawing.Size(1126, 220);
            this.tabMessage.TabIndex = 1;
            this.tabMessage.Text = "Messages";
            this.tabMessage.UseVisualStyleBackColor = true;
            // 
            // treeViewMessage
            // 
            this.treeViewMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMessage.ImageIndex = 0;
            this.treeViewMessage.ImageList = this.MessageList;
            this.treeViewMessage.Location = new System.Drawing.Point(3, 3);
            this.treeViewMessage.Name = "treeViewMessage";
            this.treeViewMessage.SelectedImageIndex = 0;
            this.treeViewMessage.Size = new System.Drawing.Size(1120, 214);
            this.treeViewMessage.TabIndex = 0;
            // 
            // MessageList
            // 
            this.MessageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MessageList.ImageStream")));
            this.MessageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MessageList.Images.SetKeyName(0, "check.ico");
            this.MessageList.Images.SetKeyName(1, "warning.ico");
            this.MessageList.Images.SetKeyName(2, "error.ico");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConfig,
            this.toolStripSeparator1,
            this.toolStripButtonStop,
            this.toolStripButtonStatusRefresh,
            this.toolStripButtonStart,
            this.toolStripLabel1,
            this.toolStripTextBoxTime,
            this.toolStripSeparator2,
            this.toolStripButtonBUS,
            this.toolStripSeparator3,
            this.Help});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(466, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripButtonConfig
            // 
            this.toolStripButtonConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonConfig.Image = global::ConID1356.Properties.Resources.Control_Panel4;
            this.toolStripButtonConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConfig.Name = "toolStripButtonConfig";
            this.toolStripButtonConfig.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonConfig.Text = "Configuration";
            this.toolStripButtonConfig.Click += new System.EventHandler(this.toolStripButtonConfig_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Image = global::ConID1356.Properties.Resources.media_stop_red;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripButtonStatusRefresh
            // 
            this.toolStripButtonStatusRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStatusRefresh.Image = global::ConID1356.Properties.Resources.refresh;
            this.toolStripButtonStatusRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStatusRefresh.Name = "toolStripButtonStatusRefresh";
            this.toolStripButtonStatusRefresh.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonStatusRefresh.Text = "Status refresh";
            this.toolStripButtonStatusRefresh.Click += new System.EventHandler(this.toolStripButtonStatusRefresh_Click);
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Image = global::ConID1356.Properties.Resources.media_play_green;
            this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonStart.Text = "Start";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(109, 36);
            this.toolStripLabel1.Text = "RefreshTime [ms] : ";
            // 
            // toolStripTextBoxTime
            // 
            this.toolStripTextBoxTime.Items.AddRange(new object[] {
            "100",
            "200",
            "300",
            "400",
            "500",
            "1000",
            "1500",
            "2000",
            "2500",
            "3000",
            "4000",
            "5000",
            "6000",
            "7000",
            "8000",
            "9000",
            "10000",
            "20000",
            "30000"});
            this.toolStripTextBoxTime.Name = "toolStripTextBoxTime";
            this.toolStripTextBoxTime.Size = new System.Drawing.Size(100, 39);
            this.toolStripTextBoxTime.Text = "2000";
            this.toolStripTextBoxTime.TextChanged += new System.EventHandler(this.toolStripTextBoxTime_TextChanged);
            this.toolStripTextBoxTime.Click += new System.EventHandler(this.toolStripTextBoxTime_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonBUS
            // 
            this.toolStripButtonBUS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBUS.Image = global::ConID1356.Properties.Resources.net_places;
            this.toolStripButtonBUS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBUS.Name = "toolStripButtonBUS";
            this.toolStripButtonBUS.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonBUS.Text = "Bus";
            this.toolStripButtonBUS.Click += new System.EventHandler(this.toolStripButtonBUS_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // Help
            // 
            this.Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelptoolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.Help.Image = global::ConID1356.Properties.Resources.help3;
            this.Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(45, 36);
            this.Help.Text = "Help";
            // 
            // HelptoolStripMenuItem
            // 
            this.HelptoolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.HelptoolStripMenuItem.Name = "HelptoolStripMenuItem";
            this.HelptoolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.HelptoolStripMenuItem.Text = "Help";
            this.HelptoolStripMenuItem.Click += new System.EventHandler(this.HelptoolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ActualisePacketLog
            // 
            this.ActualisePacketLog.Enabled = true;
            this.ActualisePacketLog.Interval = 10;
            this.ActualisePacketLog.Tick += new System.EventHandler(this.ActualisePacketLog_Tick);
            // 
            // ReadArchitecture
            // 
            this.ReadArchitecture.WorkerReportsProgress = true;
            this.ReadArchitecture.WorkerSupportsCancellation = true;
            this.ReadArchitecture.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ReadArchitecture_DoWork);
            this.ReadArchitecture.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ReadArchitecture_RunWorkerCompleted);
            this.ReadArchitecture.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ReadArchitecture_ProgressChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // MyPrintDocument
            // 
            this.MyPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.MyPrintDocument_PrintPage_1);
            // 
            // Polling
            // 
            this.Polling.Interval = 2000;
            this.Polling.Tick += new System.EventHandler(this.Polling_Tick);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // ConIDHFForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(1134, 766);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "ConIDHFForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "DorraVio HF LF software";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ConIDHFForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConIDHFForm_FormClosing);
            this.groupBoxADMact.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxADDMLE)).EndInit();
            this.groupBoxAdress.ResumeLayout(false);
            this.groupBoxAdress.PerformLayout();
            this.groupBoxAdresseMode.ResumeLayout(false);
            this.groupBoxAdresseMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdd)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.ConfigPanel.ResumeLayout(false);
            this.groupBoxInit.ResumeLayout(false);
            this.groupBoxInit.PerformLayout();
            this.groupBoxScanZone.ResumeLayout(false);
            this.groupBoxScanZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScanStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBUSInit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceAdresse)).EndInit();
            this.BusPanel.ResumeLayout(false);
            this.splitContainerWorkingZone.Panel1.ResumeLayout(false);
            this.splitContainerWorkingZone.Panel2.ResumeLayout(false);
            this.splitContainerWorkingZone.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelBootload.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panelAdressManager.ResumeLayout(false);
            this.groupBoxMLEADDWarning.ResumeLayout(false);
            this.groupBoxMLEADDWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.MLEView.ResumeLayout(false);
            this.splitContainerMLE.Panel1.ResumeLayout(false);
            this.splitContainerMLE.Panel1.PerformLayout();
            this.splitContainerMLE.Panel2.ResumeLayout(false);
            this.splitContainerMLE.ResumeLayout(false);
            this.groupBoxResult.ResumeLayout(false);
            this.groupBoxResult.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataMLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAdresseMLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMLE)).EndInit();
            this.TagView.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTagTAG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTagWave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTagMLE)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxMode.PerformLayout();
            this.groupBoxTagDataRe.ResumeLayout(false);
            this.groupBoxTagDataRe.PerformLayout();
            this.groupBoxTAGPW.ResumeLayout(false);
            this.groupBoxTAGPW.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPW)).EndInit();
            this.groupBoxCode.ResumeLayout(false);
            this.groupBoxCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTagNb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTagAdd)).EndInit();
            this.groupBoxTagResult.ResumeLayout(false);
            this.groupBoxTagResult.PerformLayout();
            this.groupBoxTagDataCode.ResumeLayout(false);
            this.groupBoxTagDataCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMEMORY)).EndInit();
            this.contextMenuStripMemory.ResumeLayout(false);
            this.BusView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNetTap)).EndInit();
            this.tabControljournal.ResumeLayout(false);
            this.tabPacket.ResumeLayout(false);
            this.contextMenuStripPacket.ResumeLayout(false);
            this.tabMessage.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
