/*
 * Runs a device bootloader over a serial port from a Windows Forms dialog, using the bootloader
 * class for all device talk. Construction reads device definitions from devices.txt, then opens
 * the port at 115200 baud with 8 data bits and one stop bit. Load queries the device to fill the
 * Bootloader, Hardware and Logiciel boxes, and starts programming at once when a hex path was
 * given. Programming runs on a BackgroundWorker that logs into a private TextBox and hands that
 * text and a result image back to the UI thread. The one port is shared by every loader call and
 * is disposed on Exit, or on closing while no run is busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using BootloaderDLL;
using System.IO;

namespace ConID1356
{
    public class FormBootloader : Form
    {
        private OpenFileDialog openHexFileDialog;
        private Button buttonHexFile;
        private TextBox textBoxHexFileName;
        private TextBox DebugOut;
        private Button buttonProgram;
        private Button buttonConnection;
        private GroupBox groupBoxProgram;
        private GroupBox groupBoxConnect;
        private Label labelBootloadVersion;
        private Label label1;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private Label label10;
        private Label labelLogVersion;
        private Label label12;
        private Label labelLogType;
        private GroupBox groupBox3;
        private Label label6;
        private Label labelHardId;
        private Label label4;
        private Label labelHardVersion;
        private Label label2;
        private Label labelHardType;
        private Label label8;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxBootloadProgess;
        private BackgroundWorker backgroundWorkerProgram;
        private Button buttonExit;

        /// <summary>
        /// Null until a path comes from a constructor or the file dialog; DoProgram refuses to run
        /// while it is null, and Load starts programming on its own when it is not.
        /// </summary>
        private string hexFile;
        private bootloader loader;
        /// <summary>
        /// Used both by connectInfo on the UI thread and by DoProgram on the worker; disabled
        /// buttons keep the two from overlapping.
        /// </summary>
        SerialPort ComPort;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler, so both constructors call it before
        /// touching any control. WorkerReportsProgress is set here because DoWork calls
        /// ReportProgress.
        /// </summary>
        private void InitializeComponent()
        {
            openHexFileDialog = new OpenFileDialog();
            buttonHexFile = new Button();
            textBoxHexFileName = new TextBox();
            DebugOut = new TextBox();
            buttonProgram = new Button();
            buttonConnection = new Button();
            groupBoxProgram = new GroupBox();
            buttonExit = new Button();
            pictureBoxBootloadProgess = new PictureBox();
            groupBoxConnect = new GroupBox();
            groupBox4 = new GroupBox();
            label8 = new Label();
            label10 = new Label();
            labelLogVersion = new Label();
            label12 = new Label();
            labelLogType = new Label();
            groupBox3 = new GroupBox();
            label6 = new Label();
            labelHardId = new Label();
            label4 = new Label();
            labelHardVersion = new Label();
            label2 = new Label();
            labelHardType = new Label();
            groupBox2 = new GroupBox();
            label1 = new Label();
            labelBootloadVersion = new Label();
            backgroundWorkerProgram = new BackgroundWorker();
            pictureBox1 = new PictureBox();
            groupBoxProgram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxBootloadProgess)).BeginInit();
            groupBoxConnect.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // buttonHexFile
            // 
            buttonHexFile.Location = new Point(7, 19);
            buttonHexFile.Name = "buttonHexFile";
            buttonHexFile.Size = new Size(90, 23);
            buttonHexFile.TabIndex = 0;
            buttonHexFile.Text = "Hex file select";
            buttonHexFile.UseVisualStyleBackColor = true;
            buttonHexFile.Click += new EventHandler(buttonHexFile_Click);
            // 
            // textBoxHexFileName
            // 
            textBoxHexFileName.Location = new Point(108, 21);
            textBoxHexFileName.Name = "textBoxHexFileName";
            textBoxHexFileName.Size = new Size(406, 20);
            textBoxHexFileName.TabIndex = 1;
            // 
            // DebugOut
            // 
            DebugOut.AcceptsReturn = true;
            DebugOut.AcceptsTab = true;
            DebugOut.Location = new Point(7, 327);
            DebugOut.Margin = new Padding(15, 0, 15, 6);
            DebugOut.Multiline = true;
            DebugOut.Name = "DebugOut";
            DebugOut.ScrollBars = ScrollBars.Both;
            DebugOut.Size = new Size(524, 93);
            DebugOut.TabIndex = 2;
            // 
            // buttonProgram
            // 
            buttonProgram.Location = new Point(7, 48);
            buttonProgram.Name = "buttonProgram";
            buttonProgram.Size = new Size(90, 23);
            buttonProgram.TabIndex = 3;
            buttonProgram.Text = "Program";
            buttonProgram.UseVisualStyleBackColor = true;
            buttonProgram.Click += new EventHandler(buttonProgram_Click);
            // 
            // buttonConnection
            // 
            buttonConnection.Location = new Point(7, 134);
            buttonConnection.Name = "buttonConnection";
            buttonConnection.Size = new Size(90, 23);
            buttonConnection.TabIndex = 5;
            buttonConnection.Text = "Connect";
            buttonConnection.UseVisualStyleBackColor = true;
            buttonConnection.Click += new EventHandler(buttonConnection_Click);
            // 
            // groupBoxProgram
            // 
            groupBoxProgram.Controls.Add(buttonExit);
            groupBoxProgram.Controls.Add(pictureBoxBootloadProgess);
            groupBoxProgram.Controls.Add(buttonProgram);
            groupBoxProgram.Controls.Add(textBoxHexFileName);
            groupBoxProgram.Controls.Add(buttonHexFile);
            groupBoxProgram.Location = new Point(7, 187);
            groupBoxProgram.Margin = new Padding(15, 3, 15, 3);
            groupBoxProgram.Name = "groupBoxProgram";
            groupBoxProgram.Size = new Size(524, 121);
            groupBoxProgram.TabIndex = 7;
            groupBoxProgram.TabStop = false;
            groupBoxProgram.Text = "Programming";
            // 
            // buttonExit
            // 
            buttonExit.Location = new Point(8, 90);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new Size(90, 23);
            buttonExit.TabIndex = 5;
            buttonExit.Text = "Exit";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new EventHandler(buttonExit_Click);
            // 
            // pictureBoxBootloadProgess
            // 
            pictureBoxBootloadProgess.BackgroundImageLayout = ImageLayout.None;
            pictureBoxBootloadProgess.Image = Properties.Resources.Bootload;
            pictureBoxBootloadProgess.Location = new Point(108, 48);
            pictureBoxBootloadProgess.Name = "pictureBoxBootloadProgess";
            pictureBoxBootloadProgess.Size = new Size(406, 60);
            pictureBoxBootloadProgess.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxBootloadProgess.TabIndex = 4;
            pictureBoxBootloadProgess.TabStop = false;
            // 
            // groupBoxConnect
            // 
            groupBoxConnect.Controls.Add(groupBox4);
            groupBoxConnect.Controls.Add(groupBox3);
            groupBoxConnect.Controls.Add(groupBox2);
            groupBoxConnect.Controls.Add(buttonConnection);
            groupBoxConnect.Location = new Point(7, 13);
            groupBoxConnect.Margin = new Padding(15, 3, 15, 3);
            groupBoxConnect.Name = "groupBoxConnect";
            groupBoxConnect.Size = new Size(524, 168);
            groupBoxConnect.TabIndex = 8;
            groupBoxConnect.TabStop = false;
            groupBoxConnect.Text = "Information";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(label8);
            groupBox4.Controls.Add(label10);
            groupBox4.Controls.Add(labelLogVersion);
            groupBox4.Controls.Add(label12);
            groupBox4.Controls.Add(labelLogType);
            groupBox4.Location = new Point(314, 68);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(200, 89);
            groupBox4.TabIndex = 11;
            groupBox4.TabStop = false;
            groupBox4.Text = "Logiciel";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(6, 42);
            label8.Name = "label8";
            label8.Size = new Size(48, 13);
            label8.TabIndex = 10;
            label8.Text = "Version :";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(6, 42);
            label10.Name = "label10";
            label10.Size = new Size(0, 13);
            label10.TabIndex = 8;
            // 
            // labelLogVersion
            // 
            labelLogVersion.AutoSize = true;
            labelLogVersion.Location = new Point(95, 42);
            labelLogVersion.Name = "labelLogVersion";
            labelLogVersion.Size = new Size(13, 13);
            labelLogVersion.TabIndex = 9;
            labelLogVersion.Text = "0";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(6, 20);
            label12.Name = "label12";
            label12.Size = new Size(37, 13);
            label12.TabIndex = 6;
            label12.Text = "Type :";
            // 
            // labelLogType
            // 
            labelLogType.AutoSize = true;
            labelLogType.Location = new Point(95, 16);
            labelLogType.Name = "labelLogType";
            labelLogType.Size = new Size(13, 13);
            labelLogType.TabIndex = 7;
            labelLogType.Text = "0";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(labelHardId);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(labelHardVersion);
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(labelHardType);
            groupBox3.Location = new Point(108, 68);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(200, 89);
            groupBox3.TabIndex = 10;
            groupBox3.TabStop = false;
            groupBox3.Text = "Hardware";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 64);
            label6.Name = "label6";
            label6.Size = new Size(24, 13);
            label6.TabIndex = 10;
            label6.Text = "ID :";
            // 
            // labelHardId
            // 
            labelHardId.AutoSize = true;
            labelHardId.Location = new Point(89, 64);
            labelHardId.Name = "labelHardId";
            labelHardId.Size = new Size(13, 13);
            labelHardId.TabIndex = 11;
            labelHardId.Text = "0";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 42);
            label4.Name = "label4";
            label4.Size = new Size(48, 13);
            label4.TabIndex = 8;
            label4.Text = "Version :";
            // 
            // labelHardVersion
            // 
            labelHardVersion.AutoSize = true;
            labelHardVersion.Location = new Point(89, 42);
            labelHardVersion.Name = "labelHardVersion";
            labelHardVersion.Size = new Size(13, 13);
            labelHardVersion.TabIndex = 9;
            labelHardVersion.Text = "0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(6, 20);
            label2.Name = "label2";
            label2.Size = new Size(37, 13);
            label2.TabIndex = 6;
            label2.Text = "Type :";
            // 
            // labelHardType
            // 
            labelHardType.AutoSize = true;
            labelHardType.Location = new Point(89, 16);
            labelHardType.Name = "labelHardType";
            labelHardType.Size = new Size(13, 13);
            labelHardType.TabIndex = 7;
            labelHardType.Text = "0";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(labelBootloadVersion);
            groupBox2.Location = new Point(108, 19);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(200, 43);
            groupBox2.TabIndex = 9;
            groupBox2.TabStop = false;
            groupBox2.Text = "Bootloader";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 20);
            label1.Name = "label1";
            label1.Size = new Size(48, 13);
            label1.TabIndex = 6;
            label1.Text = "Version :";
            // 
            // labelBootloadVersion
            // 
            labelBootloadVersion.AutoSize = true;
            labelBootloadVersion.Location = new Point(89, 20);
            labelBootloadVersion.Name = "labelBootloadVersion";
            labelBootloadVersion.Size = new Size(13, 13);
            labelBootloadVersion.TabIndex = 7;
            labelBootloadVersion.Text = "0";
            // 
            // backgroundWorkerProgram
            // 
            backgroundWorkerProgram.WorkerReportsProgress = true;
            backgroundWorkerProgram.DoWork += new DoWorkEventHandler(backgroundWorkerProgram_DoWork);
            backgroundWorkerProgram.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerProgram_RunWorkerCompleted);
            backgroundWorkerProgram.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerProgram_ProgressChanged);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.close;
            pictureBox1.Location = new Point(243, 319);
            pictureBox1.Margin = new Padding(3, 3, 3, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(52, 8);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            pictureBox1.Click += new EventHandler(pictureBox1_Click);
            // 
            // FormBootloader
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.ButtonHighlight;
            ClientSize = new Size(540, 435);
            Controls.Add(pictureBox1);
            Controls.Add(groupBoxConnect);
            Controls.Add(groupBoxProgram);
            Controls.Add(DebugOut);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormBootloader";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Bootloader";
            Load += new EventHandler(FormBootloader_Load);
            FormClosing += new FormClosingEventHandler(FormBootloader_FormClosing);
            groupBoxProgram.ResumeLayout(false);
            groupBoxProgram.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxBootloadProgess)).EndInit();
            groupBoxConnect.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the port name from a number, so 3 gives "COM3". If Open throws, the constructor
        /// returns before storing the hex path, so hexFile stays null and Load does not start
        /// programming.
        /// </summary>
        public FormBootloader(int portnb, string HexFilePath)
        {
            InitializeComponent();
            loader = new bootloader();


            // DebugOut and loader must both exist before loadDeviceFile, which logs to DebugOut
            // and feeds each line to the loader.
            loader.debugOutLocal = DebugOut;

            loadDeviceFile();
            ComPort = new SerialPort();

            ComPort.BaudRate = 115200;
            // SerialPort reads that get no data within 500 ms throw a TimeoutException.
            ComPort.ReadTimeout = 500;

            ComPort.PortName = "COM" + portnb.ToString();
            ComPort.StopBits = StopBits.One;
            ComPort.DataBits = 8;

            try
            {
                ComPort.Open(); // open serial port
                writeToDebugOut("Com port opened");
            }
            catch (Exception ExceptionErrorOpenSerialPort)
            {

                writeToDebugOut("Exception during serial port open: " + ExceptionErrorOpenSerialPort.Message);


                return;
            }
            hexFile = HexFilePath;
            textBoxHexFileName.Text = HexFilePath;
        }

        /// <summary>
        /// Same as the numeric constructor, but the port name is used exactly as given, such as
        /// "COM5".
        /// </summary>
        public FormBootloader(string portnb, string HexFilePath)
        {
            InitializeComponent();
            loader = new bootloader();


            loader.debugOutLocal = DebugOut;

            loadDeviceFile();
            ComPort = new SerialPort();

            ComPort.BaudRate = 115200;
            ComPort.ReadTimeout = 500;

            ComPort.PortName = portnb;
            ComPort.StopBits = StopBits.One;
            ComPort.DataBits = 8;

            try
            {
                ComPort.Open(); // open serial port
                writeToDebugOut("Com port opened");
            }
            catch (Exception ExceptionErrorOpenSerialPort)
            {

                writeToDebugOut("Exception during serial port open: " + ExceptionErrorOpenSerialPort.Message);


                return;
            }
            hexFile = HexFilePath;
            textBoxHexFileName.Text = HexFilePath;
        }

        /// <summary>
        /// Cancelling the dialog keeps the previous hexFile. The status image is hidden either way,
        /// so an earlier OK or KO result is not shown next to a new file.
        /// </summary>
        private void buttonHexFile_Click(object sender, EventArgs e)
        {
            openHexFileDialog.CheckFileExists = true;
            openHexFileDialog.CheckPathExists = true;
            openHexFileDialog.DefaultExt = "hex";
            openHexFileDialog.DereferenceLinks = true;
            openHexFileDialog.Filter = "Hex files (*.hex)|*.hex|All files (*.*)|*.*";
            openHexFileDialog.Multiselect = false;
            openHexFileDialog.RestoreDirectory = true;
            openHexFileDialog.ShowHelp = false;
            openHexFileDialog.ShowReadOnly = false;
            openHexFileDialog.Title = "Select a Hex file to open";
            openHexFileDialog.ValidateNames = true;
            if (openHexFileDialog.ShowDialog() == DialogResult.OK)
            {
                hexFile = openHexFileDialog.FileName;
                textBoxHexFileName.Text = openHexFileDialog.FileName;
            }
            pictureBoxBootloadProgess.Visible = false;
        }

        private void buttonProgram_Click(object sender, EventArgs e)
        {
            // Resets the image to the in-progress picture, replacing any OK or KO result from an
            // earlier run.
            pictureBoxBootloadProgess.Image = Properties.Resources.Bootload;
            pictureBoxBootloadProgess.Visible = true;
            // Exit and Program stay disabled until RunWorkerCompleted, so the port is not disposed
            // and no second run starts during programming.
            buttonExit.Enabled = false;
            buttonProgram.Enabled = false;
            writeToDebugOut("Programming in progress .........");
            backgroundWorkerProgram.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and logs to a TextBox made on that thread rather than to
        /// DebugOut. It returns false when no file is chosen or ReadDevice returns null; otherwise
        /// it returns ProgramHexFile's result. Its messages carry no line break.
        /// </summary>
        private bool DoProgram(TextBox DebugOutThread)
        {              
            if (hexFile == null)
            {
                DebugOutThread.AppendText("You must select a hex file before programming!");
                return false;
            }
            // Reads the device first as a check that it answers; only the null test uses the
            // result.
            device Device = loader.ReadDevice(ComPort, DebugOutThread);

            if (Device == null)
            {
                DebugOutThread.AppendText("Unable to connect to device, giving up.");
                return false;
            }
            if (loader.ProgramHexFile(hexFile, ComPort, DebugOutThread, false) == true)
            { 
                return true;
            }
            return false;                    
        }

        /// <summary>
        /// Touches DebugOut directly, so it is only called from the UI thread.
        /// </summary>
        private void writeToDebugOut(string message)
        {
            DebugOut.AppendText(message + "\r\n");
        }

        private void loadDeviceFile()
        {
            // Resolves against the current working directory, which can differ from the
            // executable's folder.
            string fileName = Environment.CurrentDirectory + "\\devices.txt";
            writeToDebugOut("Loading Device File: " + fileName);
            StreamReader streamReader;
            try
            {
                streamReader = new StreamReader(fileName);
            }
            catch (Exception exception)
            {
                // With no file, the loader gets no device lines and the form carries on.
                writeToDebugOut("Exception while opening device file: " + exception.Message);
                return;
            }
            try
            {
                string Line;
                while ((Line = streamReader.ReadLine()) != null)
                {
                    loader.ParseDeviceLine(Line, DebugOut);
                }

                streamReader.Close();
                writeToDebugOut("Device File loaded\r\n");
            }
            catch (Exception exception2)
            {
                writeToDebugOut("Exception while loading Device file: " + exception2.Message);
                // Closes the reader after a failure partway through, because the close in the try
                // block is skipped.
                streamReader.Close();
            }
        }

        /// <summary>
        /// Starts collapsed: the programming box and the log are hidden, and the toggle shows the
        /// open image with Tag 1 at y 187, just below Information. connectInfo moves it to 319 when
        /// the device answers.
        /// </summary>
        private void FormBootloader_Load(object sender, EventArgs e)
        {
            groupBoxProgram.Visible = false;
            DebugOut.Visible = false;
            pictureBox1.Image = Properties.Resources.open;
            pictureBox1.Tag = 1;
            pictureBox1.Location = new Point(pictureBox1.Location.X, 187);
            connectInfo();
            pictureBoxBootloadProgess.Visible = false;
            if (hexFile != null)
            {
                // Runs even if connectInfo could not reach the device. Disabling buttonHexFile
                // below is what RunWorkerCompleted reads to keep Program off afterwards.
                buttonProgram_Click(null, null);
                buttonHexFile.Enabled = false;
                buttonProgram.Enabled = false;
                buttonConnection.Enabled = false;
            }
        }

        private void FormBootloader_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window stays open while programming runs, as Exit is disabled then.
            e.Cancel = backgroundWorkerProgram.IsBusy;
            if (!e.Cancel)
                ComPort.Dispose();
        }

        /// <summary>
        /// Chooses its action from the button text. After Connect, the text follows whether
        /// connectInfo showed the programming box. Disconnect only hides the box and moves the
        /// toggle back; the port stays open.
        /// </summary>
        private void buttonConnection_Click(object sender, EventArgs e)
        {
            if (buttonConnection.Text == "Connect")
            {
                connectInfo();
                buttonConnection.Text = groupBoxProgram.Visible ? "Disconnect" : "Connect";
            }
            else
            {
                groupBoxProgram.Visible = false;
                buttonConnection.Text = "Connect";
                pictureBox1.Location = new Point(pictureBox1.Location.X, 187);
            }
        }
        /// <summary>
        /// Sends three queries over the port: device, bootloader version, software version. If the
        /// device does not answer, every label keeps its old value. A version with major 1, minor 2
        /// and build 30 shows as "1.2.30".
        /// </summary>
        private void connectInfo()
        {
            device Device = loader.ReadDevice(ComPort, DebugOut);

            if (Device == null)
            {
                writeToDebugOut("Unable to connect to device, giving up.");
                return;
            }
            labelBootloadVersion.Text = loader.GetVersionStr(ComPort, DebugOut);
            labelHardId.Text = Device.Id.ToString();
            labelHardType.Text = Device.name;
            labelHardVersion.Text = Device.revision.ToString();
            SoftVersion VersionSoftware = loader.GetSoftVersionStr(ComPort, DebugOut);

            if(VersionSoftware != null)
            {
                labelLogType.Text = VersionSoftware.mletype.ToString();
                labelLogVersion.Text = VersionSoftware.major.ToString() + "." + VersionSoftware.minor.ToString() + "." + VersionSoftware.build.ToString();
            }
            else
            {
                labelLogType.Text = "none";
                labelLogVersion.Text = "none";
            }

            buttonConnection.Text = "Disconnect";
            groupBoxProgram.Visible = true;
            pictureBox1.Location = new Point(pictureBox1.Location.X, 319);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Tag 2 means the log is shown. The cast needs Tag to hold an int, which Load and this
            // handler both set.
            if (((int)pictureBox1.Tag) == 2)
            {
                pictureBox1.Image = Properties.Resources.open;
                pictureBox1.Tag = 1;
                DebugOut.Visible = false;
            }
            else
            {
                pictureBox1.Image = Properties.Resources.close;
                pictureBox1.Tag = 2;
                DebugOut.Visible = true;
            }
        }
        /// <summary>
        /// If DoProgram throws, ReportProgress is not reached, and only e.Error's message reaches
        /// DebugOut.
        /// </summary>
        private void backgroundWorkerProgram_DoWork(object sender, DoWorkEventArgs e)
        {
            TextBox DebugOutThread = new TextBox();
            // The status image is set in RunWorkerCompleted, on the UI thread.
            if(DoProgram(DebugOutThread) == true)
            {
                // A successful run waits 5 seconds before it returns the OK image.
                Thread.Sleep(5000);
                e.Result = Properties.Resources.BootloadOK;
            }
            else
            {
                e.Result = Properties.Resources.BootloadKO;
            }                
            // The whole worker log reaches DebugOut in this one call at the end, so nothing
            // appears while programming runs. The handler ignores the percentage of 1.
            backgroundWorkerProgram.ReportProgress(1, DebugOutThread.Text);
        }

        private void backgroundWorkerProgram_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A loader that threw (a read timeout, an unreadable file) is a failed run.
            if (e.Error != null)
                writeToDebugOut(e.Error.Message);
            // e.Result is read only when Error is null, because reading it after a failure throws.
            pictureBoxBootloadProgess.Image = e.Error == null ? (Image)e.Result : Properties.Resources.BootloadKO;
            buttonExit.Enabled = true;
            // A run started from the constructor keeps the manual controls disabled.
            buttonProgram.Enabled = buttonHexFile.Enabled;
        }

        private void backgroundWorkerProgram_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the worker TextBox's full text, appended as it is.
            DebugOut.AppendText((string)e.UserState);
        }

        /// <summary>
        /// Exit is enabled only after a run completes, so FormClosing does not cancel the Close
        /// here.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            ComPort.Dispose();
            Close();
            Dispose();
        }
    }
}
