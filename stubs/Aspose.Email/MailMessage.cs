// Stands in for Aspose.Email: the mail message, its addresses and its Outlook .msg saving and loading.
using System;
using System.Collections.Generic;

namespace Aspose.Email
{
    public class MailAddress
    {
        public MailAddress(string address)
            : this(address, null)
        {
        }

        public MailAddress(string address, string displayName)
        {
            // System.Net.Mail.MailAddress throws on an empty or invalid address, as Aspose.Email does.
            System.Net.Mail.MailAddress parsed = new System.Net.Mail.MailAddress(address);
            Address = parsed.Address;
            DisplayName = string.IsNullOrEmpty(displayName) ? parsed.DisplayName : displayName;
        }

        public string Address { get; }

        public string DisplayName { get; set; }

        public static implicit operator MailAddress(string address)
        {
            return new MailAddress(address);
        }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        public static implicit operator MailAddressCollection(string addresses)
        {
            if (addresses == null)
            {
                throw new ArgumentNullException(nameof(addresses));
            }
            MailAddressCollection collection = new MailAddressCollection();
            foreach (string address in addresses.Split(','))
            {
                collection.Add(new MailAddress(address.Trim()));
            }
            return collection;
        }
    }

    public enum MailMessageSaveType
    {
        OutlookMessageFormatUnicode
    }

    public class MsgSaveOptions
    {
        /// <summary>
        /// This stub ignores saveType, unlike Aspose.Email, which uses it to choose the saved
        /// format.
        /// </summary>
        public MsgSaveOptions(MailMessageSaveType saveType)
        {
        }

        public bool PreserveOriginalDates { get; set; }
    }

    public class MailMessage : IDisposable
    {
        public MailAddress From { get; set; }

        public MailAddressCollection To { get; set; } = new MailAddressCollection();

        public MailAddressCollection CC { get; set; } = new MailAddressCollection();

        public MailAddressCollection Bcc { get; set; } = new MailAddressCollection();

        public string Subject { get; set; }

        public string Body { get; set; }

        public string HtmlBody { get; set; }

        public string MessageId { get; set; }

        public DateTime Date { get; set; }

        public bool IsDraft { get; set; }

        /// <summary>
        /// Save never reads options, so PreserveOriginalDates does nothing in this stub; in
        /// Aspose.Email it decides whether the message's original dates are kept.
        /// </summary>
        public void Save(string path, MsgSaveOptions options)
        {
            bool hasHtml = !string.IsNullOrEmpty(HtmlBody);
            bool hasText = !string.IsNullOrEmpty(Body);
            MsgKit.Enums.MessageFormat format = MsgKit.Enums.MessageFormat.TextOnly;
            if (hasHtml)
            {
                format = hasText ? MsgKit.Enums.MessageFormat.TextAndHtml : MsgKit.Enums.MessageFormat.HtmlOnly;
            }
            string senderAddress = From == null ? string.Empty : From.Address;
            string senderName = From == null ? string.Empty : From.DisplayName ?? string.Empty;
            MsgKit.Sender sender = new MsgKit.Sender(senderAddress, senderName, MsgKit.Enums.AddressType.Smtp, format);
            using (MsgKit.Email email = new MsgKit.Email(sender, Subject ?? string.Empty, IsDraft))
            {
                foreach (MailAddress address in To)
                {
                    email.Recipients.AddTo(address.Address, address.DisplayName ?? string.Empty);
                }
                foreach (MailAddress address in CC)
                {
                    email.Recipients.AddCc(address.Address, address.DisplayName ?? string.Empty);
                }
                foreach (MailAddress address in Bcc)
                {
                    email.Recipients.AddBcc(address.Address, address.DisplayName ?? string.Empty);
                }
                email.BodyText = Body ?? string.Empty;
                if (hasHtml)
                {
                    email.BodyHtml = HtmlBody;
                    email.MessageEditorFormat = MsgKit.Enums.MessageEditorFormat.EDITOR_FORMAT_HTML;
                }
                else
                {
                    email.MessageEditorFormat = MsgKit.Enums.MessageEditorFormat.EDITOR_FORMAT_PLAINTEXT;
                }
                if (!string.IsNullOrEmpty(MessageId))
                {
                    email.InternetMessageId = MessageId;
                }
                if (Date != default(DateTime))
                {
                    // MsgKit wants UTC; a Date of unspecified kind is taken as local time.
                    email.SentOn = Date.ToUniversalTime();
                }
                email.Save(path);
            }
        }

        public static MailMessage Load(string path)
        {
            MailMessage mail = new MailMessage();
            using (MsgReader.Outlook.Storage.Message message = new MsgReader.Outlook.Storage.Message(path))
            {
                if (message.Sender != null && !string.IsNullOrEmpty(message.Sender.Email))
                {
                    mail.From = new MailAddress(message.Sender.Email, message.Sender.DisplayName);
                }
                foreach (MsgReader.Outlook.Storage.Recipient recipient in message.Recipients)
                {
                    MailAddress address = new MailAddress(recipient.Email, recipient.DisplayName);
                    if (recipient.Type == MsgReader.Outlook.RecipientType.Cc)
                    {
                        mail.CC.Add(address);
                    }
                    else if (recipient.Type == MsgReader.Outlook.RecipientType.Bcc)
                    {
                        mail.Bcc.Add(address);
                    }
                    else
                    {
                        mail.To.Add(address);
                    }
                }
                mail.Subject = message.Subject;
                mail.Body = message.BodyText;
                mail.HtmlBody = message.BodyHtml;
                mail.MessageId = message.Id;
                if (message.SentOn.HasValue)
                {
                    mail.Date = message.SentOn.Value.LocalDateTime;
                }
            }
            return mail;
        }

        // The stand-in holds no resources: the message is read and written whole.
        public void Dispose()
        {
        }
    }
}
