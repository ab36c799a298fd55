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
                    if ((c56e6873cb6565c5c7fe633f00dd7586e.Text.Trim() == string.Empty) || (c58cc4183ceeb82cdb252168d4ef4dbce.Text.Trim() == string.Empty))
                    {
                        string allowmessage = string.Empty;
                        if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 14)
                            allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22173);
                        else
                            if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 15)
                                allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22268);
                            else
                                if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 34)
                                    allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22363);
                                else
                                    if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 35)
                                        allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22462);
                                    else
                                        if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 36)
                                            allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22565);
                                        else
                                            if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 37)
                                                allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22680);
                        System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(allowmessage, c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        c6979497a3ba20db0d2a74ffcebb8c844();
                        return;
                    }
                    string inbox = cfb75e76d3cda7dc84d1f74b866493c67.Text;
                    try
                    {
                        ccecf1edbaf9fece5a2ae93609dc06d4b(-1);
                        string subpath = string.Empty;
                        if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 14) || (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 34))
                        {
                            subpath = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22917);
                            ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22938);
                            c62d0ab0e0b9d8f942930d7530c0cee14 =993;
                        }
                        else
                            if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 15)
                            {
                                subpath = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22967);
                                ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22988);
                                c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                            }
                            else
                                if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 35)
                                {
                                    subpath = "";
                                    ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23027);
                                    c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                                }
                                else
                                    if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 36)
                                    {
                                        subpath = "";
                                        ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23084);
                                        c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                                    }
                                    else if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 37)
                                    {
                                        if ((c832f798a9bffcacc22a84f1474e98d9d.Text.Trim() == string.Empty) || (c061231ba6f1805ddd18797dbec2a3523.Text.Trim() == string.Empty))
                                        {
                                            string allowmessage = string.Empty;
                                            if(c832f798a9bffcacc22a84f1474e98d9d.Text.Trim() == string.Empty)
                                                allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23147);
                                            else
                                                allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23204);
                                            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(allowmessage, c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                            c6979497a3ba20db0d2a74ffcebb8c844();
                                            return;
                                        }
                                        subpath = "";
                                        ceab14c7256441091b022936086b8a49f = c832f798a9bffcacc22a84f1474e98d9d.Text;
                                        bool bl = int.TryParse(c061231ba6f1805ddd18797dbec2a3523.Text, out c62d0ab0e0b9d8f942930d7530c0cee14);
                                    }
                        ccdd9b9ba9ec8195195cd2c9b34e0a1a1 = c56e6873cb6565c5c7fe633f00dd7586e.Text;
                        ca525e0d3153a694f006a8932a0909040 = c58cc4183ceeb82cdb252168d4ef4dbce.Text;
                        string loginid = ccdd9b9ba9ec8195195cd2c9b34e0a1a1;
                        if (ccdd9b9ba9ec8195195cd2c9b34e0a1a1.ToLower().Trim().Contains(subpath))
                        { imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, loginid, ca525e0d3153a694f006a8932a0909040); }
                        else
                        {
                            imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, loginid + subpath, ca525e0d3153a694f006a8932a0909040);
                            loginid = loginid + subpath;
                        }
                        imapclient.Timeout = 40000;
                        imapclient.GetFolderInfo(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(25061));
                        if (imapclient.ExistFolder(inbox) == false)
                        {
                            try
                            {
                                imapclient.CreateFolder(inbox);
                            }
                            catch
                            {
                                inbox = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24884) + inbox;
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
                        if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 35)
                        {
                            ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(25004);
                            c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                        }
                        else
                            if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 36)
                            {
                                ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23269);
                                c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                            }
                        try
                        {
                            inbox = cfb75e76d3cda7dc84d1f74b866493c67.Text;
                            imapclient.Dispose();
                            imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, ccdd9b9ba9ec8195195cd2c9b34e0a1a1, ca525e0d3153a694f006a8932a0909040);
                            imapclient.Timeout = 15000;
                            Aspose.Email.Clients.Imap.ImapFolderInfo folderInfo = imapclient.GetFolderInfo(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(25061));
                            if (imapclient.ExistFolder(inbox) == false)
                            {
                                try
                                {
                                    imapclient.CreateFolder(inbox);
                                }
                                catch
                                {
                                    inbox = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24884) + inbox;
                                    imapclient.CreateFolder(inbox);
                                    c6603e4406ef8b39e65f629a2ac52ed2b(inbox);
                                    cb3221093b3579ea6bfd83ff5b043441e = true;
                                }
                            }
                            imapclient.Dispose();
                        }
                        catch
                        {
                            if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 36)
                            {
                                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                string errormessage = string.Empty;
                                if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 14) || (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 34))
                                {
                                    errormessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23395);
                                    System.Windows.Forms.DialogResult drr = System.Windows.Forms.MessageBox.Show(errormessage, c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23861)));
                                }
                                else
                                    if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 15)
                                    {
                                        System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23960), c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        System.Diagnostics.Process.Start(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24466));
                                    }
                                    else
                                        if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 35 || cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 36 || cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 37)
                                        {
                                            System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24587), c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        }
                                c6979497a3ba20db0d2a74ffcebb8c844();
                                return;
                            }
                            ceab14c7256441091b022936086b8a49f = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23332);
                            c62d0ab0e0b9d8f942930d7530c0cee14 = 993;
                            try
                            {
                                inbox = cfb75e76d3cda7dc84d1f74b866493c67.Text;
                                imapclient.Dispose();
                                imapclient = new Aspose.Email.Clients.Imap.ImapClient(ceab14c7256441091b022936086b8a49f, c62d0ab0e0b9d8f942930d7530c0cee14, ccdd9b9ba9ec8195195cd2c9b34e0a1a1, ca525e0d3153a694f006a8932a0909040);
                                imapclient.Timeout = 15000;
                                Aspose.Email.Clients.Imap.ImapFolderInfo folderInfo = imapclient.GetFolderInfo(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(25061));
                                if (imapclient.ExistFolder(inbox) == false)
                                {
                                    try
                                    {
                                        imapclient.CreateFolder(inbox);
                                    }
                                    catch
                                    {
                                        inbox = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24884) + inbox;
                                        imapclient.CreateFolder(inbox);
                                        c6603e4406ef8b39e65f629a2ac52ed2b(inbox);
                                        cb3221093b3579ea6bfd83ff5b043441e = true;
                                    }
                                }
                                imapclient.Dispose();
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                                string errormessage = string.Empty;
                                if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 14) || (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 34))
                                {
                                    errormessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23395);
                                    System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(errormessage, c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23861)));
                                }
                                else
                                    if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 15)
                                    {
                                        System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(23960), c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        System.Diagnostics.Process.Start(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24466));
                                    }
                                    else
                                        if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 35 || cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 36 || cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 37)
                                        {
                                            System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(24587), c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        }
                                c6979497a3ba20db0d2a74ffcebb8c844();
                                return;
                            }
                        }
                    }
                    StartMailboxConversionThread();
                }
                catch (System.Exception ex)
                {
                    string allowmessage = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(22100);
                    System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(allowmessage, c1d66171a96a769979af72bfea5f68fc5, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    c6979497a3ba20db0d2a74ffcebb8c844();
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
                    cf870030c3d8433a6ca24268d4bf4b75a.Enabled = true;
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed = new System.Threading.Thread(new System.Threading.ThreadStart(cdeda19057ba47c7369a8fa3b36a189d0));
                    if (c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
                    {
                        cf870030c3d8433a6ca24268d4bf4b75a.Text = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3073);
                        c65205119f58533a7b2208436529876bd.Text = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5676);
                        c47e292ab2029467b806b70ffc84afd99.Enabled = false;
                        c56e6873cb6565c5c7fe633f00dd7586e.Enabled = false;
                        c58cc4183ceeb82cdb252168d4ef4dbce.Enabled = false;
                        c832f798a9bffcacc22a84f1474e98d9d.Enabled = false;
                        c061231ba6f1805ddd18797dbec2a3523.Enabled = false;
                    }                            
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed.Start();
                }
            }
            catch
            {
                c6979497a3ba20db0d2a74ffcebb8c844();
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
                    cf870030c3d8433a6ca24268d4bf4b75a.Enabled = true;
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed = new System.Threading.Thread(new System.Threading.ThreadStart(cdeda19057ba47c7369a8fa3b36a189d0));
                    if (c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
                    {
                        cf870030c3d8433a6ca24268d4bf4b75a.Text = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3073);
                        c65205119f58533a7b2208436529876bd.Text = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5676);
                        c47e292ab2029467b806b70ffc84afd99.Enabled = false;
                        c56e6873cb6565c5c7fe633f00dd7586e.Enabled = false;
                        c58cc4183ceeb82cdb252168d4ef4dbce.Enabled = false;
                        c832f798a9bffcacc22a84f1474e98d9d.Enabled = false;
                        c061231ba6f1805ddd18797dbec2a3523.Enabled = false;
                    }
                    c24fa05b8b61a5b8c6b86b2318d0ec3ed.Start();
                }
            }
            catch
            {
                c6979497a3ba20db0d2a74ffcebb8c844();
            }
        }
        private void ConnectionWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                bool thunderbirdfileselect = (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 14) && (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 15) && (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 34) && (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 35) && (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 36) && (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 37);
                if (!thunderbirdfileselect)
                {
                    if (!c7692e9db318b138f8c0d7755c25ee615.Checked) { GmailOption(); }
                    else IMAPOption();
                }
                else
                {
                    if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 30) || (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 31)) { Office365Option(); }
                    else
                        if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 32) || (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 33)) { ExchangeServerOption(); }
                }
            }
            catch { }
        }
        private void BrowseDestination_Click(object sender, System.EventArgs e)
        {
            if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 0) && (cdc5ed3f3eb9ae3873ff66c2f2e627e56 != 23))
            {
                if (cc3330ffad6dd31da7fbe5ee7f9b95a88.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.DateTime dtm = System.DateTime.Now;
                    string timestamp = dtm.ToString(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3726));
                    string path = cc3330ffad6dd31da7fbe5ee7f9b95a88.SelectedPath;
                    if (cab3ac4f94eb96351ac08dce21aa4b77c != A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3198))
                        path += A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5670) + cab3ac4f94eb96351ac08dce21aa4b77c;
                    else
                        path += A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5670) + cab3ac4f94eb96351ac08dce21aa4b77c + A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5673) + timestamp;
                    if ((cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 26) || (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 27))
                    {
                        path = cc3330ffad6dd31da7fbe5ee7f9b95a88.SelectedPath;
                        cfb75e76d3cda7dc84d1f74b866493c67.Text = path;
                        cb6b2e122375bcba9786991cd46d43961 = path;
                    }
                    else
                    {
                        System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(path);
                        cfb75e76d3cda7dc84d1f74b866493c67.Text = path;
                    }
                    c7df005b449847039698e7b5de386ac14 = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5685);
                }
            }
            else
            {
                if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 0)
                {
                    System.DateTime dtm = System.DateTime.Now;
                    string timestamp = dtm.ToString(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3726));
                    string path = string.Empty;
                    if (cab3ac4f94eb96351ac08dce21aa4b77c != A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3198))
                        path = cab3ac4f94eb96351ac08dce21aa4b77c;
                    else
                        path = cab3ac4f94eb96351ac08dce21aa4b77c + A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5673) + timestamp;
                    cfc59cb94363d3e8c4d2e13069ae03961.FileName = path;
                    if (cfc59cb94363d3e8c4d2e13069ae03961.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        cfb75e76d3cda7dc84d1f74b866493c67.Text = cfc59cb94363d3e8c4d2e13069ae03961.FileName;
                        c7df005b449847039698e7b5de386ac14 = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5775);
                        cfc59cb94363d3e8c4d2e13069ae03961.FileName = path;
                    }
                }
                else
                {
                    if (cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 23)
                    {
                        System.DateTime dtm = System.DateTime.Now;
                        string timestamp = dtm.ToString(A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(25072));
                        string path = string.Empty;
                        if (cab3ac4f94eb96351ac08dce21aa4b77c != A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(3198))
                            path = cab3ac4f94eb96351ac08dce21aa4b77c;
                        else
                            path = cab3ac4f94eb96351ac08dce21aa4b77c + A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5673) + timestamp;
                        cfc59cb94363d3e8c4d2e13069ae03961.FileName = path;
                        cfc59cb94363d3e8c4d2e13069ae03961.Filter = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(17389);
                        if (cfc59cb94363d3e8c4d2e13069ae03961.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            cfb75e76d3cda7dc84d1f74b866493c67.Text = cfc59cb94363d3e8c4d2e13069ae03961.FileName;
                            c7df005b449847039698e7b5de386ac14 = A.cee954033818895ed503e219356048dee.cd0baffcb02fe1632ca2183d0153185e4(5775);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
