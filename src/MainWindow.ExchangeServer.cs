using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace XMLConverterWizard
{
	public partial class MainWindow : Form
	{
		public void ExchangeServerOption()
		{
			string text;
			MessageBoxButtons buttons;
			try
			{
				if (this.exchangeusernamebox.Text.Trim() == string.Empty || this.exchangePasswordBox.Text.Trim() == string.Empty || this.c832f798a9bffcacc22a84f1474e98d9d.Text.Trim() == string.Empty)
				{
					text = "Inputs not provided as expected!";
					buttons = MessageBoxButtons.OK;
					var _ = MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
					this.ResetControls();
				}
				else
				{
					try
					{
						if (this.domainbaseCheckbox.Checked)
						{
							this.setCurrentExportedMailboxCountState(0);
						}
						else
						{
							this.resetExportedMailboxCountState(-1);
						}
						int num = (int)ServicePointManager.SecurityProtocol;
						try
						{
							if (num != 0)
							{
								ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
							}
						}
						catch
						{
						}
						string username = "https://" + this.c832f798a9bffcacc22a84f1474e98d9d.Text + "/ews/Exchange.asmx";
						int num2 = this.exchangeusernamebox.Text.IndexOf("\\");
						if (num2 == -1)
						{
							num2 = this.exchangeusernamebox.Text.IndexOf("/");
						}
						string text2 = string.Empty;
						string password = string.Empty;
						if (num2 != -1)
						{
							text2 = this.exchangeusernamebox.Text.Substring(0, num2);
							password = this.exchangeusernamebox.Text.Substring(num2 + 1);
						}
						else
						{
							password = this.exchangeusernamebox.Text;
						}
						try
						{
							text2 = text2.Trim();
							password = password.Trim();
						}
						catch
						{
						}
						this.Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient(username, password, this.exchangePasswordBox.Text, text2);
						this.Client.UseSlashAsFolderSeparator = true;
						this.listUnveiled = this.Client.GetMailboxInfo();
						if (this.Client == null)
						{
							text = "Unable to connect to server, please make sure entered Password is correct!";
							buttons = MessageBoxButtons.OK;
							var _ = MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
							this.ResetControls();
							return;
						}
						this.mList = this.listUnveiled;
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
						var _ = MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
						this.ResetControls();
						return;
					}
					this.StartExchangeThread();
				}
			}
			catch (Exception)
			{
				text = "Error while connecting to server, Password should be encrypted for exchange server version 2007 or below, please go to File -> Export ->Data -> Encrypt Password to encrypt Password using this wizard.";
				buttons = MessageBoxButtons.OK;
				var _ = MessageBox.Show(text, this.messageTitle, buttons, MessageBoxIcon.Exclamation);
				this.ResetControls();
			}
		}

		private void ResetControls()
		{
			try
			{
				bool invokeRequired = this.ce9c2285d7b807f1060df8f35eabbfde7.InvokeRequired;
				if (invokeRequired)
				{
					this.Invoke(new MainWindow.c48c50776034096d542f814b4e8864570(this.ResetControls), new object[0]);
				}
				else
				{
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed = null;
					this.labelDatabase.Enabled = true;
					this.c23af63a0a9a0a0aef7344152401cadae.Visible = false;
					this.c61c71503f7719fcc52ce2c85dfa41baf.Visible = false;
					this.labelDatabase.Text = "&Start";
					this.c65205119f58533a7b2208436529876bd.Text = "&Next";
					this.c794b05bf9be00c76a33c59c3d4b1fbda = false;
					this.cb3b24df62022ce245b486254589364d4 = false;
					this.cef0fba0b3089021b49a0842bbe3c7356.Enabled = true;
					if (this.selected_choice == 31 || this.selected_choice == 32 || this.selected_choice == 33)
					{
						if (this.domainbaseCheckbox.Checked)
						{
							this.labelDatabase.Text = "&Apply";
						}
					}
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
					if (this.selected_choice == 14 || this.selected_choice == 15 || this.selected_choice == 30 || this.selected_choice == 31 || this.selected_choice == 32 || this.selected_choice == 33 || this.selected_choice == 34 || this.selected_choice == 35 || this.selected_choice == 36 || this.selected_choice == 37)
					{
						try
						{
							((IDisposable)this.Client).Dispose();
						}
						catch
						{
						}
						this.Client = null;
						this.gInput = "On-Premises";
						this.cbAWSUpload.Enabled = false;
						this.cbAWSUpload.Visible = false;
						this.gbAWSUpload.Visible = false;
						this.panelOutputFolder.Visible = false;
						this.labelOutputFolder.Visible = false;
						this.btnOutputfolder.Visible = false;
						this.labelInputfolder.Visible = true;
						this.exchangeusernamebox.Visible = true;
						if (this.selected_choice == 31)
						{
							this.labelInputFilter.Visible = false;
							this.exchangePasswordBox.Visible = false;
						}
						else
						{
							this.labelInputFilter.Visible = true;
							this.exchangePasswordBox.Visible = true;
						}
						this.exchangeusernamebox.Enabled = true;
						this.exchangePasswordBox.Enabled = true;
						this.c832f798a9bffcacc22a84f1474e98d9d.Enabled = true;
						this.c061231ba6f1805ddd18797dbec2a3523.Enabled = true;
					}
					this.labelOutputFolder.Enabled = true;
					this.btnOutputfolder.Enabled = true;
					this.labelOutputFolder.Text = "";
					this.cb3221093b3579ea6bfd83ff5b043441e = false;
				}
			}
			catch
			{
			}
		}

		private void ContextMenuItem_Click(object sender, EventArgs e)
		{
			if (!(sender is ToolStripItem))
			{
				return;
			}
			ToolStripItem toolStripItem = (ToolStripItem)sender;
			if (toolStripItem.Text == "[Clear]")
			{
				this.ccca73611a478f2d2dec694f1827a092e.Rows[(int)this.cb7c396040c5d5daaae7c5632fea342cc.Tag].Cells[1].Value = "";
				return;
			}
			this.ccca73611a478f2d2dec694f1827a092e.Rows[(int)this.cb7c396040c5d5daaae7c5632fea342cc.Tag].Cells[1].Value = toolStripItem.Text;
		}

		private void StartProcessingThread()
		{
			try
			{
				bool invokeRequired = this.ce9c2285d7b807f1060df8f35eabbfde7.InvokeRequired;
				if (invokeRequired)
				{
					this.Invoke(new MainWindow.cb233744b6b8af24359f9bee75a761e4e(this.StartProcessingThread), new object[0]);
				}
				else
				{
					this.labelDatabase.Enabled = true;
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed = new Thread(new ThreadStart(this.cdeda19057ba47c7369a8fa3b36a189d0));
					if (this.c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
					{
						this.labelDatabase.Text = "&Cancel";
						this.c65205119f58533a7b2208436529876bd.Text = "&Exit";
						this.btnOutputfolder.Enabled = false;
						this.exchangeusernamebox.Enabled = false;
						this.exchangePasswordBox.Enabled = false;
					}
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed.Start();
				}
			}
			catch
			{
				this.ResetControls();
			}
		}

		private void StartExchangeThread()
		{
			try
			{
				bool invokeRequired = this.ce9c2285d7b807f1060df8f35eabbfde7.InvokeRequired;
				if (invokeRequired)
				{
					this.Invoke(new MainWindow.cdb6270b5358c055220115f528fe26d10(this.StartExchangeThread), new object[0]);
				}
				else
				{
					this.labelDatabase.Enabled = true;
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed = new Thread(new ThreadStart(this.cdeda19057ba47c7369a8fa3b36a189d0));
					if (this.c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
					{
						this.labelDatabase.Text = "&Cancel";
						this.c65205119f58533a7b2208436529876bd.Text = "&Exit";
						this.btnOutputfolder.Enabled = false;
						this.exchangeusernamebox.Enabled = false;
						this.exchangePasswordBox.Enabled = false;
						this.c832f798a9bffcacc22a84f1474e98d9d.Enabled = false;
					}
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed.Start();
				}
			}
			catch
			{
				this.ResetControls();
			}
		}
	}
}
