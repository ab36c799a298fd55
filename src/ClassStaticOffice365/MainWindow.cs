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
				if (this.c56e6873cb6565c5c7fe633f00dd7586e.Text.Trim() == string.Empty || this.c58cc4183ceeb82cdb252168d4ef4dbce.Text.Trim() == string.Empty || this.c832f798a9bffcacc22a84f1474e98d9d.Text.Trim() == string.Empty)
				{
					text = "Inputs not provided as expected!";
					buttons = MessageBoxButtons.OK;
					var _ = MessageBox.Show(text, this.c1d66171a96a769979af72bfea5f68fc5, buttons, MessageBoxIcon.Exclamation);
					this.ResetControls();
				}
				else
				{
					try
					{
						if (this.cdcb5fccdfa10f8443663e79a5aefedb0.Checked)
						{
							this.c39cfa5de113257629230c4ae4ba18aa8(0);
						}
						else
						{
							this.ccecf1edbaf9fece5a2ae93609dc06d4b(-1);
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
						int num2 = this.c56e6873cb6565c5c7fe633f00dd7586e.Text.IndexOf("\\");
						if (num2 == -1)
						{
							num2 = this.c56e6873cb6565c5c7fe633f00dd7586e.Text.IndexOf("/");
						}
						string text2 = string.Empty;
						string password = string.Empty;
						if (num2 != -1)
						{
							text2 = this.c56e6873cb6565c5c7fe633f00dd7586e.Text.Substring(0, num2);
							password = this.c56e6873cb6565c5c7fe633f00dd7586e.Text.Substring(num2 + 1);
						}
						else
						{
							password = this.c56e6873cb6565c5c7fe633f00dd7586e.Text;
						}
						try
						{
							text2 = text2.Trim();
							password = password.Trim();
						}
						catch
						{
						}
						this.Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient(username, password, this.c58cc4183ceeb82cdb252168d4ef4dbce.Text, text2);
						this.Client.UseSlashAsFolderSeparator = true;
						this.ca0c20d4453e506d8c0d9cdf987eb8f55 = this.Client.GetMailboxInfo();
						if (this.Client == null)
						{
							text = "Unable to connect to server, please make sure entered Password is correct!";
							buttons = MessageBoxButtons.OK;
							var _ = MessageBox.Show(text, this.c1d66171a96a769979af72bfea5f68fc5, buttons, MessageBoxIcon.Exclamation);
							this.ResetControls();
							return;
						}
						this.cacdc05f5ffb17cca78b9458e2b11f368 = this.ca0c20d4453e506d8c0d9cdf987eb8f55;
						if (this.cdcb5fccdfa10f8443663e79a5aefedb0.Checked)
						{
							try
							{
								this.c660d75397426ad461d8a3ba586e917e9 = this.Client.GetMailboxes();
								this.c43c0304905b33951f6f5680d8afdba9a = true;
								this.c39cfa5de113257629230c4ae4ba18aa8(1);
								return;
							}
							catch
							{
							}
						}
						else
						{
							this.c43c0304905b33951f6f5680d8afdba9a = false;
						}
					}
					catch (Exception)
					{
						if (this.Client == null)
						{
							text = "Unable to connect to server, please make sure entered Password is correct!";
							buttons = MessageBoxButtons.OK;
							var _ = MessageBox.Show(text, this.c1d66171a96a769979af72bfea5f68fc5, buttons, MessageBoxIcon.Exclamation);
							this.ResetControls();
							return;
						}
					}
					this.StartExchangeThread();
				}
			}
			catch (Exception)
			{
				text = "Error while connecting to server, Password should be encrypted for exchange server version 2007 or below, please go to File -> Export ->Data -> Encrypt Password to encrypt Password using this wizard.";
				buttons = MessageBoxButtons.OK;
				var _ = MessageBox.Show(text, this.c1d66171a96a769979af72bfea5f68fc5, buttons, MessageBoxIcon.Exclamation);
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
					this.cf870030c3d8433a6ca24268d4bf4b75a.Enabled = true;
					this.c23af63a0a9a0a0aef7344152401cadae.Visible = false;
					this.c61c71503f7719fcc52ce2c85dfa41baf.Visible = false;
					this.cf870030c3d8433a6ca24268d4bf4b75a.Text = "&Start";
					this.c65205119f58533a7b2208436529876bd.Text = "&Next";
					this.c794b05bf9be00c76a33c59c3d4b1fbda = false;
					this.cb3b24df62022ce245b486254589364d4 = false;
					this.cef0fba0b3089021b49a0842bbe3c7356.Enabled = true;
					if (this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 31 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 32 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 33)
					{
						if (this.cdcb5fccdfa10f8443663e79a5aefedb0.Checked)
						{
							this.cf870030c3d8433a6ca24268d4bf4b75a.Text = "&Apply";
						}
					}
					if (this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 0 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 5 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 12 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 13 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 21 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 23 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 24 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 26 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 27 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 28 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 29)
					{
						this.cbcb423c435394fc9cdf3256906821024.Enabled = false;
						this.cbcb423c435394fc9cdf3256906821024.Visible = false;
						this.c7fe8dde8c8ccddef54729d4bbfea20ea.Visible = false;
					}
					else
					{
						this.cbcb423c435394fc9cdf3256906821024.Visible = true;
						this.c7fe8dde8c8ccddef54729d4bbfea20ea.Visible = true;
						this.cbcb423c435394fc9cdf3256906821024.Enabled = true;
					}
					if (this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 14 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 15 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 30 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 31 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 32 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 33 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 34 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 35 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 36 || this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 37)
					{
						try
						{
							((IDisposable)this.Client).Dispose();
						}
						catch
						{
						}
						this.Client = null;
						this.c7df005b449847039698e7b5de386ac14 = "On-Premises";
						this.cbcb423c435394fc9cdf3256906821024.Enabled = false;
						this.cbcb423c435394fc9cdf3256906821024.Visible = false;
						this.c7fe8dde8c8ccddef54729d4bbfea20ea.Visible = false;
						this.c829338608b241ff7e818f30819035cab.Visible = false;
						this.cfb75e76d3cda7dc84d1f74b866493c67.Visible = false;
						this.c47e292ab2029467b806b70ffc84afd99.Visible = false;
						this.c3fc2d026da29038d04f2d4dc002d5959.Visible = true;
						this.c56e6873cb6565c5c7fe633f00dd7586e.Visible = true;
						if (this.cdc5ed3f3eb9ae3873ff66c2f2e627e56 == 31)
						{
							this.c2ee5d5226433f3d29edb7dca23b2ff78.Visible = false;
							this.c58cc4183ceeb82cdb252168d4ef4dbce.Visible = false;
						}
						else
						{
							this.c2ee5d5226433f3d29edb7dca23b2ff78.Visible = true;
							this.c58cc4183ceeb82cdb252168d4ef4dbce.Visible = true;
						}
						this.c56e6873cb6565c5c7fe633f00dd7586e.Enabled = true;
						this.c58cc4183ceeb82cdb252168d4ef4dbce.Enabled = true;
						this.c832f798a9bffcacc22a84f1474e98d9d.Enabled = true;
						this.c061231ba6f1805ddd18797dbec2a3523.Enabled = true;
					}
					this.cfb75e76d3cda7dc84d1f74b866493c67.Enabled = true;
					this.c47e292ab2029467b806b70ffc84afd99.Enabled = true;
					this.cfb75e76d3cda7dc84d1f74b866493c67.Text = "";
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
					this.cf870030c3d8433a6ca24268d4bf4b75a.Enabled = true;
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed = new Thread(new ThreadStart(this.c83e7f9a7c7b6f2e3c79c5aa1ec1fa278));
					if (this.c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
					{
						this.cf870030c3d8433a6ca24268d4bf4b75a.Text = "&Cancel";
						this.c65205119f58533a7b2208436529876bd.Text = "&Exit";
						this.c47e292ab2029467b806b70ffc84afd99.Enabled = false;
						this.c56e6873cb6565c5c7fe633f00dd7586e.Enabled = false;
						this.c58cc4183ceeb82cdb252168d4ef4dbce.Enabled = false;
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
					this.cf870030c3d8433a6ca24268d4bf4b75a.Enabled = true;
					this.c24fa05b8b61a5b8c6b86b2318d0ec3ed = new Thread(new ThreadStart(this.c4743f334b60ebd82e7885ed495f8025a));
					if (this.c24fa05b8b61a5b8c6b86b2318d0ec3ed != null)
					{
						this.cf870030c3d8433a6ca24268d4bf4b75a.Text = "&Cancel";
						this.c65205119f58533a7b2208436529876bd.Text = "&Exit";
						this.c47e292ab2029467b806b70ffc84afd99.Enabled = false;
						this.c56e6873cb6565c5c7fe633f00dd7586e.Enabled = false;
						this.c58cc4183ceeb82cdb252168d4ef4dbce.Enabled = false;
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
