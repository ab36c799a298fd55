// Stands in for Aspose.Email's EWS client, and is also the plain stand-in for an Exchange server: mailboxes are folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Aspose.Email.Clients.Exchange;

namespace Aspose.Email.Clients
{
    public class OAuthNetworkCredential : NetworkCredential
    {
        public OAuthNetworkCredential(string accessToken)
            : base(string.Empty, accessToken)
        {
        }
    }
}

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeMailboxInfo
    {
        internal ExchangeMailboxInfo(string inboxUri)
        {
            InboxUri = inboxUri;
        }

        public string InboxUri { get; }
    }

    public class ExchangeMailbox
    {
        internal ExchangeMailbox(string emailAddress)
        {
            EmailAddress = emailAddress;
        }

        public string EmailAddress { get; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public interface IEWSClient : IDisposable
    {
        bool UseSlashAsFolderSeparator { get; set; }

        ExchangeMailboxInfo GetMailboxInfo();

        ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress);

        ExchangeMailbox[] GetMailboxes();

        string AppendMessage(string folderUri, MailMessage message);
    }

    public static class EWSClient
    {
        public static IEWSClient GetEWSClient(string mailboxUri, string username, string password, string domain)
        {
            // This stub ignores mailboxUri and domain and checks the login against a local users
            // file, while Aspose's client connects to the Exchange server at mailboxUri.
            return new StandInClient(username, password);
        }

        public static IEWSClient GetEWSClient(string mailboxUri, ICredentials credentials)
        {
            NetworkCredential credential = credentials.GetCredential(new Uri(mailboxUri), "Basic");
            return new StandInClient(credential.UserName, credential.Password);
        }

        // The stand-in server: the directory EWS_STANDIN_DIR, its file "users" with "user password" lines,
        // and one folder per user.
        private class StandInClient : IEWSClient
        {
            private readonly string directory;
            private readonly List<string> users = new List<string>();
            private readonly string username;

            public StandInClient(string username, string password)
            {
                directory = Environment.GetEnvironmentVariable("EWS_STANDIN_DIR");
                if (string.IsNullOrEmpty(directory))
                {
                    directory = Path.Combine(Path.GetTempPath(), "EWSStandIn");
                }
                string usersFile = Path.Combine(directory, "users");
                bool accepted = false;
                if (File.Exists(usersFile))
                {
                    foreach (string line in File.ReadAllLines(usersFile))
                    {
                        if (line.Trim().Length == 0)
                        {
                            continue;
                        }
                        int space = line.IndexOf(' ');
                        string user = space < 0 ? line : line.Substring(0, space);
                        string userPassword = space < 0 ? string.Empty : line.Substring(space + 1);
                        users.Add(user);
                        if (user == username && userPassword == password)
                        {
                            accepted = true;
                        }
                    }
                }
                if (!accepted)
                {
                    throw new WebException("The request failed with HTTP status 401: Unauthorized.");
                }
                this.username = username;
            }

            /// <summary>
            /// Stored but never read in this stub, unlike Aspose, where it sets the folder path
            /// separator.
            /// </summary>
            public bool UseSlashAsFolderSeparator { get; set; }

            public ExchangeMailboxInfo GetMailboxInfo()
            {
                return GetMailboxInfo(username);
            }

            public ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress)
            {
                if (!users.Contains(mailboxAddress))
                {
                    throw new InvalidOperationException("The SMTP address has no mailbox associated with it: " + mailboxAddress);
                }
                return new ExchangeMailboxInfo(Path.Combine(directory, mailboxAddress, "Inbox"));
            }

            public ExchangeMailbox[] GetMailboxes()
            {
                return users.ConvertAll(user => new ExchangeMailbox(user)).ToArray();
            }

            /// <summary>
            /// Unlike Aspose, which uploads the message into the Exchange folder, this stub saves a
            /// .msg file in the folderUri directory and returns its path.
            /// </summary>
            public string AppendMessage(string folderUri, MailMessage message)
            {
                Directory.CreateDirectory(folderUri);
                string path = Path.Combine(folderUri, Guid.NewGuid().ToString("N") + ".msg");
                message.Save(path, new MsgSaveOptions(MailMessageSaveType.OutlookMessageFormatUnicode));
                return path;
            }

            /// <summary>
            /// Empty in this stub, while Aspose's client releases its connection here.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
