/*
 * Holds the wizard form's shared state and builds its controls: four tabs (file options,
 * verification, filter settings, export fields), with Start and Next buttons, a progress bar and a
 * status label beneath them. ExchangeServerOption, ResetControls and the thread starters read and
 * write these fields. The parameterless delegates let worker threads pass calls back to the UI
 * thread through Invoke. The constructor only builds controls.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Microsoft.Identity.Client;

namespace XMLConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Each of these matches a parameterless method so it can be handed to Control.Invoke;
        /// SharedDel instead takes an int.
        /// </summary>
        private delegate void ResetControlsDelegate();
        private delegate void StartProcessingThreadDelegate();
        private delegate void StartExchangeThreadDelegate();
        private delegate void StartConversionThreadDelegate();
        private delegate void StartMailboxConversionThreadDelegate();
        public delegate void SharedDel(int platform);

        private string messageTitle = "XML Converter Wizard";
        /// <summary>
        /// Read from the application config when the form is created; null if the key is absent.
        /// </summary>
        private string applicationId = System.Configuration.ConfigurationManager.AppSettings["applicationId"];
        /// <summary>
        /// ResetControls compares this against fixed values: 31–33 can relabel Start as Apply, and
        /// 14, 15 and 30–37 switch the form to credential entry.
        /// </summary>
        private int selected_choice;
        private string strConversionType = StringTable.Get(3198);
        private string outputMode;
        private string sNotesDBPath;
        private string strSourceDirectory = string.Empty;
        private bool bClickOutputFlag;
        /// <summary>
        /// Volatile so that a write on one thread is seen by code on another without stale caching.
        /// </summary>
        private volatile bool windowClosing;
        private volatile bool Cancel;
        /// <summary>
        /// Assigned by the thread starters and nulled by ResetControls, so only the latest thread
        /// is tracked.
        /// </summary>
        private Thread conversionThread;
        private bool c794b05bf9be00c76a33c59c3d4b1fbda;
        private bool cb3b24df62022ce245b486254589364d4;
        private bool outputFolderCreatedUnderInbox;
        private bool c3a66f92dce0a16fe7ab404979d185b9e;
        private int imapFolderCheckSkipped;
        private string imapHost;
        private int imapPort;
        private string imapLogin;
        private string imapPassword;
        private string checkedImapLogin;
        /// <summary>
        /// Starts at -1, the same value ExchangeServerOption passes when no mailbox listing is
        /// wanted.
        /// </summary>
        private int exportedMailboxCountState = -1;
        /// <summary>
        /// Created by ExchangeServerOption; disposed and nulled by ResetControls for the
        /// mail-service choices.
        /// </summary>
        private IEWSClient Client;
        private ExchangeMailboxInfo connectedMailboxInfo;
        private ExchangeMailboxInfo mailboxInfo;
        /// <summary>
        /// Filled only when mailbox listing is checked and GetMailboxes succeeds.
        /// </summary>
        private ExchangeMailbox[] tempMailboxes;
        private bool selectUser;
        private OAuthNetworkCredential oauthCredential;
        private IPublicClientApplication PublicClientApplication;
        private string serverInEmailList;
        private TreeNode serverNode;

        private System.ComponentModel.BackgroundWorker ConnectionWorker;
        private TabControl tabControl1;
        private TabPage fileOptionsTab;
        private TabPage Verification;
        private TabPage filterTab;
        private TabPage exportTab;
        private Label outputLabel;
        private ComboBox outputComboBox;
        private Button sourceFolderButton;
        private CheckBox checkBoxIncludeSubFolders;
        private Panel panelOutputFolder;
        private TextBox outputFolderTextBox;
        private Button btnOutputfolder;
        private CheckBox emlCheck;
        private Label userNameLabel;
        private TextBox userNameTextBox;
        private Label passwordLabel;
        private TextBox passwordTextBox;
        private Label serverLabel;
        private Panel serverPanel;
        private TextBox serverTextBox;
        private Label portLabel;
        private Panel portPanel;
        private TextBox portTextBox;
        private CheckBox domainbaseCheckbox;
        private Label administratorNoteLabel;
        private Label labelOptionTitle;
        private Label labelOptionDescription;
        private LinkLabel helpLink;
        /// <summary>
        /// Hidden at start; its InvokeRequired decides whether the reset and thread-start methods
        /// must marshal to the UI thread.
        /// </summary>
        private Panel mailboxPanel;
        private TreeView mailboxTreeView;
        private RadioButton radioButton1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private CheckBox fromCheck;
        private TextBox from;
        private CheckBox toCheck;
        private TextBox to;
        private CheckBox ccCheck;
        private TextBox cc;
        private CheckBox bccCheck;
        private TextBox bcc;
        private CheckBox subCheckbox;
        private TextBox subTextbox;
        private CheckBox bodyCheckbox;
        private TextBox bodyTextbox;
        private CheckBox attachmentCheck;
        private Button saveSettingsButton;
        private SaveFileDialog saveFileDialog1;
        private CheckBox allCheckbox;
        private CheckBox exportFromCheck;
        private CheckBox exportToCheck;
        private CheckBox exportCcCheck;
        private CheckBox exportBccCheck;
        private CheckBox exportSubjectCheck;
        private CheckBox exportBodyCheck;
        /// <summary>
        /// Six fixed rows numbered 1–6 with user-added rows disallowed; column 1 receives the field
        /// chosen from fieldMappingMenu.
        /// </summary>
        private DataGridView fieldMappingGrid;
        private ContextMenuStrip fieldMappingMenu;
        private Button startButton;
        private Button nextButton;
        private ProgressBar progressBar;
        private Label statusLabel;
        private SaveFileDialog saveFileDialog;
        private FolderBrowserDialog emlFolderBrowser;
        private CheckBox c7692e9db318b138f8c0d7755c25ee615;
        private CheckBox cd93a43d56f81895ddb949c801e160aea;
        private Label labelfiledb;
        private CheckBox cbAWSUpload;
        private GroupBox gbAWSUpload;
        private CheckBox cbUnsnapCopyAttachments;
        private Panel panelEnableDocMerge;
        private CheckBox cbDocMergeAttachmentEmbed;
        private CheckBox cbDocMergeIncludeEmailMetadata;
        private CheckBox checkBoxAttachmentEmbeddedInDoc;
        private GroupBox groupBoxEvent;
        private CheckBox chkbExcelOutputTypeSingle;
        private CheckBox chkbExcelOutputTypeCombined;
        private CheckBox chkbExcelOutputSheetSplitPerBO;
        private CheckBox chkbCombinedExcelByUser;
        private CheckBox chkbExcelOutputOption5;
        private CheckBox chkbExcelOutputOption6;
        private CheckBox chkbExcelOutputOption7;
        private Panel c746d10cbef4b6b126b61ceedca9fb028;
        private Panel ce50da94d702252d2366f6b058ce91f9e;
        private Panel c0b1ae00787ba58c3bd7afb61ba05bc7d;
        private Panel c2674bf47040a4c8f1d5f1257b7a17e0e;
        private Panel c707a41c596f657362ca73eccc3e52fd2;
        private Panel c83c67a356b7a1372063192b2fb57b69e;
        private Panel cd4f914739538fb3babd2a8a0363ae36f;
        private Panel c531eb943a6bce4f1ed1c067e29fa5197;
        private Panel c0671080e56788eab6bc51d00ca128d7c;
        private Panel cf019d92827414d9a05a8293f35e27de4;

        public MainWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Creates every control, then sets layout and wires handlers, then adds the tab control,
        /// buttons, progress bar and status label to the form. The output list has 38 entries where
        /// only indices 5, 14, 15 and 30–37 carry text, and the blanks keep those indices fixed.
        /// The mapping menu has six field items plus [Clear], all routed to ContextMenuItem_Click.
        /// SelectedIndex is set to 5 last, after its handler is attached, so that handler runs
        /// during construction with MSG chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.ConnectionWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControl1 = new TabControl();
            this.fileOptionsTab = new TabPage();
            this.Verification = new TabPage();
            this.filterTab = new TabPage();
            this.exportTab = new TabPage();
            this.outputLabel = new Label();
            this.outputComboBox = new ComboBox();
            this.sourceFolderButton = new Button();
            this.checkBoxIncludeSubFolders = new CheckBox();
            this.panelOutputFolder = new Panel();
            this.outputFolderTextBox = new TextBox();
            this.btnOutputfolder = new Button();
            this.emlCheck = new CheckBox();
            this.userNameLabel = new Label();
            this.userNameTextBox = new TextBox();
            this.passwordLabel = new Label();
            this.passwordTextBox = new TextBox();
            this.serverLabel = new Label();
            this.serverPanel = new Panel();
            this.serverTextBox = new TextBox();
            this.portLabel = new Label();
            this.portPanel = new Panel();
            this.portTextBox = new TextBox();
            this.domainbaseCheckbox = new CheckBox();
            this.administratorNoteLabel = new Label();
            this.labelOptionTitle = new Label();
            this.labelOptionDescription = new Label();
            this.helpLink = new LinkLabel();
            this.mailboxPanel = new Panel();
            this.mailboxTreeView = new TreeView();
            this.radioButton1 = new RadioButton();
            this.dateTimePicker1 = new DateTimePicker();
            this.dateTimePicker2 = new DateTimePicker();
            this.fromCheck = new CheckBox();
            this.from = new TextBox();
            this.toCheck = new CheckBox();
            this.to = new TextBox();
            this.ccCheck = new CheckBox();
            this.cc = new TextBox();
            this.bccCheck = new CheckBox();
            this.bcc = new TextBox();
            this.subCheckbox = new CheckBox();
            this.subTextbox = new TextBox();
            this.bodyCheckbox = new CheckBox();
            this.bodyTextbox = new TextBox();
            this.attachmentCheck = new CheckBox();
            this.saveSettingsButton = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.allCheckbox = new CheckBox();
            this.exportFromCheck = new CheckBox();
            this.exportToCheck = new CheckBox();
            this.exportCcCheck = new CheckBox();
            this.exportBccCheck = new CheckBox();
            this.exportSubjectCheck = new CheckBox();
            this.exportBodyCheck = new CheckBox();
            this.fieldMappingGrid = new DataGridView();
            this.fieldMappingMenu = new ContextMenuStrip();
            this.startButton = new Button();
            this.nextButton = new Button();
            this.progressBar = new ProgressBar();
            this.statusLabel = new Label();
            this.saveFileDialog = new SaveFileDialog();
            this.emlFolderBrowser = new FolderBrowserDialog();
            this.c7692e9db318b138f8c0d7755c25ee615 = new CheckBox();
            this.cd93a43d56f81895ddb949c801e160aea = new CheckBox();
            this.labelfiledb = new Label();
            this.cbAWSUpload = new CheckBox();
            this.gbAWSUpload = new GroupBox();
            this.cbUnsnapCopyAttachments = new CheckBox();
            this.panelEnableDocMerge = new Panel();
            this.cbDocMergeAttachmentEmbed = new CheckBox();
            this.cbDocMergeIncludeEmailMetadata = new CheckBox();
            this.checkBoxAttachmentEmbeddedInDoc = new CheckBox();
            this.groupBoxEvent = new GroupBox();
            this.chkbExcelOutputTypeSingle = new CheckBox();
            this.chkbExcelOutputTypeCombined = new CheckBox();
            this.chkbExcelOutputSheetSplitPerBO = new CheckBox();
            this.chkbCombinedExcelByUser = new CheckBox();
            this.chkbExcelOutputOption5 = new CheckBox();
            this.chkbExcelOutputOption6 = new CheckBox();
            this.chkbExcelOutputOption7 = new CheckBox();
            this.c746d10cbef4b6b126b61ceedca9fb028 = new Panel();
            this.ce50da94d702252d2366f6b058ce91f9e = new Panel();
            this.c0b1ae00787ba58c3bd7afb61ba05bc7d = new Panel();
            this.c2674bf47040a4c8f1d5f1257b7a17e0e = new Panel();
            this.c707a41c596f657362ca73eccc3e52fd2 = new Panel();
            this.c83c67a356b7a1372063192b2fb57b69e = new Panel();
            this.cd4f914739538fb3babd2a8a0363ae36f = new Panel();
            this.c531eb943a6bce4f1ed1c067e29fa5197 = new Panel();
            this.c0671080e56788eab6bc51d00ca128d7c = new Panel();
            this.cf019d92827414d9a05a8293f35e27de4 = new Panel();
            //
            // ConnectionWorker
            //
            this.ConnectionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ConnectionWorker_DoWork);
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.fileOptionsTab);
            this.tabControl1.Controls.Add(this.Verification);
            this.tabControl1.Controls.Add(this.filterTab);
            this.tabControl1.Controls.Add(this.exportTab);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Size = new System.Drawing.Size(600, 400);
            //
            // fileOptionsTab
            //
            this.fileOptionsTab.Controls.Add(this.outputLabel);
            this.fileOptionsTab.Controls.Add(this.outputComboBox);
            this.fileOptionsTab.Controls.Add(this.sourceFolderButton);
            this.fileOptionsTab.Controls.Add(this.checkBoxIncludeSubFolders);
            this.fileOptionsTab.Controls.Add(this.panelOutputFolder);
            this.fileOptionsTab.Controls.Add(this.userNameLabel);
            this.fileOptionsTab.Controls.Add(this.userNameTextBox);
            this.fileOptionsTab.Controls.Add(this.passwordLabel);
            this.fileOptionsTab.Controls.Add(this.passwordTextBox);
            this.fileOptionsTab.Controls.Add(this.serverLabel);
            this.fileOptionsTab.Controls.Add(this.serverPanel);
            this.fileOptionsTab.Controls.Add(this.portLabel);
            this.fileOptionsTab.Controls.Add(this.portPanel);
            this.fileOptionsTab.Controls.Add(this.domainbaseCheckbox);
            this.fileOptionsTab.Controls.Add(this.administratorNoteLabel);
            this.fileOptionsTab.Controls.Add(this.labelOptionTitle);
            this.fileOptionsTab.Controls.Add(this.labelOptionDescription);
            this.fileOptionsTab.Controls.Add(this.helpLink);
            this.fileOptionsTab.Controls.Add(this.mailboxPanel);
            this.fileOptionsTab.Text = "File Options";
            //
            // outputLabel
            //
            this.outputLabel.Location = new System.Drawing.Point(10, 13);
            this.outputLabel.Size = new System.Drawing.Size(120, 20);
            this.outputLabel.Text = "Output";
            //
            // outputComboBox
            //
            this.outputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outputComboBox.Items.AddRange(new object[] {
            "", "", "", "", "", "MSG", "", "", "", "",
            "", "", "", "", "Gmail", "Yahoo Mail", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "",
            "Office 365", "Office 365 (modern authentication)", "Exchange Server 2010/2013", "Exchange Server 2016 and later", "G Suite", "Zoho Mail", "Amazon WorkMail", "IMAP Server"});
            this.outputComboBox.Location = new System.Drawing.Point(140, 10);
            this.outputComboBox.Size = new System.Drawing.Size(300, 21);
            this.outputComboBox.SelectedIndexChanged += new EventHandler(this.outputComboBox_SelectedIndexChanged);
            //
            // sourceFolderButton
            //
            this.sourceFolderButton.Location = new System.Drawing.Point(10, 40);
            this.sourceFolderButton.Size = new System.Drawing.Size(570, 25);
            this.sourceFolderButton.Text = "Choose the folder of the XML files...";
            this.sourceFolderButton.Click += new EventHandler(this.sourceFolderButton_Click);
            //
            // checkBoxIncludeSubFolders
            //
            this.checkBoxIncludeSubFolders.Location = new System.Drawing.Point(10, 70);
            this.checkBoxIncludeSubFolders.Size = new System.Drawing.Size(300, 20);
            this.checkBoxIncludeSubFolders.Text = "Include subfolders";
            //
            // panelOutputFolder
            //
            this.panelOutputFolder.Controls.Add(this.outputFolderTextBox);
            this.panelOutputFolder.Controls.Add(this.btnOutputfolder);
            this.panelOutputFolder.Controls.Add(this.emlCheck);
            this.panelOutputFolder.Location = new System.Drawing.Point(10, 100);
            this.panelOutputFolder.Size = new System.Drawing.Size(570, 60);
            this.outputFolderTextBox.Location = new System.Drawing.Point(0, 2);
            this.outputFolderTextBox.Size = new System.Drawing.Size(470, 20);
            this.btnOutputfolder.Location = new System.Drawing.Point(480, 0);
            this.btnOutputfolder.Size = new System.Drawing.Size(90, 25);
            this.btnOutputfolder.Text = "Destination...";
            this.btnOutputfolder.Click += new EventHandler(this.BrowseDestination_Click);
            this.emlCheck.Location = new System.Drawing.Point(0, 32);
            this.emlCheck.Size = new System.Drawing.Size(400, 20);
            this.emlCheck.Text = "New folder on the Desktop";
            this.emlCheck.CheckedChanged += new EventHandler(this.emlCheck_CheckedChanged);
            //
            // user name, password, server and port
            //
            this.userNameLabel.Location = new System.Drawing.Point(10, 103);
            this.userNameLabel.Size = new System.Drawing.Size(200, 20);
            this.userNameLabel.Text = "User name";
            this.userNameTextBox.Location = new System.Drawing.Point(220, 100);
            this.userNameTextBox.Size = new System.Drawing.Size(250, 20);
            this.passwordLabel.Location = new System.Drawing.Point(10, 133);
            this.passwordLabel.Size = new System.Drawing.Size(200, 20);
            this.passwordLabel.Text = "Password";
            this.passwordTextBox.Location = new System.Drawing.Point(220, 130);
            this.passwordTextBox.Size = new System.Drawing.Size(250, 20);
            this.passwordTextBox.PasswordChar = '*';
            this.serverLabel.Location = new System.Drawing.Point(10, 163);
            this.serverLabel.Size = new System.Drawing.Size(200, 20);
            this.serverPanel.Controls.Add(this.serverTextBox);
            this.serverPanel.Location = new System.Drawing.Point(220, 160);
            this.serverPanel.Size = new System.Drawing.Size(250, 22);
            this.serverTextBox.Size = new System.Drawing.Size(250, 20);
            this.portLabel.Location = new System.Drawing.Point(10, 193);
            this.portLabel.Size = new System.Drawing.Size(200, 20);
            this.portLabel.Text = "Port";
            this.portPanel.Controls.Add(this.portTextBox);
            this.portPanel.Location = new System.Drawing.Point(220, 190);
            this.portPanel.Size = new System.Drawing.Size(80, 22);
            this.portTextBox.Size = new System.Drawing.Size(80, 20);
            //
            // domainbaseCheckbox
            //
            this.domainbaseCheckbox.Location = new System.Drawing.Point(10, 220);
            this.domainbaseCheckbox.Size = new System.Drawing.Size(200, 20);
            this.domainbaseCheckbox.Text = "List the mailboxes";
            this.administratorNoteLabel.Location = new System.Drawing.Point(220, 222);
            this.administratorNoteLabel.Size = new System.Drawing.Size(360, 30);
            //
            // labelOptionTitle, labelOptionDescription, helpLink
            //
            this.labelOptionTitle.Location = new System.Drawing.Point(10, 255);
            this.labelOptionTitle.Size = new System.Drawing.Size(280, 20);
            this.labelOptionDescription.Location = new System.Drawing.Point(10, 275);
            this.labelOptionDescription.Size = new System.Drawing.Size(280, 40);
            this.helpLink.Location = new System.Drawing.Point(10, 320);
            this.helpLink.Size = new System.Drawing.Size(100, 20);
            this.helpLink.Text = "Help";
            this.helpLink.Click += new EventHandler(this.helpLink_Click);
            //
            // mailboxPanel
            //
            this.mailboxPanel.Controls.Add(this.mailboxTreeView);
            this.mailboxPanel.Location = new System.Drawing.Point(300, 255);
            this.mailboxPanel.Size = new System.Drawing.Size(280, 110);
            this.mailboxPanel.Visible = false;
            this.mailboxTreeView.CheckBoxes = true;
            this.mailboxTreeView.Dock = DockStyle.Fill;
            //
            // Verification
            //
            this.Verification.Text = "Verification";
            //
            // filterTab
            //
            this.filterTab.Controls.Add(this.radioButton1);
            this.filterTab.Controls.Add(this.dateTimePicker1);
            this.filterTab.Controls.Add(this.dateTimePicker2);
            this.filterTab.Controls.Add(this.fromCheck);
            this.filterTab.Controls.Add(this.from);
            this.filterTab.Controls.Add(this.toCheck);
            this.filterTab.Controls.Add(this.to);
            this.filterTab.Controls.Add(this.ccCheck);
            this.filterTab.Controls.Add(this.cc);
            this.filterTab.Controls.Add(this.bccCheck);
            this.filterTab.Controls.Add(this.bcc);
            this.filterTab.Controls.Add(this.subCheckbox);
            this.filterTab.Controls.Add(this.subTextbox);
            this.filterTab.Controls.Add(this.bodyCheckbox);
            this.filterTab.Controls.Add(this.bodyTextbox);
            this.filterTab.Controls.Add(this.attachmentCheck);
            this.filterTab.Controls.Add(this.saveSettingsButton);
            this.filterTab.Text = "Filter Settings";
            this.radioButton1.Location = new System.Drawing.Point(10, 10);
            this.radioButton1.Size = new System.Drawing.Size(120, 20);
            this.radioButton1.Text = "Date range";
            this.dateTimePicker1.Location = new System.Drawing.Point(140, 10);
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker2.Location = new System.Drawing.Point(350, 10);
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 20);
            this.fromCheck.Location = new System.Drawing.Point(10, 40);
            this.fromCheck.Size = new System.Drawing.Size(120, 20);
            this.fromCheck.Text = "From";
            this.from.Location = new System.Drawing.Point(140, 40);
            this.from.Size = new System.Drawing.Size(410, 20);
            this.toCheck.Location = new System.Drawing.Point(10, 70);
            this.toCheck.Size = new System.Drawing.Size(120, 20);
            this.toCheck.Text = "To";
            this.to.Location = new System.Drawing.Point(140, 70);
            this.to.Size = new System.Drawing.Size(410, 20);
            this.ccCheck.Location = new System.Drawing.Point(10, 100);
            this.ccCheck.Size = new System.Drawing.Size(120, 20);
            this.ccCheck.Text = "Cc";
            this.cc.Location = new System.Drawing.Point(140, 100);
            this.cc.Size = new System.Drawing.Size(410, 20);
            this.bccCheck.Location = new System.Drawing.Point(10, 130);
            this.bccCheck.Size = new System.Drawing.Size(120, 20);
            this.bccCheck.Text = "Bcc";
            this.bcc.Location = new System.Drawing.Point(140, 130);
            this.bcc.Size = new System.Drawing.Size(410, 20);
            this.subCheckbox.Location = new System.Drawing.Point(10, 160);
            this.subCheckbox.Size = new System.Drawing.Size(120, 20);
            this.subCheckbox.Text = "Subject";
            this.subTextbox.Location = new System.Drawing.Point(140, 160);
            this.subTextbox.Size = new System.Drawing.Size(410, 20);
            this.bodyCheckbox.Location = new System.Drawing.Point(10, 190);
            this.bodyCheckbox.Size = new System.Drawing.Size(120, 20);
            this.bodyCheckbox.Text = "Body";
            this.bodyTextbox.Location = new System.Drawing.Point(140, 190);
            this.bodyTextbox.Size = new System.Drawing.Size(410, 20);
            this.attachmentCheck.Location = new System.Drawing.Point(10, 220);
            this.attachmentCheck.Size = new System.Drawing.Size(120, 20);
            this.attachmentCheck.Text = "Attachment";
            this.saveSettingsButton.Location = new System.Drawing.Point(10, 260);
            this.saveSettingsButton.Size = new System.Drawing.Size(160, 25);
            this.saveSettingsButton.Text = "Save settings...";
            this.saveSettingsButton.Click += new EventHandler(this.saveSettingsButton_Click);
            //
            // exportTab
            //
            this.exportTab.Controls.Add(this.allCheckbox);
            this.exportTab.Controls.Add(this.exportFromCheck);
            this.exportTab.Controls.Add(this.exportToCheck);
            this.exportTab.Controls.Add(this.exportCcCheck);
            this.exportTab.Controls.Add(this.exportBccCheck);
            this.exportTab.Controls.Add(this.exportSubjectCheck);
            this.exportTab.Controls.Add(this.exportBodyCheck);
            this.exportTab.Controls.Add(this.fieldMappingGrid);
            this.exportTab.Text = "Export Fields";
            this.allCheckbox.Location = new System.Drawing.Point(10, 10);
            this.allCheckbox.Size = new System.Drawing.Size(80, 20);
            this.allCheckbox.Text = "All";
            this.allCheckbox.CheckedChanged += new EventHandler(this.allCheckbox_CheckedChanged);
            this.exportFromCheck.Location = new System.Drawing.Point(10, 40);
            this.exportFromCheck.Size = new System.Drawing.Size(80, 20);
            this.exportFromCheck.Text = "From";
            this.exportToCheck.Location = new System.Drawing.Point(100, 40);
            this.exportToCheck.Size = new System.Drawing.Size(80, 20);
            this.exportToCheck.Text = "To";
            this.exportCcCheck.Location = new System.Drawing.Point(190, 40);
            this.exportCcCheck.Size = new System.Drawing.Size(80, 20);
            this.exportCcCheck.Text = "Cc";
            this.exportBccCheck.Location = new System.Drawing.Point(280, 40);
            this.exportBccCheck.Size = new System.Drawing.Size(80, 20);
            this.exportBccCheck.Text = "Bcc";
            this.exportSubjectCheck.Location = new System.Drawing.Point(370, 40);
            this.exportSubjectCheck.Size = new System.Drawing.Size(80, 20);
            this.exportSubjectCheck.Text = "Subject";
            this.exportBodyCheck.Location = new System.Drawing.Point(460, 40);
            this.exportBodyCheck.Size = new System.Drawing.Size(80, 20);
            this.exportBodyCheck.Text = "Body";
            //
            // fieldMappingGrid
            //
            this.fieldMappingGrid.AllowUserToAddRows = false;
            this.fieldMappingGrid.Columns.Add("column", "Column");
            this.fieldMappingGrid.Columns.Add("field", "Field");
            this.fieldMappingGrid.Rows.Add("1", "");
            this.fieldMappingGrid.Rows.Add("2", "");
            this.fieldMappingGrid.Rows.Add("3", "");
            this.fieldMappingGrid.Rows.Add("4", "");
            this.fieldMappingGrid.Rows.Add("5", "");
            this.fieldMappingGrid.Rows.Add("6", "");
            this.fieldMappingGrid.Location = new System.Drawing.Point(10, 70);
            this.fieldMappingGrid.Size = new System.Drawing.Size(560, 290);
            this.fieldMappingGrid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.fieldMappingGrid_CellMouseClick);
            //
            // fieldMappingMenu
            //
            this.fieldMappingMenu.Items.Add("From", null, new EventHandler(this.ContextMenuItem_Click));
            this.fieldMappingMenu.Items.Add("To", null, new EventHandler(this.ContextMenuItem_Click));
            this.fieldMappingMenu.Items.Add("Cc", null, new EventHandler(this.ContextMenuItem_Click));
            this.fieldMappingMenu.Items.Add("Bcc", null, new EventHandler(this.ContextMenuItem_Click));
            this.fieldMappingMenu.Items.Add("Subject", null, new EventHandler(this.ContextMenuItem_Click));
            this.fieldMappingMenu.Items.Add("Body", null, new EventHandler(this.ContextMenuItem_Click));
            this.fieldMappingMenu.Items.Add("[Clear]", null, new EventHandler(this.ContextMenuItem_Click));
            //
            // startButton
            //
            this.startButton.Location = new System.Drawing.Point(440, 440);
            this.startButton.Size = new System.Drawing.Size(80, 25);
            this.startButton.Text = "&Start";
            this.startButton.Click += new EventHandler(this.startButton_Click);
            //
            // nextButton
            //
            this.nextButton.Location = new System.Drawing.Point(530, 440);
            this.nextButton.Size = new System.Drawing.Size(80, 25);
            this.nextButton.Text = "&Next";
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            //
            // progressBar, statusLabel
            //
            this.progressBar.Location = new System.Drawing.Point(12, 418);
            this.progressBar.Size = new System.Drawing.Size(400, 15);
            this.progressBar.Visible = false;
            this.statusLabel.Location = new System.Drawing.Point(12, 440);
            this.statusLabel.Size = new System.Drawing.Size(400, 20);
            this.statusLabel.Visible = false;
            //
            // MainWindow
            //
            this.ClientSize = new System.Drawing.Size(624, 476);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusLabel);
            this.Text = this.messageTitle;
            this.FormClosing += new FormClosingEventHandler(this.MainWindow_FormClosing);
            this.outputComboBox.SelectedIndex = 5;
        }
    }
}
