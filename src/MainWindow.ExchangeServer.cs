/*
 * Connects to an Exchange server through its web service using the typed user name, password and
 * server. When mailbox listing is checked it fetches the mailbox list, and otherwise it starts the
 * conversion thread at once. Any failure shows a message box and calls ResetControls, which
 * returns the buttons, progress display and credential fields to their idle layout for the current
 * choice. StartProcessingThread and StartExchangeThread first move onto the UI thread, then lock
 * inputs, relabel the buttons and run ConvertSourceFiles on a new thread.
 */
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace XMLConverterWizard
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Blank checks use trimmed text, but the server and password are used below exactly as
		/// typed; the inner catch reports connection errors, the outer one anything else.
		/// </summary>
		public void ExchangeServerOption()
		{
			string text;
			MessageBoxButtons buttons;
			try
			{
				if (this.userNameTextBox.Text.Trim() == string.Empty || this.passwordTextBox.Text.Trim() == string.Empty || this.serverTextBox.Text.Trim() == string.Empty)
				{
					text = "Inputs not provided as expected!";
					buttons = MessageBoxButtons.OK;
					MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
					this.ResetControls();
				}
				else
				{
					try
					{
						// 0 is passed before connecting when a listing is wanted and -1 when not;
						// 1 is passed only after GetMailboxes succeeds.
						if (this.domainbaseCheckbox.Checked)
						{
							this.setCurrentExportedMailboxCountState(0);
						}
						else
						{
							this.resetExportedMailboxCountState(-1);
						}
						// TLS 1.2 replaces the current protocol flags only when they are nonzero;
						// a failure setting it is ignored so the connection attempt still goes
						// ahead.
						int securityProtocol = (int)ServicePointManager.SecurityProtocol;
						try
						{
							if (securityProtocol != 0)
							{
								ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
							}
						}
						catch
						{
						}
						string mailboxUri = "https://" + this.serverTextBox.Text + "/ews/Exchange.asmx";
						int separatorIndex = this.userNameTextBox.Text.IndexOf("\\");
						if (separatorIndex == -1)
						{
							separatorIndex = this.userNameTextBox.Text.IndexOf("/");
						}
						string domain = string.Empty;
						string userName = string.Empty;
						if (separatorIndex != -1)
						{
							domain = this.userNameTextBox.Text.Substring(0, separatorIndex);
							userName = this.userNameTextBox.Text.Substring(separatorIndex + 1);
						}
						else
						{
							userName = this.userNameTextBox.Text;
						}
						try
						{
							domain = domain.Trim();
							userName = userName.Trim();
						}
						catch
						{
						}
						// A failed connection here or in GetMailboxInfo throws into the inner
						// catch, which shows the password message.
						this.Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient(mailboxUri, userName, this.passwordTextBox.Text, domain);
						this.Client.UseSlashAsFolderSeparator = true;
						this.connectedMailboxInfo = this.Client.GetMailboxInfo();
						if (this.Client == null)
						{
							text = "Unable to connect to server, please make sure entered Password is correct!";
							buttons = MessageBoxButtons.OK;
							MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
							this.ResetControls();
							return;
						}
						this.mailboxInfo = this.connectedMailboxInfo;
						// With listing checked the method returns after GetMailboxes and sets
						// selectUser, so no conversion thread starts from this call.
						if (this.domainbaseCheckbox.Checked)
						{
							try
							{
								this.tempMailboxes = this.Client.GetMailboxes();
								this.selectUser = true;
								this.setCurrentExportedMailboxCountState(1);
								return;
							}
							catch
							{
								throw;
							}
						}
						else
						{
							this.selectUser = false;
						}
					}
					catch (Exception)
					{
						text = "Unable to connect to server, please make sure entered Password is correct!";
						buttons = MessageBoxButtons.OK;
						MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
						this.ResetControls();
						return;
					}
					// Reached only when listing is unchecked and the connection succeeded.
					this.StartExchangeThread();
				}
			}
			catch (Exception)
			{
				text = "Error while connecting to server, Password should be encrypted for exchange server version 2007 or below, please go to File -> Export ->Data -> Encrypt Password to encrypt Password using this wizard.";
				buttons = MessageBoxButtons.OK;
				MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
				this.ResetControls();
			}
		}

		/// <summary>
		/// Callable from any thread: off the UI thread it re-invokes itself through Invoke.
		/// Exceptions are swallowed, so a failure part way leaves the remaining controls as they
		/// were.
		/// </summary>
		private void ResetControls()
		{
			try
			{
				if (this.mailboxPanel.InvokeRequired)
				{
					this.Invoke(new MainWindow.ResetControlsDelegate(this.ResetControls), new object[0]);
				}
				else
				{
					// Clearing the reference does not stop a thread that is already running.
					this.conversionThread = null;
					this.startButton.Enabled = true;
					this.progressBar.Visible = false;
					this.statusLabel.Visible = false;
					this.startButton.Text = "&Start";
					this.nextButton.Text = "&Next";
					this.c794b05bf9be00c76a33c59c3d4b1fbda = false;
					this.cb3b24df62022ce245b486254589364d4 = false;
					this.sourceFolderButton.Enabled = true;
					if (this.selected_choice == 31 || this.selected_choice == 32 || this.selected_choice == 33)
					{
						if (this.domainbaseCheckbox.Checked)
						{
							this.startButton.Text = "&Apply";
						}
					}
					// These choices hide the AWS upload option and all others show it, though the
					// block below can hide it again.
					if (this.selected_choice == 0 || this.selected_choice == 5 || this.selected_choice == 12 || this.selected_choice == 13 || this.selected_choice == 21 || this.selected_choice == 23 || this.selected_choice == 24 || this.selected_choice == 26 || this.selected_choice == 27 || this.selected_choice == 28 || this.selected_choice == 29)
					{
						this.cbAWSUpload.Enabled = false;
						this.cbAWSUpload.Visible = false;
						this.gbAWSUpload.Visible = false;
					}
					else
					{
						this.cbAWSUpload.Visible = true;
						this.gbAWSUpload.Visible = true;
						this.cbAWSUpload.Enabled = true;
					}
					// For choices 14, 15 and 30–37 the client is disposed (errors, including a
					// null client, ignored) and the output folder controls give way to credential
					// fields; choice 31 hides the password row.
					if (this.selected_choice == 14 || this.selected_choice == 15 || this.selected_choice == 30 || this.selected_choice == 31 || this.selected_choice == 32 || this.selected_choice == 33 || this.selected_choice == 34 || this.selected_choice == 35 || this.selected_choice == 36 || this.selected_choice == 37)
					{
						try
						{
							this.Client.Dispose();
						}
						catch
						{
						}
						this.Client = null;
						this.outputMode = "On-Premises";
						this.cbAWSUpload.Enabled = false;
						this.cbAWSUpload.Visible = false;
						this.gbAWSUpload.Visible = false;
						this.panelOutputFolder.Visible = false;
						this.outputFolderTextBox.Visible = false;
						this.btnOutputfolder.Visible = false;
						this.userNameLabel.Visible = true;
						this.userNameTextBox.Visible = true;
						if (this.selected_choice == 31)
						{
							this.passwordLabel.Visible = false;
							this.passwordTextBox.Visible = false;
						}
						else
						{
							this.passwordLabel.Visible = true;
							this.passwordTextBox.Visible = true;
						}
						this.userNameTextBox.Enabled = true;
						this.passwordTextBox.Enabled = true;
						this.serverTextBox.Enabled = true;
						this.portTextBox.Enabled = true;
					}
					// Runs for every choice, so the output folder path is always cleared.
					this.outputFolderTextBox.Enabled = true;
					this.btnOutputfolder.Enabled = true;
					this.outputFolderTextBox.Text = "";
					this.outputFolderCreatedUnderInbox = false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Non-ToolStripItem senders are ignored. fieldMappingMenu.Tag must hold a boxed int row
		/// index or the cast throws; [Clear] empties column 1 and any other item writes its own
		/// text there.
		/// </summary>
		private void ContextMenuItem_Click(object sender, EventArgs e)
		{
			if (!(sender is ToolStripItem))
			{
				return;
			}
			ToolStripItem toolStripItem = (ToolStripItem)sender;
			if (toolStripItem.Text == "[Clear]")
			{
				this.fieldMappingGrid.Rows[(int)this.fieldMappingMenu.Tag].Cells[1].Value = "";
				return;
			}
			this.fieldMappingGrid.Rows[(int)this.fieldMappingMenu.Tag].Cells[1].Value = toolStripItem.Text;
		}

		/// <summary>
		/// Buttons are relabelled before the thread starts, so Cancel is already showing once work
		/// begins; any failure, including one from Start, resets the controls.
		/// </summary>
		private void StartProcessingThread()
		{
			try
			{
				if (this.mailboxPanel.InvokeRequired)
				{
					this.Invoke(new MainWindow.StartProcessingThreadDelegate(this.StartProcessingThread), new object[0]);
				}
				else
				{
					this.startButton.Enabled = true;
					this.conversionThread = new Thread(new ThreadStart(this.ConvertSourceFiles));
					if (this.conversionThread != null)
					{
						this.startButton.Text = "&Cancel";
						this.nextButton.Text = "&Exit";
						this.btnOutputfolder.Enabled = false;
						this.userNameTextBox.Enabled = false;
						this.passwordTextBox.Enabled = false;
					}
					this.conversionThread.Start();
				}
			}
			catch
			{
				this.ResetControls();
			}
		}

		/// <summary>
		/// Same as StartProcessingThread except that the server box is also disabled.
		/// </summary>
		private void StartExchangeThread()
		{
			try
			{
				if (this.mailboxPanel.InvokeRequired)
				{
					this.Invoke(new MainWindow.StartExchangeThreadDelegate(this.StartExchangeThread), new object[0]);
				}
				else
				{
					this.startButton.Enabled = true;
					this.conversionThread = new Thread(new ThreadStart(this.ConvertSourceFiles));
					if (this.conversionThread != null)
					{
						this.startButton.Text = "&Cancel";
						this.nextButton.Text = "&Exit";
						this.btnOutputfolder.Enabled = false;
						this.userNameTextBox.Enabled = false;
						this.passwordTextBox.Enabled = false;
						this.serverTextBox.Enabled = false;
					}
					this.conversionThread.Start();
				}
			}
			catch
			{
				this.ResetControls();
			}
		}
	}
}
