namespace XMLConverterWizard
{
    public partial class MainWindow: System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks advanced file path with mailbox folders
        /// </summary>
        #region file path and folder check for IMAP
        public void GmailOption()  
        {
            bool skipFolderCheck = c4a97e73e5f37d77c76a0ece524c8bd95();
            if (skipFolderCheck)
            {
                c3e52c22dee12a59b5beed812732e39b1 = 1;
                StartMailboxConversionThread();
            }
            else
            {
                Aspose.Email.Clients.Imap.ImapClient imapclient = null;
                c3e52c22dee12a59b5beed812732e39b1 = 0;
                try
                {
                    if ((exchangeusernamebox.Text.Trim() == string.Empty) || (exchangePasswordBox.Text.Trim() == string.Empty))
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
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(allowmessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        ResetControls();
                        return;
                    }
                    string inbox = labelOutputFolder.Text;
                    try
                    {
                        resetExportedMailboxCountState(-1);
                        string subpath = string.Empty;
                        if ((selected_choice == 14) || (selected_choice == 34))
                        {
                            subpath = StringTable.Get(22917);
                            ceab14c7256441091b022936086b8a49f = StringTable.Get(22938);
                            c62d0ab0e0b9d8f942930d7530c0cee14 =993;
                        }
                        else
                            if (selected_choice == 15)
                            {
                                subpath = StringTable.Get(22967);
                                ceab14c7256441091b022936086b8a49f = StringTable.Get(22988);
                                c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                            }
                            else
                                if (selected_choice == 35)
                                {
                                    subpath = "";
                                    ceab14c7256441091b022936086b8a49f = StringTable.Get(23027);
                                    c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                                }
                                else
                                    if (selected_choice == 36)
                                    {
                                        subpath = "";
                                        ceab14c7256441091b022936086b8a49f = StringTable.Get(23084);
                                        c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                                    }
                                    else if (selected_choice == 37)
                                    {
                                        if ((c832f798a9bffcacc22a84f1474e98d9d.Text.Trim() == string.Empty) || (c061231ba6f1805ddd18797dbec2a3523.Text.Trim() == string.Empty) || !int.TryParse(c061231ba6f1805ddd18797dbec2a3523.Text, out c62d0ab0e0b9d8f942930d7530c0cee14))
                                        {
                                            string allowmessage = string.Empty;
                                            if(c832f798a9bffcacc22a84f1474e98d9d.Text.Trim() == string.Empty)
                                                allowmessage = StringTable.Get(23147);
                                            else
                                                allowmessage = StringTable.Get(23204);
                                            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(allowmessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                            ResetControls();
                                            return;
                                        }
                                        subpath = "";
                                        ceab14c7256441091b022936086b8a49f = c832f798a9bffcacc22a84f1474e98d9d.Text;
                                        bool bl = int.TryParse(c061231ba6f1805ddd18797dbec2a3523.Text, out c62d0ab0e0b9d8f942930d7530c0cee14);
                                    }
                        ccdd9b9ba9ec8195195cd2c9b34e0a1a1 = exchangeusernamebox.Text;
                        ca525e0d3153a694f006a8932a0909040 = exchangePasswordBox.Text;
                        string loginid = ccdd9b9ba9ec8195195cd2c9b34e0a1a1;
                        if (ccdd9b9ba9ec8195195cd2c9b34e0a1a1.ToLower().Trim().Contains(subpath))
                        { imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, loginid, ca525e0d3153a694f006a8932a0909040); }
                        else
                        {
                            imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, loginid + subpath, ca525e0d3153a694f006a8932a0909040);
                            loginid = loginid + subpath;
                        }
                        imapclient.Timeout = 40000;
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
                                c6603e4406ef8b39e65f629a2ac52ed2b(inbox);
                                cb3221093b3579ea6bfd83ff5b043441e = true;
                            }
                        }
                        imapclient.Dispose();
                        ccdd9b9ba9ec8195195cd2c9b34e0a1a1 = loginid;
                    }
                    catch (System.Exception ex)
                    {
                        if (selected_choice == 35)
                        {
                            ceab14c7256441091b022936086b8a49f = StringTable.Get(25004);
                            c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                        }
                        else
                            if (selected_choice == 36)
                            {
                                ceab14c7256441091b022936086b8a49f = StringTable.Get(23269);
                                c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                            }
                        try
                        {
                            inbox = labelOutputFolder.Text;
                            imapclient?.Dispose();
                            imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, ccdd9b9ba9ec8195195cd2c9b34e0a1a1, ca525e0d3153a694f006a8932a0909040);
                            imapclient.Timeout = 15000;
                            Aspose.Email.Clients.Imap.ImapFolderInfo folderInfo = imapclient.GetFolderInfo(StringTable.Get(25061));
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
                                    c6603e4406ef8b39e65f629a2ac52ed2b(inbox);
                                    cb3221093b3579ea6bfd83ff5b043441e = true;
                                }
                            }
                            imapclient.Dispose();
                        }
                        catch
                        {
                            imapclient?.Dispose();
                            if (selected_choice != 36)
                            {
                                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                string errormessage = string.Empty;
                                if ((selected_choice == 14) || (selected_choice == 34))
                                {
                                    errormessage = StringTable.Get(23395);
                                    System.Windows.Forms.DialogResult drr = System.Windows.Forms.MessageBox.Show(errormessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.Get(23861)));
                                }
                                else
                                    if (selected_choice == 15)
                                    {
                                        System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(StringTable.Get(23960), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        System.Diagnostics.Process.Start(StringTable.Get(24466));
                                    }
                                    else
                                        if (selected_choice == 35 || selected_choice == 36 || selected_choice == 37)
                                        {
                                            System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(StringTable.Get(24587), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        }
                                ResetControls();
                                return;
                            }
                            ceab14c7256441091b022936086b8a49f = StringTable.Get(23332);
                            c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                            try
                            {
                                inbox = labelOutputFolder.Text;
                                imapclient?.Dispose();
                                imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, ccdd9b9ba9ec8195195cd2c9b34e0a1a1, ca525e0d3153a694f006a8932a0909040);
                                imapclient.Timeout = 15000;
                                Aspose.Email.Clients.Imap.ImapFolderInfo folderInfo = imapclient.GetFolderInfo(StringTable.Get(25061));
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
                                        c6603e4406ef8b39e65f629a2ac52ed2b(inbox);
                                        cb3221093b3579ea6bfd83ff5b043441e = true;
                                    }
                                }
                                imapclient.Dispose();
                            }
                            catch
                            {
                                imapclient?.Dispose();
                                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                string errormessage = string.Empty;
                                if ((selected_choice == 14) || (selected_choice == 34))
                                {
                                    errormessage = StringTable.Get(23395);
                                    System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(errormessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.Get(23861)));
                                }
                                else
                                    if (selected_choice == 15)
                                    {
                                        System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(StringTable.Get(23960), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        System.Diagnostics.Process.Start(StringTable.Get(24466));
                                    }
                                    else
                                        if (selected_choice == 35 || selected_choice == 36 || selected_choice == 37)
                                        {
                                            System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(StringTable.Get(24587), messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        }
                                ResetControls();
                                return;
                            }
                        }
                    }
                    StartMailboxConversionThread();
                }
                catch (System.Exception ex)
                {
                    string allowmessage = StringTable.Get(22100);
                    System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(allowmessage, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    ResetControls();
                }
            }
        }
        #endregion

        #region Common events 
        private void StartConversionThread()
        {
            try
            {
                if (ce9c2285d7b807f1060df8f35eabbfde7.InvokeRequired == true) { ccb6e5ab2bb28d9911d1a9108d3be61d0 ccbd = new ccb6e5ab2bb28d9911d1a9108d3be61d0(StartConversionThread); object invokeResult = this.Invoke(ccbd, new object[] { }); }
                else
                {
                    labelDatabase.Enabled = true;
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed = new System.Threading.Thread(new System.Threading.ThreadStart(cdeda19057ba47c7369a8fa3b36a189d0));
                    if (c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
                    {
                        labelDatabase.Text = StringTable.Get(3073);
                        c65205119f58533a7b2208436529876bd.Text = StringTable.Get(5676);
                        btnOutputfolder.Enabled = false;
                        exchangeusernamebox.Enabled = false;
                        exchangePasswordBox.Enabled = false;
                        c832f798a9bffcacc22a84f1474e98d9d.Enabled = false;
                        c061231ba6f1805ddd18797dbec2a3523.Enabled = false;
                    }                            
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed.Start();
                }
            }
            catch
            {
                ResetControls();
            }
        }
        private void StartMailboxConversionThread()
        {
            try
            {
                if (ce9c2285d7b807f1060df8f35eabbfde7.InvokeRequired == true)
                {
                    cb31c9814ae14890bc30c7e98eb5756a0 ccbd = new cb31c9814ae14890bc30c7e98eb5756a0(StartMailboxConversionThread);
                    this.Invoke(ccbd, new object[] { });
                }
                else
                {
                    labelDatabase.Enabled = true;
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed = new System.Threading.Thread(new System.Threading.ThreadStart(cdeda19057ba47c7369a8fa3b36a189d0));
                    if (c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
                    {
                        labelDatabase.Text = StringTable.Get(3073);
                        c65205119f58533a7b2208436529876bd.Text = StringTable.Get(5676);
                        btnOutputfolder.Enabled = false;
                        exchangeusernamebox.Enabled = false;
                        exchangePasswordBox.Enabled = false;
                        c832f798a9bffcacc22a84f1474e98d9d.Enabled = false;
                        c061231ba6f1805ddd18797dbec2a3523.Enabled = false;
                    }
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed.Start();
                }
            }
            catch
            {
                ResetControls();
            }
        }
        private void ConnectionWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                bool thunderbirdfileselect = (selected_choice != 14) && (selected_choice != 15) && (selected_choice != 34) && (selected_choice != 35) && (selected_choice != 36) && (selected_choice != 37);
                if (!thunderbirdfileselect)
                {
                    if (!c7692e9db318b138f8c0d7755c25ee615.Checked) { GmailOption(); }
                    else GmailOption();
                }
                else
                {
                    if ((selected_choice == 30) || (selected_choice == 31)) { getMailsButton_Click(sender, e); }
                    else
                        if ((selected_choice == 32) || (selected_choice == 33)) { ExchangeServerOption(); }
                }
            }
            catch { }
        }
        private void BrowseDestination_Click(object sender, System.EventArgs e)
        {
            if ((selected_choice != 0) && (selected_choice != 23))
            {
                if (emlFolderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.DateTime dtm = System.DateTime.Now;
                    string timestamp = dtm.ToString(StringTable.Get(3726));
                    string path = emlFolderBrowser.SelectedPath;
                    if (strConversionType != StringTable.Get(3198))
                        path += StringTable.Get(5670) + strConversionType;
                    else
                        path += StringTable.Get(5670) + strConversionType + StringTable.Get(5673) + timestamp;
                    if ((selected_choice == 26) || (selected_choice == 27))
                    {
                        path = emlFolderBrowser.SelectedPath;
                        labelOutputFolder.Text = path;
                        sNotesDBPath = path;
                    }
                    else
                    {
                        System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(path);
                        labelOutputFolder.Text = path;
                    }
                    gInput = StringTable.Get(5685);
                }
            }
            else
            {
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
                        labelOutputFolder.Text = saveFileDialog.FileName;
                        gInput = StringTable.Get(5775);
                        saveFileDialog.FileName = path;
                    }
                }
                else
                {
                    if (selected_choice == 23)
                    {
                        System.DateTime dtm = System.DateTime.Now;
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
                            labelOutputFolder.Text = saveFileDialog.FileName;
                            gInput = StringTable.Get(5775);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
