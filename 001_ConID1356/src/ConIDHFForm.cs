/*
 * Holds the widget fields and working state for a window built around a drawn bus diagram. It has
 * panels for configuration, reader commands, tag memory and address management; packet and message
 * log trees; two timers; a background worker; a serial port; a print document; and a static
 * architecture value shared by every instance of the form. The fields are only declared here, so
 * each starts null, zero or false until code elsewhere in the class assigns it. Dispose releases
 * the component container first, then hands the rest of the teardown to the Form base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization     ;
using System.Drawing.Printing;
using Fennobex.RFID;

namespace ConID1356
{
	public partial class ConIDHFForm : Form
	{
		/// <summary>
		/// A const, so its value is fixed at compile time and copied into each use within this
		/// class. Changing it means rebuilding, and nothing can alter it at run time.
		/// </summary>
		private const int Offset = 10;

		/// <summary>
		/// Also a compile-time constant. The same rebuild rule applies as for Offset.
		/// </summary>
		private const int LargeurBus = 8;

		private ToolStripContainer toolStripContainer1;

		private SplitContainer splitContainerMain;

		private Panel BusPanel;

		private SplitContainer splitContainerWorkingZone;

		private Panel ConfigPanel;

		private TreeView treeViewArchitectur;

		private ImageList SystemRFID;

		private Panel MLEView;

		private SplitContainer splitContainerMLE;

		private Button buttonExecuteMLE;

		private GroupBox groupBoxResult;

		private TextBox textBoxErrorCodeMLE;

		private TextBox textBoxResultMLE;

		private Label labelErrorCode;

		private GroupBox groupBox1;

		private Label labelDataMLE;

		private Label labelAdresseMLE;

		private NumericUpDown numericUpDownAdresseMLE;

		private Label labelAdd;

		private Label labelType;

		private Label labelCommand;

		private ComboBox comboBoxActionMLE;

		private PictureBox pictureBoxMLE;

		private Panel TagView;

		private Panel BusView;

		private TabControl tabControljournal;

		private TabPage tabPacket;

		private TreeView treeViewPacket;

		private ContextMenuStrip contextMenuStripPacket;

		private ImageList INOUTList;

		private TabPage tabMessage;

		private TreeView treeViewMessage;

		private ImageList MessageList;

		/// <summary>
		/// This resolves to System.Windows.Forms.Timer, so Tick fires on the UI thread. Handlers
		/// can update the log trees directly, but a long handler blocks the window. It is enabled at
		/// 10 ms from the moment the form is built.
		/// </summary>
		private Timer ActualisePacketLog;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// A BackgroundWorker runs DoWork on a thread-pool thread, so that handler must not touch
		/// controls directly. ProgressChanged and RunWorkerCompleted are raised back on the UI
		/// thread when the worker is started from it, and those are the places to update the trees.
		/// </summary>
		private BackgroundWorker ReadArchitecture;

		private OpenFileDialog openFileDialog;

		private ToolStripMenuItem développerTousToolStripMenuItem;

		private ToolStripMenuItem développerToolStripMenuItem;

		private ToolStripMenuItem réduireTousToolStripMenuItem;

		private ToolStripMenuItem réduireToolStripMenuItem;

		private ToolStripMenuItem exporterToolStripMenuItem;

		private ToolStripMenuItem importerToolStripMenuItem;

		private ToolStrip toolStrip1;

		private ToolStripButton toolStripButtonConfig;

		private ToolStripButton toolStripButtonBUS;

		private RadioButton radioButtonMleFieldOFF;

		private RadioButton radioButtonMLEFieldOn;

		private ToolStripButton toolStripButton1;

		private ToolStripButton toolStripButton2;

		private SplitContainer splitContainer2;

		private Label labelTagUID;

		private Label labelTagRWMNB;

		private PictureBox pictureBoxTagTAG;

		private PictureBox pictureBoxTagWave;

		private PictureBox pictureBoxTagMLE;

		private SplitContainer splitContainer3;

		private GroupBox groupBoxTagResult;

		private TextBox textBoxTagErrorCode;

		private Label labelTagErrorCode;

		private GroupBox groupBoxTagDataRe;

		private Label labelTagNubOfBloc;

		private Label labelTagBlocStart;

		private NumericUpDown numericUpDownTagAdd;

		private NumericUpDown numericUpDownTagNb;

		private Label labelTagNbBit;

		private Label labelTAGNbBloc;

		private RadioButton radioButtonAscii;

		private RadioButton radioButtonTagDec;

		private RadioButton radioButtonTAGHex;

		private ContextMenuStrip contextMenuStripMemory;

		private ToolStripMenuItem exportToolStripMenuItem;

		private System.Drawing.Printing.PrintDocument MyPrintDocument;

		private ToolStripMenuItem printToolStripMenuItem1;

		private RadioButton radioButtonTagComDec;

		private RadioButton radioButtonTagConHex;

		private Button buttonTagExecute;

		/// <summary>
		/// Also a Windows Forms timer. Ticks are queued on the UI thread and never overlap, so a
		/// slow poll delays the next tick rather than running alongside it. It fires every 2000 ms,
		/// the same value the refresh time box starts with, and starts disabled.
		/// </summary>
		private Timer Polling;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton toolStripButtonStop;

		private ToolStripButton toolStripButtonStart;

		private ToolStripLabel toolStripLabel1;

		private ToolStripComboBox toolStripTextBoxTime;

		private TableLayoutPanel tableLayoutPanelTAG;

		private Label labelTagUIDselect;

		private TextBox textBoxTagUID;

		private GroupBox groupBoxCode;

		private DataGridView dataGridViewMEMORY;

		private Label lbIcRefD;

		private Label lbBlockSD;

		private Label lbNbBlocD;

		private Label lbAFID;

		private Label lbDSFIDD;

		private Label lbIcRefT;

		private Label lbBlockST;

		private Label lbNbBlocT;

		private Label AfiTitleLabel;

		private Label lbDSFIDT;

		private GroupBox groupBoxMode;

		private RadioButton radioButtonTagAll;

		private RadioButton radioButtonTagAdressed;

		private RadioButton radioButtonTagSelected;

		private CheckBox checkBoxTagOtionFlag;

		private Label labelOptionFlag;

		private ToolStripMenuItem printToolStripMenuItem2;

		private ToolStripMenuItem printToolStripMenuItem3;

		private TextBox textBoxGridBytes;

		private SplitContainer splitContainer1;

		private Button buttonBootload;

		private Button buttonAdressManager;

		private Panel panel1;

		private Panel panelAdressManager;

		private GroupBox groupBoxAdress;

		private GroupBox groupBoxAdresseMode;

		private RadioButton radioButtonAdresseFromPOT;

		private RadioButton radioButtonAdresseFromEEPROM;

		private Label label6;

		private Button buttonSetAdress;

		private NumericUpDown numericUpDownAdd;

		private Label labelActualValue;

		private Label label8;

		private Label label7;

		private Label labelValueEEPROMADD;

		private PictureBox pictureBoxADDMLE;

		private HelpProvider helpProvider1;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem HelptoolStripMenuItem;

		private ToolStripMenuItem aboutToolStripMenuItem;

		public ToolStripDropDownButton Help;

		private ToolStripMenuItem clearAllToolStripMenuItem;

		private ToolStripMenuItem clearSelectedNodeToolStripMenuItem;

		private ComboBox comboBoxTagCommand;

		private Label labelTagCommand;

		private RadioButton radioButtonDECMLE;

		private RadioButton radioButtonMLEHex;

		private NumericUpDown numericUpDownDataMLE;

		private GroupBox groupBoxInit;

		private PictureBox pictureBoxBUSInit;

		private Label label1;

		private Label label3;

		private ProgressBar progressBar;

		private NumericUpDown SourceAdresse;

		private Label label4;

		private Label label2;

		private ComboBox Baudrate;

		private Button Configure;

		/// <summary>
		/// These control arrays stay null until code allocates them, so a loop over any of them
		/// before that throws NullReferenceException. Each slot is its own control, and a slot not
		/// yet filled is null even after the array exists.
		/// </summary>
		private PictureBox[] BUS;

		private PictureBox[] BUSHED;

		private PictureBox[] BUSCoin;

		private PictureBox[] busHorizontalPictures;

		private PictureBox[] busVerticalPictures;

		private Label[] BUSNO;

		private System.Resources.ResourceManager ResourceManager;

		private Label BusLabel;

		/// <summary>
		/// Per-tag buttons and labels with the same null rules as the bus arrays: the array and
		/// each of its slots must be assigned before use.
		/// </summary>
		private Button[] BoutonTag;

		private Label[] TagInfo;

		private ConIDHF act;

		/// <summary>
		/// Being static, this value belongs to the type rather than to one window. It outlives any
		/// single form, and every open instance reads and writes the same object, so replacing it
		/// in one window changes it for all.
		/// </summary>
		private static Architecture Architecture;

		/// <summary>
		/// Queue&lt;T&gt; hands nodes back in the order they were added. It is not thread-safe, so
		/// filling it from a worker or serial-port thread while the UI timer drains it needs a lock
		/// or a switch to the UI thread.
		/// </summary>
		private Queue<TreeNode> Messagequeue;

		private string BtfileName;

		private DataGridViewPrinter MyDataGridViewPrinter;

		private Button buttonOkAdM;

		private GroupBox groupBoxMLEADDWarning;

		private PictureBox pictureBox1;

		private TextBox textBox2;

		private TextBox textBox1;

		private ToolStripButton toolStripButtonStatusRefresh;

		private CheckBox checkBoxMemo;

		private GroupBox groupBoxScanZone;

		private NumericUpDown numericUpDownScanStop;

		private NumericUpDown numericUpDownScanStart;

		private Label label9;

		private Label label10;

		private Label lbUIDD;

		private Label lbUIDT;

		private Panel panelBootload;

		private Button buttonBootloadStart;

		private TextBox textBox3;

		private PictureBox pictureBox3;

		private PictureBox pictureBox2;

		private CheckBox checkBoxBroadCast;

		private TextBox textBoxTagPWXOR;

		private NumericUpDown numericUpDownPW;

		private Label labelTAGPWXOR;

		private Button buttonTAGGetRN;

		private Label labelTAGPW;

		private TextBox textBoxTAGRN;

		private GroupBox groupBoxTAGPW;

		private Label labelTAGPWID;

		private ComboBox comboBoxTAGPWID;

		private Label labelFw;

		private ToolStripSeparator toolStripSeparator3;

		private GroupBox groupBoxTagDataCode;

		private Button buttonRWMReconfiguration;

		private GroupBox groupBoxADMact;

		private GroupBox groupBox2;

		private CheckBox checkBoxPBMode;

		private PictureBox pictureBoxNetTap;

		private Label lbtagResRN;

		private CheckBox checkBoxDNMode;

		private OpenFileDialog openHexFileDialog;

		private CheckBox checkBoxENMode;

		private Button btCancelConfig;

		private ComboBox comboBoxLockOption;

		private ComboBox cbMLEBaudrate;

		/// <summary>
		/// SerialPort raises DataReceived on a secondary thread, not the UI thread. A handler that
		/// touches controls must marshal with Invoke or BeginInvoke, and the port has to be closed
		/// before it can be reopened with a new baud rate or port name.
		/// </summary>
		private SerialPort serialPort1;

		private ComboBox cbcomport;

		/// <summary>
		/// Standard Form disposal pattern. It is called with disposing true from Dispose() and
		/// false from the finalizer, and it must end by calling the base method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing is false the call comes from the finalizer, where other managed
			// objects may already be finalized, so the container is touched only on an explicit
			// Dispose. The null check covers a form whose container was never assigned.
			if (disposing && components != null)
			{
				// Disposing the container disposes every component added to it, so any timer held
				// there stops ticking once this runs.
				components.Dispose();
			}
			// Runs on both paths so that Form can release its own resources, including the window
			// handle and the child controls in its Controls collection.
			base.Dispose(disposing);
		}
	}
}
