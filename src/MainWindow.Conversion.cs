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
        private void labelDatabase_Click(object sender, EventArgs e)
        {
            if (this.c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
            {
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

        private void c65205119f58533a7b2208436529876bd_Click(object sender, EventArgs e)
        {
            if (this.c65205119f58533a7b2208436529876bd.Text == StringTable.Get(5676))
            {
                this.Close();
            }
            else
            {
                this.tabControl1.SelectedIndex = (this.tabControl1.SelectedIndex + 1) % this.tabControl1.TabCount;
            }
        }

        private void cef0fba0b3089021b49a0842bbe3c7356_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog sourceFolderBrowser = new FolderBrowserDialog())
            {
                if (sourceFolderBrowser.ShowDialog() == DialogResult.OK)
                {
                    this.strSourceDirectory = sourceFolderBrowser.SelectedPath;
                    this.cef0fba0b3089021b49a0842bbe3c7356.Text = this.strSourceDirectory;
                }
            }
        }

        private void ccca73611a478f2d2dec694f1827a092e_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                this.cb7c396040c5d5daaae7c5632fea342cc.Tag = e.RowIndex;
                this.cb7c396040c5d5daaae7c5632fea342cc.Show(Cursor.Position);
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.dontDoIt = true;
        }

        private bool isLoginOk()
        {
            if (this.ConnectionWorker.IsBusy)
            {
                return false;
            }
            if (this.labelOutputFolder.Text == string.Empty)
            {
                this.labelOutputFolder.Text = DateTime.Now.ToString(StringTable.Get(3726));
            }
            this.ConnectionWorker.RunWorkerAsync();
            return true;
        }

        private bool c4a97e73e5f37d77c76a0ece524c8bd95()
        {
            return this.checkedImapLogin == this.selected_choice + "\n" + this.exchangeusernamebox.Text + "\n" + this.exchangePasswordBox.Text + "\n" + this.labelOutputFolder.Text;
        }

        private void c6603e4406ef8b39e65f629a2ac52ed2b(string folder)
        {
            this.Invoke((MethodInvoker)delegate { this.labelOutputFolder.Text = folder; });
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
            this.Invoke(new MethodInvoker(this.getmailboxparentNode.Nodes.Clear));
        }

        private void UpdateSavedCIPsView()
        {
            this.SelectedMailbox = new TreeNode(this.serverInEmailList ?? this.c832f798a9bffcacc22a84f1474e98d9d.Text);
            foreach (ExchangeMailbox mailbox in this.tempMailboxes)
            {
                this.SelectedMailbox.Nodes.Add(mailbox.EmailAddress);
            }
            this.addMailboxNode();
        }

        private void GlobalPrint(string text, bool newLine)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "XMLConverterWizard.log"), newLine ? text + Environment.NewLine : text);
        }

        // The one thread body of StartConversionThread, StartMailboxConversionThread, StartExchangeThread and
        // StartProcessingThread: converts every item of every XML file of the source folder and writes it out.
        private void cdeda19057ba47c7369a8fa3b36a189d0()
        {
            this.Cancel = false;
            int count = 0;
            bool imapOutput = this.selected_choice == 14 || this.selected_choice == 15 || (this.selected_choice >= 34 && this.selected_choice <= 37);
            bool exchangeOutput = this.selected_choice >= 30 && this.selected_choice <= 33;
            List<string> inboxes = new List<string>();
            ImapClient imapClient = null;
            string error = string.Empty;
            try
            {
                string outputFolder = string.Empty;
                bool includeSubFolders = false;
                this.Invoke((MethodInvoker)delegate
                {
                    outputFolder = this.labelOutputFolder.Text;
                    includeSubFolders = this.checkBoxIncludeSubFolders.Checked;
                    this.c23af63a0a9a0a0aef7344152401cadae.Value = 0;
                    this.c23af63a0a9a0a0aef7344152401cadae.Visible = true;
                    this.c61c71503f7719fcc52ce2c85dfa41baf.Text = string.Empty;
                    this.c61c71503f7719fcc52ce2c85dfa41baf.Visible = true;
                    if (exchangeOutput && this.selectUser)
                    {
                        foreach (TreeNode mailboxNode in this.getmailboxparentNode.Nodes[0].Nodes)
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
                    inboxes = this.selectUser ? inboxes.ConvertAll(address => this.Client.GetMailboxInfo(address).InboxUri) : new List<string> { this.mList.InboxUri };
                }
                else if (imapOutput)
                {
                    this.Invoke((MethodInvoker)delegate { this.checkedImapLogin = this.selected_choice + "\n" + this.exchangeusernamebox.Text + "\n" + this.exchangePasswordBox.Text + "\n" + outputFolder; });
                    imapClient = new ImapClient(this.ceab14c7256441091b022936086b8a49f, this.c62d0ab0e0b9d8f942930d7530c0cee14, this.ccdd9b9ba9ec8195195cd2c9b34e0a1a1, this.ca525e0d3153a694f006a8932a0909040);
                }
                else
                {
                    Directory.CreateDirectory(outputFolder);
                }
                string[] files = Directory.GetFiles(this.strSourceDirectory, "*.xml", includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                this.Invoke((MethodInvoker)delegate { this.c23af63a0a9a0a0aef7344152401cadae.Maximum = files.Length; });
                foreach (string file in files)
                {
                    this.GlobalPrint(file, true);
                    int itemNumber = 0;
                    string fileOutputFolder = Path.Combine(outputFolder, Path.GetDirectoryName(file.Substring(this.strSourceDirectory.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
                    if (!imapOutput && !exchangeOutput)
                    {
                        Directory.CreateDirectory(fileOutputFolder);
                    }
                    XmlTextReader reader = new XmlTextReader(file);
                    try
                    {
                        while (!this.dontDoIt && !this.Cancel && reader.Read())
                        {
                            while (!this.dontDoIt && !this.Cancel && reader.NodeType == XmlNodeType.Element && reader.Depth == 1 && (reader.Name == StringTable.Get(28694) || reader.Name == StringTable.Get(33758)))
                            {
                                itemNumber++;
                                string path = imapOutput || exchangeOutput ? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".msg") : Path.Combine(fileOutputFolder, Path.GetFileNameWithoutExtension(file) + StringTable.Get(5673) + itemNumber + ".msg");
                                this.ProcessMessage(ref reader, path);
                                if (!File.Exists(path))
                                {
                                    continue;
                                }
                                if (imapOutput || exchangeOutput)
                                {
                                    using (MailMessage message = MailMessage.Load(path))
                                    {
                                        File.Delete(path);
                                        if (imapOutput)
                                        {
                                            imapClient.AppendMessage(outputFolder, message);
                                        }
                                        foreach (string inbox in inboxes)
                                        {
                                            this.Client.AppendMessage(inbox, message);
                                        }
                                    }
                                }
                                count++;
                                this.Invoke((MethodInvoker)delegate { this.c61c71503f7719fcc52ce2c85dfa41baf.Text = count + " converted"; });
                            }
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                    this.Invoke((MethodInvoker)delegate { this.c23af63a0a9a0a0aef7344152401cadae.Value++; });
                }
            }
            catch (Exception ex)
            {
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
            if (this.dontDoIt)
            {
                return;
            }
            this.Invoke((MethodInvoker)delegate { MessageBox.Show((count + " items converted. " + error).Trim(), this.messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information); });
            this.resetExportedMailboxCountState(-1);
            this.ResetControls();
        }
    }
}
