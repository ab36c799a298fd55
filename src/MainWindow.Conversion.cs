/*
 * Runs the wizard's start, next, folder and mapping-menu handlers, and converts XML dumps on a
 * worker thread. startButton_Click either cancels a running thread or starts an Exchange export, a
 * login or a direct conversion, depending on exportedMailboxCountState and selected_choice.
 * ConvertSourceFiles reads the form's settings through Invoke and picks IMAP, Exchange or .msg
 * files as the output. It then streams every XML file below the source folder through
 * ProcessMessage. The form and worker share the Cancel and windowClosing flags, which the worker
 * polls before each node, and checkedImapLogin, which IsImapLoginChecked compares against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Aspose.Email;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Imap;

namespace XMLConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// The tests run in order: a live conversionThread makes the click a cancel; state 1 starts
        /// the Exchange export; choices 14, 15 and 30 to 37 log in first; any other choice, such as
        /// 5, converts at once.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            if (this.conversionThread != null)
            {
                // This only raises the flag. The worker tests it before each node it reads, so the
                // run stops after the current item and still reports its count.
                this.Cancel = true;
            }
            else if (this.exportedMailboxCountState == 1)
            {
                this.StartExchangeThread();
            }
            else if (this.selected_choice == 14 || this.selected_choice == 15 || (this.selected_choice >= 30 && this.selected_choice <= 37))
            {
                this.loginButton_Click(sender, e);
            }
            else
            {
                this.StartConversionThread();
            }
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            if (this.nextButton.Text == StringTable.Get(5676))
            {
                this.Close();
            }
            else
            {
                // Moves to the next tab and wraps round: with four tabs, index 3 gives (3 + 1) % 4
                // = 0.
                this.tabControl1.SelectedIndex = (this.tabControl1.SelectedIndex + 1) % this.tabControl1.TabCount;
            }
        }

        private void sourceFolderButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog sourceFolderBrowser = new FolderBrowserDialog())
            {
                if (sourceFolderBrowser.ShowDialog() == DialogResult.OK)
                {
                    this.strSourceDirectory = sourceFolderBrowser.SelectedPath;
                    this.sourceFolderButton.Text = this.strSourceDirectory;
                }
            }
        }

        private void fieldMappingGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // Header clicks have RowIndex -1 and open nothing. The clicked row's index rides
                // on the menu's Tag.
                this.fieldMappingMenu.Tag = e.RowIndex;
                this.fieldMappingMenu.Show(Cursor.Position);
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When this is set, the worker stops reading and skips its message box and control
            // reset, which would otherwise touch a closing form.
            this.windowClosing = true;
        }

        private bool StartLoginWorker()
        {
            // A second start while connecting returns false rather than calling RunWorkerAsync,
            // which throws on a busy BackgroundWorker.
            if (this.ConnectionWorker.IsBusy)
            {
                return false;
            }
            if (this.outputFolderTextBox.Text == string.Empty)
            {
                this.outputFolderTextBox.Text = DateTime.Now.ToString(StringTable.Get(3726));
            }
            this.ConnectionWorker.RunWorkerAsync();
            return true;
        }

        private bool IsImapLoginChecked()
        {
            // True only when the choice, user name, password and output folder, joined by
            // newlines, equal what the last IMAP run stored in checkedImapLogin.
            return this.checkedImapLogin == this.selected_choice + "\n" + this.userNameTextBox.Text + "\n" + this.passwordTextBox.Text + "\n" + this.outputFolderTextBox.Text;
        }

        private void SetImapOutputFolder(string folder)
        {
            this.Invoke((MethodInvoker)delegate { this.outputFolderTextBox.Text = folder; });
        }

        private void setCurrentExportedMailboxCountState(int state)
        {
            this.exportedMailboxCountState = state;
            if (state == 1)
            {
                this.SwitchUI(4);
            }
        }

        private void resetExportedMailboxCountState(int state)
        {
            this.exportedMailboxCountState = state;
            // ConvertSourceFiles calls this with -1 from its worker thread, hence the Invoke. Any
            // state other than 1 keeps the next start off the Exchange path.
            this.Invoke(new MethodInvoker(this.mailboxTreeView.Nodes.Clear));
        }

        private void UpdateMailboxTreeView()
        {
            // ConvertSourceFiles later collects the checked children of the tree's first root
            // node.
            this.serverNode = new TreeNode(this.serverInEmailList ?? this.serverTextBox.Text);
            foreach (ExchangeMailbox mailbox in this.tempMailboxes)
            {
                this.serverNode.Nodes.Add(mailbox.EmailAddress);
            }
            this.addMailboxNode();
        }

        private void GlobalPrint(string text, bool newLine)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "XMLConverterWizard.log"), newLine ? text + Environment.NewLine : text);
        }

        // The one thread body of StartConversionThread, StartMailboxConversionThread, StartExchangeThread and
        // StartProcessingThread: converts every item of every XML file of the source folder and writes it out.
        private void ConvertSourceFiles()
        {
            this.Cancel = false;
            int count = 0;
            // Choices 14, 15 and 34 to 37 append to an IMAP folder, 30 to 33 append to Exchange
            // inboxes, and anything else writes .msg files. For example, 32 is Exchange only.
            bool imapOutput = this.selected_choice == 14 || this.selected_choice == 15 || (this.selected_choice >= 34 && this.selected_choice <= 37);
            bool exchangeOutput = this.selected_choice >= 30 && this.selected_choice <= 33;
            List<string> inboxes = new List<string>();
            ImapClient imapClient = null;
            string error = string.Empty;
            try
            {
                string outputFolder = string.Empty;
                bool includeSubFolders = false;
                // Controls belong to the UI thread, so a single blocking Invoke copies the
                // settings into locals before the next line reads them.
                this.Invoke((MethodInvoker)delegate
                {
                    outputFolder = this.outputFolderTextBox.Text;
                    includeSubFolders = this.checkBoxIncludeSubFolders.Checked;
                    this.progressBar.Value = 0;
                    this.progressBar.Visible = true;
                    this.statusLabel.Text = string.Empty;
                    this.statusLabel.Visible = true;
                    if (exchangeOutput && this.selectUser)
                    {
                        // With an empty tree, Nodes[0] throws and the run ends in the catch below.
                        foreach (TreeNode mailboxNode in this.mailboxTreeView.Nodes[0].Nodes)
                        {
                            if (mailboxNode.Checked)
                            {
                                inboxes.Add(mailboxNode.Text);
                            }
                        }
                    }
                });
                if (exchangeOutput)
                {
                    // Each checked address costs one GetMailboxInfo call to get its inbox URI.
                    // Without selectUser, only the logged-in mailbox's inbox is used.
                    inboxes = this.selectUser ? inboxes.ConvertAll(address => this.Client.GetMailboxInfo(address).InboxUri) : new List<string> { this.mailboxInfo.InboxUri };
                }
                else if (imapOutput)
                {
                    this.Invoke((MethodInvoker)delegate { this.checkedImapLogin = this.selected_choice + "\n" + this.userNameTextBox.Text + "\n" + this.passwordTextBox.Text + "\n" + outputFolder; });
                    imapClient = new ImapClient(this.imapHost, this.imapPort, this.imapLogin, this.imapPassword);
                }
                else
                {
                    Directory.CreateDirectory(outputFolder);
                }
                // An empty folder skips the loop and reports 0 items converted.
                string[] files = Directory.GetFiles(this.strSourceDirectory, "*.xml", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                this.Invoke((MethodInvoker)delegate { this.progressBar.Maximum = files.Length; });
                foreach (string file in files)
                {
                    this.GlobalPrint(file, true);
                    int itemNumber = 0;
                    // Mirrors the file's place below the source folder. With source C:\in, the
                    // file C:\in\first\dump.xml cuts to first\dump.xml, whose directory is first,
                    // so its items go to outputFolder\first. A top-level file gives an empty
                    // directory, so outputFolder itself.
                    string fileOutputFolder = Path.Combine(outputFolder, Path.GetDirectoryName(file.Substring(this.strSourceDirectory.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
                    if (!imapOutput && !exchangeOutput)
                    {
                        Directory.CreateDirectory(fileOutputFolder);
                    }
                    XmlTextReader reader = new XmlTextReader(file);
                    try
                    {
                        // The inner loop handles depth-1 elements named by table entries 28694 or
                        // 33758. ProcessMessage takes the reader by ref and may move it, so the
                        // inner test runs again before the next Read; an item starting where the
                        // last one ended is therefore not skipped.
                        while (!this.windowClosing && !this.Cancel && reader.Read())
                        {
                            while (!this.windowClosing && !this.Cancel && reader.NodeType == XmlNodeType.Element && reader.Depth == 1 && (reader.Name == StringTable.Get(28694) || reader.Name == StringTable.Get(33758)))
                            {
                                itemNumber++;
                                // For IMAP and Exchange output the .msg is only a step, so it goes
                                // to a unique temp file.
                                string path = imapOutput || exchangeOutput ? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".msg") : Path.Combine(fileOutputFolder, Path.GetFileNameWithoutExtension(file) + StringTable.Get(5673) + itemNumber + ".msg");
                                this.ProcessMessage(ref reader, path);
                                // No file means nothing was saved: the item is not counted, but
                                // its number is used up, so the file names skip it.
                                if (!File.Exists(path))
                                {
                                    continue;
                                }
                                if (imapOutput || exchangeOutput)
                                {
                                    // The temp file is deleted right after loading, before any
                                    // upload.
                                    using (MailMessage message = MailMessage.Load(path))
                                    {
                                        File.Delete(path);
                                        if (imapOutput)
                                        {
                                            imapClient.AppendMessage(outputFolder, message);
                                        }
                                        // For IMAP runs inboxes is empty, so this only appends for
                                        // Exchange, once per target inbox.
                                        foreach (string inbox in inboxes)
                                        {
                                            this.Client.AppendMessage(inbox, message);
                                        }
                                    }
                                }
                                count++;
                                this.Invoke((MethodInvoker)delegate { this.statusLabel.Text = count + " converted"; });
                            }
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                    // After a cancel, the remaining files are still looped over without reading
                    // any item, and each one still steps the bar.
                    this.Invoke((MethodInvoker)delegate { this.progressBar.Value++; });
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run. The full text goes to the log and only the
                // message to the user, beside the count already reached.
                this.GlobalPrint(ex.ToString(), true);
                error = ex.Message;
            }
            finally
            {
                if (imapClient != null)
                {
                    imapClient.Dispose();
                }
            }
            this.GlobalPrint(count + " items converted", true);
            // A closing window gets no message box and no reset.
            if (this.windowClosing)
            {
                return;
            }
            // Trim drops the trailing space when error is empty, giving "3 items converted."
            this.Invoke((MethodInvoker)delegate { MessageBox.Show((count + " items converted. " + error).Trim(), this.messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information); });
            this.resetExportedMailboxCountState(-1);
            this.ResetControls();
        }
    }
}
