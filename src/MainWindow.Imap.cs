/*
 * Checks an IMAP account and destination folder before a background conversion starts, and handles
 * the output-destination picker. ConnectionWorker_DoWork branches on selected_choice. Choices 14,
 * 15 and 34–37 go to ImapOption. Choices 30–33 go to the Office 365 or Exchange handlers.
 * ImapOption works out host, port and login for the choice, then connects and makes sure the
 * output folder exists. If that fails it retries with other hosts, and it starts the conversion
 * only after one attempt succeeds. The start methods move onto the UI thread, lock the input
 * controls and run ConvertSourceFiles on a new thread.
 */
namespace XMLConverterWizard
{
    public partial class MainWindow: System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks advanced file path with mailbox folders
        /// </summary>
        #region file path and folder check for IMAP
        public void ImapOption()  
        {
            // When IsImapLoginChecked returns true, no connection is tried here. A value of 1
            // records that the folder was not checked, and conversion starts at once.
            bool skipFolderCheck = IsImapLoginChecked();
            if (skipFolderCheck)
            {
                imapFolderCheckSkipped = 1;
                StartMailboxConversionThread();
            }
            else
            {
                Aspose.Email.Clients.Imap.ImapClient imapclient = null;
                // A value of 0 records that the connection and folder check below does run.
                imapFolderCheckSkipped = 0;
                try
                {
                    // A blank or whitespace-only user name or password stops before any network
                    // call. The warning text depends on selected_choice. For a choice outside 14,
                    // 15 and 34–37, the message shown is empty.
                    if ((userNameTextBox.Text.Trim() == string.Empty) || (passwordTextBox.Text.Trim() == string.Empty))
                    {
                        string allowmessage = string.Empty;
                        if (selected_choice == 14)
                            allowmessage = StringTable.Get(22173);
                        else
                            if (selected_choice == 15)
                                allowmessage = StringTable.Get(22268);
                            else
                                if (selected_choice == 34)
                                    allowmessage = StringTable.Get(22363);
                                else
                                    if (selected_choice == 35)
                                        allowmessage = StringTable.Get(22462);
                                    else
                                        if (selected_choice == 36)
                                            allowmessage = StringTable.Get(22565);
                                        else
                                            if (selected_choice == 37)
                                                allowmessage = StringTable.Get(22680);
                        System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.MessageBox.Show(allowmessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        ResetControls();
                        return;
                    }
                    // inbox starts as the typed output folder and may be replaced below by a
                    // prefixed name if creating it directly fails.
                    string inbox = outputFolderTextBox.Text;
                    try
                    {
                        // This runs before any connection attempt, so the reset happens even when
                        // every attempt below fails.
                        resetExportedMailboxCountState(-1);
                        string loginDomain = string.Empty;
                        // Choices 14 and 34 share one domain and host. Choices 15, 35 and 36 each
                        // have a fixed host, and every fixed host uses port 993. Choice 37 takes
                        // its host and port from the text boxes. For any other choice, imapHost
                        // and imapPort keep whatever values the fields already held.
                        if ((selected_choice == 14) || (selected_choice == 34))
                        {
                            loginDomain = StringTable.Get(22917);
                            imapHost = StringTable.Get(22938);
                            imapPort =993;
                        }
                        else
                            if (selected_choice == 15)
                            {
                                loginDomain = StringTable.Get(22967);
                                imapHost = StringTable.Get(22988);
                                imapPort = 993;
                            }
                            else
                                if (selected_choice == 35)
                                {
                                    loginDomain = "";
                                    imapHost = StringTable.Get(23027);
                                    imapPort = 993;
                                }
                                else
                                    if (selected_choice == 36)
                                    {
                                        loginDomain = "";
                                        imapHost = StringTable.Get(23084);
                                        imapPort = 993;
                                    }
                                    else if (selected_choice == 37)
                                    {
                                        // Choice 37 is rejected if the server is blank, the port
                                        // is blank or the port is not an integer. A blank server
                                        // gets its own message. Every port problem shares the
                                        // second message, so server "mail" with port "abc" fails
                                        // TryParse and shows that second message.
                                        if ((serverTextBox.Text.Trim() == string.Empty) || (portTextBox.Text.Trim() == string.Empty) || !int.TryParse(portTextBox.Text, out imapPort))
                                        {
                                            string allowmessage = string.Empty;
                                            if(serverTextBox.Text.Trim() == string.Empty)
                                                allowmessage = StringTable.Get(23147);
                                            else
                                                allowmessage = StringTable.Get(23204);
                                            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                            System.Windows.Forms.MessageBox.Show(allowmessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                            ResetControls();
                                            return;
                                        }
                                        loginDomain = "";
                                        imapHost = serverTextBox.Text;
                                        // The port already parsed in the check above, so this sets
                                        // imapPort to the same value again.
                                        int.TryParse(portTextBox.Text, out imapPort);
                                    }
                        imapLogin = userNameTextBox.Text;
                        imapPassword = passwordTextBox.Text;
                        string loginid = imapLogin;
                        // The domain suffix is appended only when the lower-cased, trimmed login
                        // does not already contain it. For choices 35–37 the domain is empty, and
                        // Contains("") is true, so the login is used exactly as typed. For
                        // example, login "user" with a domain that is not present connects as
                        // "user" plus the domain.
                        if (imapLogin.ToLower().Trim().Contains(loginDomain))
                        { imapclient = new Aspose.Email.Clients.Imap.ImapClient(imapHost, imapPort, loginid, imapPassword); }
                        else
                        {
                            imapclient = new Aspose.Email.Clients.Imap.ImapClient(imapHost, imapPort, loginid + loginDomain, imapPassword);
                            loginid = loginid + loginDomain;
                        }
                        // The first attempt allows 40000 ms, while the fallback attempts below
                        // allow only 15000 ms.
                        imapclient.Timeout = 40000;
                        // An exception from the constructor, this call, or the folder operations
                        // sends control to the fallback handler below instead of starting
                        // conversion.
                        imapclient.GetFolderInfo(StringTable.Get(25061));
                        // If the output folder is missing it is created. If that creation throws,
                        // the folder is created again with a string-table prefix in front of the
                        // name.
                        if (imapclient.ExistFolder(inbox) == false)
                        {
                            try
                            {
                                imapclient.CreateFolder(inbox);
                            }
                            catch
                            {
                                inbox = StringTable.Get(24884) + inbox;
                                imapclient.CreateFolder(inbox);
                                // The prefixed path is stored through SetImapOutputFolder, and the
                                // flag records where the folder was placed. If this second
                                // CreateFolder also throws, control goes to the fallback handler.
                                SetImapOutputFolder(inbox);
                                outputFolderCreatedUnderInbox = true;
                            }
                        }
                        imapclient.Dispose();
                        // imapLogin gets the domain-suffixed login only after the first attempt
                        // succeeds. When that attempt fails, the fallbacks connect with the login
                        // as typed.
                        imapLogin = loginid;
                    }
                    catch (System.Exception ex)
                    {
                        // For choices 35 and 36 the fallback switches to another fixed host. Every
                        // other choice retries the same host and port, with the shorter timeout
                        // and the unsuffixed login.
                        if (selected_choice == 35)
                        {
                            imapHost = StringTable.Get(25004);
                            imapPort = 993;
                        }
                        else
                            if (selected_choice == 36)
                            {
                                imapHost = StringTable.Get(23269);
                                imapPort = 993;
                            }
                        try
                        {
                            // inbox is reset because the failed attempt may already have added the
                            // prefix to it.
                            inbox = outputFolderTextBox.Text;
                            // The client from the failed attempt is disposed before being
                            // replaced. The null check covers a constructor that threw before
                            // assigning it.
                            imapclient?.Dispose();
                            imapclient = new Aspose.Email.Clients.Imap.ImapClient(imapHost, imapPort, imapLogin, imapPassword);
                            imapclient.Timeout = 15000;
                            imapclient.GetFolderInfo(StringTable.Get(25061));
                            if (imapclient.ExistFolder(inbox) == false)
                            {
                                try
                                {
                                    imapclient.CreateFolder(inbox);
                                }
                                catch
                                {
                                    inbox = StringTable.Get(24884) + inbox;
                                    imapclient.CreateFolder(inbox);
                                    SetImapOutputFolder(inbox);
                                    outputFolderCreatedUnderInbox = true;
                                }
                            }
                            imapclient.Dispose();
                        }
                        catch
                        {
                            imapclient?.Dispose();
                            // Only choice 36 gets a third attempt. Other choices show a message
                            // for their choice; for 14/34 and 15 they also open a string-table
                            // target with Process.Start. They then reset the form and return
                            // without starting conversion.
                            if (selected_choice != 36)
                            {
                                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                string errormessage = string.Empty;
                                if ((selected_choice == 14) || (selected_choice == 34))
                                {
                                    errormessage = StringTable.Get(23395);
                                    System.Windows.Forms.MessageBox.Show(errormessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.Get(23861)));
                                }
                                else
                                    if (selected_choice == 15)
                                    {
                                        System.Windows.Forms.MessageBox.Show(StringTable.Get(23960), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        System.Diagnostics.Process.Start(StringTable.Get(24466));
                                    }
                                    else
                                        if (selected_choice == 35 || selected_choice == 36 || selected_choice == 37)
                                        {
                                            System.Windows.Forms.MessageBox.Show(StringTable.Get(24587), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        }
                                ResetControls();
                                return;
                            }
                            // This third attempt, for choice 36 only, uses yet another fixed host
                            // on port 993 and repeats the same folder check and prefix fallback.
                            imapHost = StringTable.Get(23332);
                            imapPort = 993;
                            try
                            {
                                inbox = outputFolderTextBox.Text;
                                imapclient?.Dispose();
                                imapclient = new Aspose.Email.Clients.Imap.ImapClient(imapHost, imapPort, imapLogin, imapPassword);
                                imapclient.Timeout = 15000;
                                imapclient.GetFolderInfo(StringTable.Get(25061));
                                if (imapclient.ExistFolder(inbox) == false)
                                {
                                    try
                                    {
                                        imapclient.CreateFolder(inbox);
                                    }
                                    catch
                                    {
                                        inbox = StringTable.Get(24884) + inbox;
                                        imapclient.CreateFolder(inbox);
                                        SetImapOutputFolder(inbox);
                                        outputFolderCreatedUnderInbox = true;
                                    }
                                }
                                imapclient.Dispose();
                            }
                            catch
                            {
                                imapclient?.Dispose();
                                // If the last host also fails, choice 36 falls into the final
                                // branch and gets the shared message for choices 35–37.
                                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                string errormessage = string.Empty;
                                if ((selected_choice == 14) || (selected_choice == 34))
                                {
                                    errormessage = StringTable.Get(23395);
                                    System.Windows.Forms.MessageBox.Show(errormessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.Get(23861)));
                                }
                                else
                                    if (selected_choice == 15)
                                    {
                                        System.Windows.Forms.MessageBox.Show(StringTable.Get(23960), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        System.Diagnostics.Process.Start(StringTable.Get(24466));
                                    }
                                    else
                                        if (selected_choice == 35 || selected_choice == 36 || selected_choice == 37)
                                        {
                                            System.Windows.Forms.MessageBox.Show(StringTable.Get(24587), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        }
                                ResetControls();
                                return;
                            }
                        }
                    }
                    // This is reached only after one connection attempt succeeds, because every
                    // failure path above returns first.
                    StartMailboxConversionThread();
                }
                catch (System.Exception ex)
                {
                    // Any exception that escapes the inner handlers lands here and gets one
                    // general warning before the form is reset. This includes failures raised
                    // while showing messages or starting processes inside those handlers.
                    string allowmessage = StringTable.Get(22100);
                    System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                    System.Windows.Forms.MessageBox.Show(allowmessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    ResetControls();
                }
            }
        }
        #endregion

        #region Common events 
        /// <summary>
        /// When called from a non-UI thread, the method calls itself again through a synchronous
        /// Invoke so that controls are only touched on the UI thread. On the UI thread it builds a
        /// thread that runs ConvertSourceFiles and relabels the buttons. It disables the folder,
        /// credential, server and port controls so they cannot change during the run, then starts
        /// the thread. Any exception restores the form through ResetControls.
        /// </summary>
        private void StartConversionThread()
        {
            try
            {
                if (mailboxPanel.InvokeRequired == true) { StartConversionThreadDelegate startDelegate = new StartConversionThreadDelegate(StartConversionThread); this.Invoke(startDelegate, new object[] { }); }
                else
                {
                    // The start button stays enabled while its text is changed below.
                    startButton.Enabled = true;
                    conversionThread = new System.Threading.Thread(new System.Threading.ThreadStart(ConvertSourceFiles));
                    if (conversionThread != null)
                    {
                        startButton.Text = StringTable.Get(3073);
                        nextButton.Text = StringTable.Get(5676);
                        btnOutputfolder.Enabled = false;
                        userNameTextBox.Enabled = false;
                        passwordTextBox.Enabled = false;
                        serverTextBox.Enabled = false;
                        portTextBox.Enabled = false;
                    }                            
                    // The thread is started only after the controls are locked, so the worker
                    // never sees editable inputs.
                    conversionThread.Start();
                }
            }
            catch
            {
                ResetControls();
            }
        }
        /// <summary>
        /// ImapOption calls this method from the background worker, so the InvokeRequired check is
        /// what moves it onto the UI thread. It does the same work as StartConversionThread: it
        /// relabels the buttons, locks the inputs and starts ConvertSourceFiles on a new thread.
        /// </summary>
        private void StartMailboxConversionThread()
        {
            try
            {
                if (mailboxPanel.InvokeRequired == true)
                {
                    StartMailboxConversionThreadDelegate startDelegate = new StartMailboxConversionThreadDelegate(StartMailboxConversionThread);
                    this.Invoke(startDelegate, new object[] { });
                }
                else
                {
                    startButton.Enabled = true;
                    conversionThread = new System.Threading.Thread(new System.Threading.ThreadStart(ConvertSourceFiles));
                    if (conversionThread != null)
                    {
                        startButton.Text = StringTable.Get(3073);
                        nextButton.Text = StringTable.Get(5676);
                        btnOutputfolder.Enabled = false;
                        userNameTextBox.Enabled = false;
                        passwordTextBox.Enabled = false;
                        serverTextBox.Enabled = false;
                        portTextBox.Enabled = false;
                    }
                    // If creating or starting the thread throws, the catch below calls
                    // ResetControls to put the form back.
                    conversionThread.Start();
                }
            }
            catch
            {
                ResetControls();
            }
        }
        /// <summary>
        /// This runs on the background worker. Choices 14, 15 and 34–37 go to ImapOption. Choices
        /// 30 and 31 go to Office365Option, which also receives the worker's arguments. Choices 32
        /// and 33 go to ExchangeServerOption. Any other choice does nothing.
        /// </summary>
        private void ConnectionWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                bool notImapOutput = (selected_choice != 14) && (selected_choice != 15) && (selected_choice != 34) && (selected_choice != 35) && (selected_choice != 36) && (selected_choice != 37);
                if (!notImapOutput)
                {
                    if (!c7692e9db318b138f8c0d7755c25ee615.Checked) { ImapOption(); }
                    else ImapOption();
                }
                else
                {
                    if ((selected_choice == 30) || (selected_choice == 31)) { Office365Option(sender, e); }
                    else
                        if ((selected_choice == 32) || (selected_choice == 33)) { ExchangeServerOption(); }
                }
            }
            catch { }
        }
        /// <summary>
        /// Choices other than 0 and 23 pick a folder, while choices 0 and 23 pick a file through
        /// the save dialog. outputMode takes one of two string-table values, one after a folder is
        /// picked and one after a file is picked. A timestamp is added to the suggested name only
        /// when strConversionType equals the string at 3198.
        /// </summary>
        private void BrowseDestination_Click(object sender, System.EventArgs e)
        {
            if ((selected_choice != 0) && (selected_choice != 23))
            {
                if (emlFolderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.DateTime dtm = System.DateTime.Now;
                    string timestamp = dtm.ToString(StringTable.Get(3726));
                    string path = emlFolderBrowser.SelectedPath;
                    // The built path is the selected folder, a separator string and the conversion
                    // type. For example, folder F and a conversion type that does not match gives
                    // F plus the separator plus the type, with no timestamp.
                    if (strConversionType != StringTable.Get(3198))
                        path += StringTable.Get(5670) + strConversionType;
                    else
                        path += StringTable.Get(5670) + strConversionType + StringTable.Get(5673) + timestamp;
                    // Choices 26 and 27 discard the built path and use the selected folder as it
                    // is. No subfolder is created, and the path is also kept in sNotesDBPath.
                    if ((selected_choice == 26) || (selected_choice == 27))
                    {
                        path = emlFolderBrowser.SelectedPath;
                        outputFolderTextBox.Text = path;
                        sNotesDBPath = path;
                    }
                    else
                    {
                        // CreateDirectory creates the subfolder, along with any missing parents,
                        // before its path is shown in the text box.
                        System.IO.Directory.CreateDirectory(path);
                        outputFolderTextBox.Text = path;
                    }
                    outputMode = StringTable.Get(5685);
                }
            }
            else
            {
                // If the save dialog is cancelled, the text box and outputMode keep their earlier
                // values.
                if (selected_choice == 0)
                {
                    System.DateTime dtm = System.DateTime.Now;
                    string timestamp = dtm.ToString(StringTable.Get(3726));
                    string path = string.Empty;
                    if (strConversionType != StringTable.Get(3198))
                        path = strConversionType;
                    else
                        path = strConversionType + StringTable.Get(5673) + timestamp;
                    saveFileDialog.FileName = path;
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        outputFolderTextBox.Text = saveFileDialog.FileName;
                        outputMode = StringTable.Get(5775);
                        // The dialog's suggested name is set back to the base name after a
                        // successful choice, ready for the next time the dialog opens.
                        saveFileDialog.FileName = path;
                    }
                }
                else
                {
                    if (selected_choice == 23)
                    {
                        System.DateTime dtm = System.DateTime.Now;
                        // This uses a different timestamp format (25072) from the other branches,
                        // and a file-type filter is set before the dialog opens.
                        string timestamp = dtm.ToString(StringTable.Get(25072));
                        string path = string.Empty;
                        if (strConversionType != StringTable.Get(3198))
                            path = strConversionType;
                        else
                            path = strConversionType + StringTable.Get(5673) + timestamp;
                        saveFileDialog.FileName = path;
                        saveFileDialog.Filter = StringTable.Get(17389);
                        if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            outputFolderTextBox.Text = saveFileDialog.FileName;
                            outputMode = StringTable.Get(5775);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
