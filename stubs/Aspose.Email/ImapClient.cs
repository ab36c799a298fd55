// Stands in for Aspose.Email: the IMAP client, handing on to MailKit.
using System;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class ImapClient : IDisposable
    {
        private readonly string host;
        private readonly int port;
        private readonly string username;
        private readonly string password;
        private MailKit.Net.Imap.ImapClient client;

        public ImapClient(string host, int port, string username, string password)
        {
            this.host = host;
            this.port = port;
            this.username = username;
            this.password = password;
        }

        public int Timeout { get; set; } = 120000;

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            IMailFolder folder = GetFolder(folderName);
            return new ImapFolderInfo(folder.FullName);
        }

        public bool ExistFolder(string folderName)
        {
            try
            {
                GetFolder(folderName);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        public void CreateFolder(string folderName)
        {
            int slash = folderName.LastIndexOf('/');
            IMailFolder parent;
            if (slash < 0)
            {
                MailKit.Net.Imap.ImapClient connected = Connect();
                parent = connected.GetFolder(connected.PersonalNamespaces[0]);
            }
            else
            {
                parent = GetFolder(folderName.Substring(0, slash));
            }
            parent.Create(folderName.Substring(slash + 1), true);
        }

        /// <summary>
        /// This stub's AppendMessage returns nothing, unlike Aspose.Email's, which returns the
        /// unique id of the appended message.
        /// </summary>
        public void AppendMessage(string folderName, MailMessage message)
        {
            MimeMessage mimeMessage = new MimeMessage();
            if (message.From != null)
            {
                mimeMessage.From.Add(new MailboxAddress(message.From.DisplayName, message.From.Address));
            }
            foreach (MailAddress address in message.To)
            {
                mimeMessage.To.Add(new MailboxAddress(address.DisplayName, address.Address));
            }
            foreach (MailAddress address in message.CC)
            {
                mimeMessage.Cc.Add(new MailboxAddress(address.DisplayName, address.Address));
            }
            foreach (MailAddress address in message.Bcc)
            {
                mimeMessage.Bcc.Add(new MailboxAddress(address.DisplayName, address.Address));
            }
            mimeMessage.Subject = message.Subject ?? string.Empty;
            BodyBuilder body = new BodyBuilder();
            if (!string.IsNullOrEmpty(message.Body) || string.IsNullOrEmpty(message.HtmlBody))
            {
                body.TextBody = message.Body ?? string.Empty;
            }
            if (!string.IsNullOrEmpty(message.HtmlBody))
            {
                body.HtmlBody = message.HtmlBody;
            }
            mimeMessage.Body = body.ToMessageBody();
            if (!string.IsNullOrEmpty(message.MessageId))
            {
                mimeMessage.MessageId = message.MessageId;
            }
            if (message.Date != default(DateTime))
            {
                mimeMessage.Date = new DateTimeOffset(message.Date);
            }
            IMailFolder folder = GetFolder(folderName);
            folder.Append(new AppendRequest(mimeMessage, MessageFlags.None));
        }

        public void Dispose()
        {
            if (client != null)
            {
                if (client.IsConnected)
                {
                    client.Disconnect(true);
                }
                client.Dispose();
                client = null;
            }
        }

        private MailKit.Net.Imap.ImapClient Connect()
        {
            if (client == null)
            {
                MailKit.Net.Imap.ImapClient newClient = new MailKit.Net.Imap.ImapClient();
                try
                {
                    newClient.Timeout = Timeout;
                    newClient.Connect(host, port, SecureSocketOptions.Auto);
                    newClient.Authenticate(username, password);
                }
                catch
                {
                    newClient.Dispose();
                    throw;
                }
                client = newClient;
            }
            client.Timeout = Timeout;
            return client;
        }

        // Folder names use '/' between levels, whatever separator the server has.
        private IMailFolder GetFolder(string folderName)
        {
            MailKit.Net.Imap.ImapClient connected = Connect();
            string[] parts = folderName.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                throw new FolderNotFoundException(folderName);
            }
            IMailFolder folder;
            int first;
            if (string.Equals(parts[0], "INBOX", StringComparison.OrdinalIgnoreCase))
            {
                folder = connected.Inbox;
                first = 1;
            }
            else
            {
                folder = connected.GetFolder(connected.PersonalNamespaces[0]);
                first = 0;
            }
            for (int index = first; index < parts.Length; index++)
            {
                folder = folder.GetSubfolder(parts[index]);
            }
            return folder;
        }
    }
}
