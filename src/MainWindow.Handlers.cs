/*
 * Event handlers for the main form. The save-settings handler writes the chosen filter state to a
 * user-picked file as Base64 text. The Office 365 handler checks the entered credentials, then
 * either gets an OAuth token interactively (choice 31) or builds a user/password credential. It
 * tries a fixed list of EWS service URLs and keeps the first client that connects. It then either
 * loads the domain's mailbox list or starts the export thread. Smaller handlers set the output
 * path, open help links, toggle export-field checkboxes, and show message boxes above other
 * windows; all of them share form fields such as selected_choice, Client and outputMode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients;


using System.IO;
using System.Net;
using static XMLConverterWizard.MainWindow;

using System.Linq;
using Microsoft.Identity.Client;


namespace XMLConverterWizard
{
    public partial class MainWindow : Form
    {

        


        /// <summary>
        /// Builds one text record of the filter settings and saves it. The record is a header
        /// entry, then a section each for date range, from, to, cc, bcc, subject, body and
        /// attachment. Each section is a marker (entry 42163 when the filter is on, 42294 when off)
        /// followed by the separator entry 33663. Enabled text filters also add their field text
        /// and another separator. An exception anywhere outside the write step is swallowed by the
        /// outer catch with no message.
        /// </summary>
        private void saveSettingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The default file name is the current time formatted with StringTable entry 3726,
                // followed by entry 42265.
                String timeStamp = DateTime.Now.ToString(StringTable.Get(3726));
                timeStamp = timeStamp + StringTable.Get(42265);

                string suggestedFileName = timeStamp;

                /////////////////////////////////////////
                this.saveFileDialog1.FileName = suggestedFileName;
                // Only a confirmed dialog writes anything; cancelling leaves the disk untouched
                // and shows no message.
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = saveFileDialog1.FileName;

                    string dataToWrite = StringTable.Get(42079);
                    dataToWrite += StringTable.Get(33663);

                    // Each section has its own try with an empty catch, so a failure in one
                    // section keeps whatever it already appended and moves on to the next section.
                    try
                    {
                        // radioButton1 turns the date-range filter on. Both picker values are
                        // written with DateTime.ToString(), so their text follows the current
                        // culture of the machine that saves.
                        if (radioButton1.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);
                            
                            DateTime dateTime1 = dateTimePicker1.Value;
                            DateTime dateTime2 = dateTimePicker2.Value;
                            dataToWrite += dateTime1.ToString();
                            dataToWrite += StringTable.Get(33663);
                            dataToWrite += dateTime2.ToString();
                            dataToWrite += StringTable.Get(33663);
                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                           
                        }
                    
                    }
                    catch
                    {

                    }

                    try
                    {
                        // From, to, cc, bcc, subject and body all follow the same pattern: marker,
                        // separator, then the control's text and a separator only when the box is
                        // checked.
                        if (fromCheck.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);

                            dataToWrite += from.Text;
                            dataToWrite += StringTable.Get(33663);

                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        if (toCheck.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);

                            dataToWrite += to.Text;
                            dataToWrite += StringTable.Get(33663);

                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        if (ccCheck.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);

                            dataToWrite += cc.Text;
                            dataToWrite += StringTable.Get(33663);

                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        if (bccCheck.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);

                            dataToWrite += bcc.Text;
                            dataToWrite += StringTable.Get(33663);

                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        if (subCheckbox.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);

                            dataToWrite += subTextbox.Text;
                            dataToWrite += StringTable.Get(33663);

                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        if (bodyCheckbox.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);

                            dataToWrite += bodyTextbox.Text;
                            dataToWrite += StringTable.Get(33663);

                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        // The attachment section holds only the on/off marker and has no value
                        // field.
                        if (attachmentCheck.Checked == true)
                        {
                            dataToWrite += StringTable.Get(42163);
                            dataToWrite += StringTable.Get(33663);
                        }
                        else
                        {
                            dataToWrite += StringTable.Get(42294);
                            dataToWrite += StringTable.Get(33663);
                        }

                    }
                    catch
                    {

                    }

                    try
                    {
                        // The record becomes UTF-8 bytes, then Base64 text, and that text is saved
                        // as UTF-8 bytes. For example, "ab" becomes bytes 0x61 0x62, then "YWI=",
                        // so the file holds only Base64 characters. Reading it back means
                        // Base64-decoding, UTF-8-decoding, then splitting on the separator entry.
                        byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(dataToWrite);
                        dataToWrite = System.Convert.ToBase64String(toEncodeAsBytes);
                        File.WriteAllBytes(fileName, System.Text.Encoding.UTF8.GetBytes(dataToWrite));
                    }
                    catch (Exception error)
                    {
                        // A write failure is reported and returns early, so the success message
                        // below appears only after the file was written.
                        MessageBox.Show(error.Message, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }




                    String msgContent = StringTable.Get(42305);
                    MessageBox.Show(msgContent, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch
            {

            }




        }

        /// <summary>
        /// Recomputes the suggested output name and path when the EML option is toggled. Both
        /// branches set outputMode to the same entry 5775. Both also set saveFileDialog.FileName to
        /// strConversionType + entry 5673 + the current time formatted with entry 25072.
        /// </summary>
        private void emlCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (emlCheck.Checked == true)
            {
                // In the checked branch, the folder text box and the folder browser's selected
                // path are cleared first, so no earlier choice survives the toggle.
                outputFolderTextBox.Text = string.Empty;
                emlFolderBrowser.SelectedPath = string.Empty;


                // Getting the current date and time
                DateTime date = DateTime.Now;
                // Converting into human readable time format
                string item = date.ToString(StringTable.Get(25072));

                string suggestedName = strConversionType + StringTable.Get(5673) + item;

                this.saveFileDialog.FileName = suggestedName;

                ////////////////////////////////////
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                // The checked path is Desktop + entry 5670 + the suggested name, without the
                // entry-15912 suffix that the unchecked branch adds.
                folderPath += StringTable.Get(5670) + strConversionType + StringTable.Get(5673) + item;

                outputFolderTextBox.Text = folderPath;
                this.outputMode = StringTable.Get(5775);
            }
            else
            {
                this.outputMode = StringTable.Get(5775);
                // Getting the current date and time
                DateTime date = DateTime.Now;
                // Converting into human readable time format
                string item1 = date.ToString(StringTable.Get(25072));

                string suggestedName = strConversionType + StringTable.Get(5673) + item1;

                this.saveFileDialog.FileName = suggestedName;
                ////////////////////////////////////

                outputFolderTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                // The unchecked path appends entry 15912 after the suggested name, placing the
                // output beside the Desktop folder path in the same way as the checked branch.
                outputFolderTextBox.Text = outputFolderTextBox.Text + StringTable.Get(5670) + suggestedName + StringTable.Get(15912);


            }

        }

        private void loginButton_Click(object sender, EventArgs e)
        {

            // All login work is handed to StartLoginWorker; the click handler itself does nothing
            // else.
            StartLoginWorker();

        }

        private void helpLink_Click(object sender, EventArgs e)
        {

            // The help target depends on selected_choice: 15 opens entry 24466, 14 or 34 opens
            // entry 23861, and any other value opens entry 42398.
            if (selected_choice == 15)
            {
                Process.Start(new ProcessStartInfo(StringTable.Get(24466)));

            }
            else if (selected_choice == 14||selected_choice==34)
            {
                // Start the child process.
                Process.Start(new ProcessStartInfo(StringTable.Get(23861)));

            }
            else
            {
                // Start the child process.
                Process.Start(new ProcessStartInfo(StringTable.Get(42398)));

            }

        }

        /// <summary>
        /// Sets the six export-field checkboxes to the state of allCheckbox. Each assignment that
        /// changes a box's value raises that box's own CheckedChanged event.
        /// </summary>
        private void allCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (allCheckbox.Checked == true)
            {
                exportFromCheck.Checked = true;
                exportToCheck.Checked = true;
                exportCcCheck.Checked = true;
                exportBccCheck.Checked = true;

                exportSubjectCheck.Checked = true;
                exportBodyCheck.Checked = true;

            }
            else
            {
                exportFromCheck.Checked = false;
                exportToCheck.Checked = false;
                exportCcCheck.Checked = false;
                exportBccCheck.Checked = false;

                exportSubjectCheck.Checked = false;
                exportBodyCheck.Checked = false;
            }

        }

        private void addMailboxNode()
        {
            // Nodes[0] is serverNode only when the tree was empty before this Add. The second
            // Expand needs that first root to have at least one child, otherwise the indexer
            // throws.
            mailboxTreeView.Nodes.Add(serverNode);
            mailboxTreeView.Nodes[0].Expand();
            mailboxTreeView.Nodes[0].Nodes[0].Expand();
        }

        /// <summary>
        /// Has the shape of a RemoteCertificateValidationCallback: it accepts a certificate only
        /// when SslPolicyErrors is None, so any name mismatch or chain problem rejects it.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Shows a MessageBox owned by a hidden, topmost helper form so the box appears above other
        /// windows. The one- and two-argument overloads pass an empty title and the OK button to
        /// the three-argument overload, which does all the work.
        /// </summary>
        public static class TopMostMessageBox
        {
            public static DialogResult Show(string message)
            {
                return Show(message, string.Empty, MessageBoxButtons.OK);
            }

            public static DialogResult Show(string message, string title)
            {
                return Show(message, title, MessageBoxButtons.OK);
            }

            public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
            {
                // The owner is a 1x1 form placed manually, from the virtual screen bounds plus 10,
                // so that it stays out of the visible area.
                Form topmostForm = new Form();
                // We do not want anyone to see our Invisible Form even by any mistake
                topmostForm.Size = new System.Drawing.Size(1, 1);
                topmostForm.StartPosition = FormStartPosition.Manual;
                System.Drawing.Rectangle rect = SystemInformation.VirtualScreen;
                topmostForm.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
                topmostForm.Show();
                // Make it topmost
                topmostForm.Focus();
                topmostForm.BringToFront();
                // TopMost is set after Show and BringToFront; the modal box then inherits its
                // z-order from this owner.
                topmostForm.TopMost = true;

                // MessageBox.Show blocks until the user answers, so the helper form exists only
                // for the lifetime of the dialog.
                DialogResult result = MessageBox.Show(topmostForm, message, title, buttons);

                // The helper form is disposed before the result is returned.
                topmostForm.Dispose(); // clean it up all the way

                return result;
            }
        }

        /// <summary>
        /// An async void handler that connects to Exchange Web Services. Choice 31 uses interactive
        /// OAuth and needs only a user name. Other choices need both user name and password. On
        /// failure it shows a message and calls ResetControls. On success it either loads the
        /// mailbox list (domain-based mode) or calls StartExchangeThread.
        /// </summary>
        private async void Office365Option(object sender, EventArgs e)
        {
            try
            {
                // Choice 31 signs in through OAuth, so only the user name is required; it is also
                // passed to GetMailboxInfo below.
                if (selected_choice == 31 && userNameTextBox.Text.Trim() == String.Empty)
                {
                    String msgContent_credentials = StringTable.Get(47442);
                    MessageBoxButtons buttons_credentials = MessageBoxButtons.OK;
                    MessageBox.Show(msgContent_credentials, messageTitle, buttons_credentials, MessageBoxIcon.Exclamation);
                    //close the window
                    ResetControls();
                    //////


                }
                else if ((selected_choice != 31) && (passwordTextBox.Text.Trim() == String.Empty || userNameTextBox.Text.Trim() == String.Empty))
                {
                    String msgContent_credentials = StringTable.Get(47495);
                    MessageBoxButtons buttons_credentials = MessageBoxButtons.OK;
                    MessageBox.Show(msgContent_credentials, messageTitle, buttons_credentials, MessageBoxIcon.Exclamation);
                    //close the window
                    ResetControls();
                    //////


                }
                else
                {
                    try
                    {
                        // The exported-mailbox count state starts at 0 in domain-based mode and is
                        // reset to -1 otherwise. Domain-based mode later sets it to 1 once the
                        // mailbox list has loaded.
                        if (domainbaseCheckbox.Checked == true)
                        {
                            setCurrentExportedMailboxCountState(0);
                        }
                        else
                        {
                            resetExportedMailboxCountState(-1);
                        }

                        NetworkCredential cred = null;

                        // A SecurityProtocol value of 0 is SystemDefault, which is left as is. Any
                        // other value is replaced, not combined, with TLS 1.2 only, so older
                        // protocols are turned off for the whole process.
                        int securityProtocol = (int)ServicePointManager.SecurityProtocol;
                        if (securityProtocol != 0)
                        {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        }

                        if (selected_choice == 31)
                        {
                            // A public client is built from applicationId, redirect URI entry
                            // 47570 and an Azure public-cloud authority for tenant entry 47609,
                            // with authority validation on.
                            var clientApp = PublicClientApplicationBuilder
                                .Create(applicationId)
                                .WithRedirectUri(StringTable.Get(47570))
                                .WithAuthority(AzureCloudInstance.AzurePublic, StringTable.Get(47609), true)
                                .Build();

                            var scopes = new[] { StringTable.Get(33468) };

                            // This shows the sign-in window. If the user cancels or sign-in fails,
                            // MSAL throws and the catch below shows entry 48077 and resets the
                            // controls.
                            var authResult = await clientApp.AcquireTokenInteractive(scopes).ExecuteAsync();

                            var token = authResult.AccessToken;

                            // The access token is wrapped in an OAuthNetworkCredential kept in a
                            // field, and the client application is kept in
                            // PublicClientApplication.
                            oauthCredential = new OAuthNetworkCredential(token);


                            PublicClientApplication = clientApp;


                        }
                        else
                        {
                            string addressText = userNameTextBox.Text;
                            string passwordText = passwordTextBox.Text;
                            // The user/password credential uses an empty domain.
                            cred = new NetworkCredential(addressText, passwordText, "");
                        }


                        // Six candidate service URLs are tried in list order. The first one for
                        // which GetEWSClient does not throw becomes Client, and its URL is
                        // recorded in serverInEmailList.
                        List<string> serviceUrls = new List<string>();
                        serviceUrls.Add(StringTable.Get(42483));
                        serviceUrls.Add(StringTable.Get(47622));
                        serviceUrls.Add(StringTable.Get(47709));
                        serviceUrls.Add(StringTable.Get(47798));
                        serviceUrls.Add(StringTable.Get(47899));
                        serviceUrls.Add(StringTable.Get(47992));
                        for (int i = 0; i < serviceUrls.Count; i++)
                        {
                            try
                            {
                                if (selected_choice == 31)
                                {
                                    Client = EWSClient.GetEWSClient(serviceUrls[i], oauthCredential);
                                }
                                else
                                {
                                    Client = EWSClient.GetEWSClient(serviceUrls[i], cred);
                                }

                                serverInEmailList = serviceUrls[i];
                                // If every URL throws, the loop ends without assigning, and Client
                                // keeps the value it held before this handler ran.
                                break;
                            }
                            catch
                            {

                            }
                        }
                        // Client is dereferenced here, so a null Client raises an exception that
                        // the enclosing catch turns into message 48077.
                        Client.UseSlashAsFolderSeparator = true;
                        // The mailbox info is looked up for the typed user name and then copied
                        // into mailboxInfo.
                        connectedMailboxInfo = Client.GetMailboxInfo(userNameTextBox.Text);
                        if (Client == null)
                        {

                            String msgContent = StringTable.Get(48077);

                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            MessageBox.Show(msgContent, messageTitle, buttons, MessageBoxIcon.Exclamation);
                            //close the window
                            ResetControls();
                            //////
                            return;
                        }



                        mailboxInfo = connectedMailboxInfo;
                        // In domain-based mode the domain's mailboxes are fetched into
                        // tempMailboxes, selectUser is set, and the handler returns without
                        // calling StartExchangeThread. An error here is rethrown into the catch
                        // below.
                        if (domainbaseCheckbox.Checked == true)
                        {
                            try
                            {
                                // tempMailboxes will just hold a value that will populate the treeview.
                                tempMailboxes = Client.GetMailboxes();
                                selectUser = true;
                                setCurrentExportedMailboxCountState(1);
                                return;
                            }
                            catch
                            {
                                throw;
                            }

                        }
                        else
                        {
                            selectUser = false; // as read mode is switch off so no need of selecting treeview parent node
                        }
                    }
                    catch
                    {
                        // Any failure in connecting, signing in or fetching mailboxes ends here:
                        // entry 48077 is shown, the controls are reset, and the handler returns
                        // before StartExchangeThread.
                        String msgContent = StringTable.Get(48077);

                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBox.Show(msgContent, messageTitle, buttons, MessageBoxIcon.Exclamation);
                        //close the window
                        ResetControls();
                        //////
                        return;
                    }

                    // Reached only when not in domain-based mode and the connection and mailbox
                    // lookup both succeeded.
                    StartExchangeThread();

                    //////////////////////////////////////////////////////
                }
            }
            catch (Exception)
            {
                // Catches exceptions raised outside the inner try, such as from the credential
                // checks or ResetControls, and shows entry 22100 instead.
                String msgContent = StringTable.Get(22100);

                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(msgContent, messageTitle, buttons, MessageBoxIcon.Exclamation);
                //close the window
                ResetControls();
                //////
            }




        }
    }
}
