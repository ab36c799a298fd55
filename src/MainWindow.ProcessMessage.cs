using Aspose.Email;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace XMLConverterWizard
{
    public partial class MainWindow : Form
    {
        private void ProcessMessage(ref XmlTextReader tr, string output)
        {
            List<string> toFirstNames = new List<string>();
            List<string> toLastNames = new List<string>();
            List<string> toAddresses = new List<string>();
            List<string> bccFirstNames = new List<string>();
            List<string> bccLastNames = new List<string>();
            List<string> bccAddresses = new List<string>();

            string fromFirstName = string.Empty;
            string fromLastName = string.Empty;
            string messageIdHeaderValue = string.Empty;
            string mailSubject = string.Empty;
            string fromAddress = string.Empty;
            string ccAddress = string.Empty;
            string bodyText = string.Empty;
            string temp = string.Empty;
            string mailBody = string.Empty;
            string mailDate = string.Empty;
            string bodyFormat = string.Empty;
            string otherValue = string.Empty;

            List<string> citaMapiOriginalHtmlAttachmentFileNames = new List<string>();
            List<string> citaMapiOriginalHtmlAttachmentMimeTypes = new List<string>();
            List<string> citaMapiOriginalHtmlEmbeddedGuid = new List<string>();
            bool legitimateHyperlinks = false;
            List<string> citaMapiOriginalHtmlReferenceValue = new List<string>();
            List<string> citaMapiOriginalHtmlReferenceSrcAttribute = new List<string>();
            List<string> citaMapiOriginalHtmlInlineHrefMimeTypes = new List<string>();
            List<string> citaMapiOriginalHtmlInlineHrefGuid = new List<string>();
            List<string> citaMapiOriginalHtmlAttachmentGuids = new List<string>();
            List<string> citaMapiOriginalHtmlDateValues = new List<string>();
            List<string> citaMapiOriginalHtmlInlineHrefNames = new List<string>();
            List<string> citaMapiOriginalHtmlHeaderValues = new List<string>();

            string elementTagName = string.Empty;

            string arun = StringTable.Get(33711);
            GlobalPrint(arun, true);
            bool endOfMessage = false;

            while (tr.Read())
            {
                try
                {
                    if (windowClosing || Cancel || endOfMessage)
                    {
                        break;
                    }
                    try
                    {
                        if (tr.Name == StringTable.Get(28694) || tr.Name == StringTable.Get(33758))
                        {
                            if (tr.LinePosition == 2)
                            {
                                break;
                            }
                        }
                        if (tr.Name == StringTable.Get(33783))
                        {
                            legitimateHyperlinks = true;
                        }
                    }
                    catch
                    {
                    }
                    switch (tr.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (legitimateHyperlinks)
                            {
                                if (tr.Name == StringTable.Get(33827))
                                {
                                    if (citaMapiOriginalHtmlReferenceValue.Count != citaMapiOriginalHtmlInlineHrefNames.Count)
                                    {
                                        citaMapiOriginalHtmlInlineHrefNames.Add("");
                                    }
                                    elementTagName = string.Empty;
                                    if (windowClosing)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        string elementXml = tr.ReadOuterXml();
                                        if (elementXml.Length == 0)
                                        {
                                            break;
                                        }
                                        int startPos = elementXml.IndexOf(StringTable.Get(33836), 0);
                                        int endPos = elementXml.IndexOf(StringTable.Get(33859), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(33836), "");
                                                temp222 = temp222.Replace(StringTable.Get(33859), "");
                                                citaMapiOriginalHtmlReferenceValue.Add(temp222);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(33884), "");
                                                temp222 = temp222.Replace(StringTable.Get(33907), "");
                                                citaMapiOriginalHtmlReferenceSrcAttribute.Add(temp222);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        startPos = elementXml.IndexOf(StringTable.Get(33932), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(33953), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(33932), "");
                                                temp222 = temp222.Replace(StringTable.Get(33953), "");
                                                citaMapiOriginalHtmlInlineHrefMimeTypes.Add(temp222);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        startPos = elementXml.IndexOf(StringTable.Get(33976), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(34003), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(33976), "");
                                                temp222 = temp222.Replace(StringTable.Get(34003), "");
                                                citaMapiOriginalHtmlInlineHrefGuid.Add(temp222);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        startPos = elementXml.IndexOf(StringTable.Get(34032), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(34061), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(34032), "");
                                                temp222 = temp222.Replace(StringTable.Get(34061), "");
                                                citaMapiOriginalHtmlAttachmentGuids.Add(temp222);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                if (tr.Name == StringTable.Get(33808))
                                {
                                    elementTagName = string.Empty;
                                    if (windowClosing)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        string elementXml = tr.ReadOuterXml();
                                        if (elementXml.Length == 0)
                                        {
                                            break;
                                        }
                                        bool isBcc = false;
                                        if (elementXml.IndexOf(StringTable.Get(34092), 0) != -1)
                                        {
                                            isBcc = true;
                                        }
                                        if (isBcc)
                                        {
                                            int startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                            int endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                    temp222 = temp222.Replace(StringTable.Get(33884), "");
                                                    temp222 = temp222.Replace(StringTable.Get(33907), "");
                                                    bccFirstNames.Add(temp222);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                bccFirstNames.Add("");
                                            }
                                            startPos = elementXml.IndexOf(StringTable.Get(33932), 0);
                                            endPos = elementXml.IndexOf(StringTable.Get(33953), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                    temp222 = temp222.Replace(StringTable.Get(33932), "");
                                                    temp222 = temp222.Replace(StringTable.Get(33953), "");
                                                    bccLastNames.Add(temp222);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                bccLastNames.Add("");
                                            }
                                            startPos = elementXml.IndexOf(StringTable.Get(34129), 0);
                                            endPos = elementXml.IndexOf(StringTable.Get(34176), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                    temp222 = temp222.Replace(StringTable.Get(34129), "");
                                                    temp222 = temp222.Replace(StringTable.Get(34176), "");
                                                    bccAddresses.Add(temp222);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            int startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                            int endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                    temp222 = temp222.Replace(StringTable.Get(33884), "");
                                                    temp222 = temp222.Replace(StringTable.Get(33907), "");
                                                    toFirstNames.Add(temp222);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                toFirstNames.Add("");
                                            }
                                            startPos = elementXml.IndexOf(StringTable.Get(33932), 0);
                                            endPos = elementXml.IndexOf(StringTable.Get(33953), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                    temp222 = temp222.Replace(StringTable.Get(33932), "");
                                                    temp222 = temp222.Replace(StringTable.Get(33953), "");
                                                    toLastNames.Add(temp222);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                toLastNames.Add("");
                                            }
                                            startPos = elementXml.IndexOf(StringTable.Get(34129), 0);
                                            endPos = elementXml.IndexOf(StringTable.Get(34176), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                    temp222 = temp222.Replace(StringTable.Get(34129), "");
                                                    temp222 = temp222.Replace(StringTable.Get(34176), "");
                                                    toAddresses.Add(temp222);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (elementTagName == StringTable.Get(34225))
                                {
                                    elementTagName = string.Empty;
                                    if (windowClosing)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        string elementXml = tr.ReadOuterXml();
                                        if (elementXml.Length == 0)
                                        {
                                            break;
                                        }
                                        int startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                        int endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(33884), "");
                                                temp222 = temp222.Replace(StringTable.Get(33907), "");
                                                fromFirstName = temp222;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        startPos = elementXml.IndexOf(StringTable.Get(33932), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(33953), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(33932), "");
                                                temp222 = temp222.Replace(StringTable.Get(33953), "");
                                                fromLastName = temp222;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        startPos = elementXml.IndexOf(StringTable.Get(34129), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(34176), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string temp222 = elementXml.Substring(startPos, endPos - startPos);
                                                temp222 = temp222.Replace(StringTable.Get(34129), "");
                                                temp222 = temp222.Replace(StringTable.Get(34176), "");
                                                fromAddress = temp222;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (elementTagName == StringTable.Get(34242))
                                {
                                    elementTagName = string.Empty;
                                    while (true)
                                    {
                                        if (windowClosing)
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            string elementXml = tr.ReadOuterXml();
                                            if (elementXml.Length == 0)
                                            {
                                                break;
                                            }
                                            if (elementXml.IndexOf(StringTable.Get(34303), 0) == 0)
                                            {
                                                try
                                                {
                                                    string fileName2 = string.Empty;
                                                    string elementXml22 = elementXml;
                                                    while (true)
                                                    {
                                                        if (windowClosing)
                                                        {
                                                            break;
                                                        }
                                                        int elementStart = elementXml22.IndexOf(StringTable.Get(34303), 0);
                                                        int elementEnd = elementXml22.IndexOf(StringTable.Get(34340), 0);
                                                        if (elementStart != -1 && elementEnd != -1)
                                                        {
                                                            string fileName3 = "";
                                                            fileName2 = elementXml22.Substring(elementStart, elementEnd - elementStart);
                                                            int fileNameStart = fileName2.IndexOf(StringTable.Get(34381), 0);
                                                            if (fileNameStart != -1)
                                                            {
                                                                int fileNameEnd = fileName2.IndexOf(StringTable.Get(34426), 0);
                                                                if (fileNameEnd != -1)
                                                                {
                                                                    fileName3 = fileName2.Substring(fileNameStart, fileNameEnd - fileNameStart);
                                                                    fileName3 = fileName3.Replace(StringTable.Get(31549), "");
                                                                    if (fileName3[0] == '"')
                                                                        fileName3 = fileName3.Remove(0, 1);
                                                                    if (fileName3[fileName3.Length - 1] == ' ')
                                                                        fileName3 = fileName3.Remove(fileName3.Length - 1, 1);
                                                                    if (fileName3[fileName3.Length - 1] == '"')
                                                                        fileName3 = fileName3.Remove(fileName3.Length - 1, 1);
                                                                    citaMapiOriginalHtmlAttachmentFileNames.Add(fileName3);
                                                                }
                                                            }
                                                            string citaMapiAttachmentMimeType = string.Empty;
                                                            fileNameStart = fileName2.IndexOf(StringTable.Get(34475), 0);
                                                            if (fileNameStart != -1)
                                                            {
                                                                int fileNameEnd = fileName2.IndexOf(StringTable.Get(34510), 0);
                                                                if (fileNameEnd != -1)
                                                                {
                                                                    citaMapiAttachmentMimeType = fileName2.Substring(fileNameStart, fileNameEnd - fileNameStart);
                                                                    citaMapiAttachmentMimeType = citaMapiAttachmentMimeType.Replace(StringTable.Get(31647), "");
                                                                    if (citaMapiAttachmentMimeType[0] == '"')
                                                                        citaMapiAttachmentMimeType = citaMapiAttachmentMimeType.Remove(0, 1);
                                                                    if (citaMapiAttachmentMimeType[citaMapiAttachmentMimeType.Length - 1] == ' ')
                                                                        citaMapiAttachmentMimeType = citaMapiAttachmentMimeType.Remove(citaMapiAttachmentMimeType.Length - 1, 1);
                                                                    if (citaMapiAttachmentMimeType[citaMapiAttachmentMimeType.Length - 1] == '"')
                                                                        citaMapiAttachmentMimeType = citaMapiAttachmentMimeType.Remove(citaMapiAttachmentMimeType.Length - 1, 1);
                                                                    citaMapiOriginalHtmlAttachmentMimeTypes.Add(citaMapiAttachmentMimeType);
                                                                    if (citaMapiOriginalHtmlAttachmentFileNames.Count != citaMapiOriginalHtmlAttachmentMimeTypes.Count)
                                                                    {
                                                                        citaMapiOriginalHtmlAttachmentFileNames.Add("");
                                                                    }
                                                                }
                                                            }
                                                            fileNameStart = fileName2.IndexOf(StringTable.Get(34510), 0);
                                                            if (fileNameStart != -1)
                                                            {
                                                                fileName3 = fileName2.Substring(fileNameStart, fileName2.Length - fileNameStart);
                                                                fileName3 = fileName3.Replace(StringTable.Get(31684), "");
                                                                if (fileName3[0] == '"')
                                                                    fileName3 = fileName3.Remove(0, 1);
                                                                if (fileName3[fileName3.Length - 1] == '>')
                                                                    fileName3 = fileName3.Remove(fileName3.Length - 1, 1);
                                                                if (fileName3[fileName3.Length - 1] == '"')
                                                                    fileName3 = fileName3.Remove(fileName3.Length - 1, 1);
                                                                citaMapiOriginalHtmlEmbeddedGuid.Add(fileName3);
                                                            }
                                                            try
                                                            {
                                                                arun = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", citaMapiOriginalHtmlEmbeddedGuid) + StringTable.Get(18079);
                                                                GlobalPrint(arun, true);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            elementXml22 = elementXml22.Remove(0, elementEnd + 5);
                                                        }
                                                        else
                                                            break;
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            elementTagName = StringTable.Get(31942) + tr.Name + StringTable.Get(31954);
                            if (tr.NodeType == XmlNodeType.EndElement)
                            {
                                elementTagName = StringTable.Get(34546) + tr.Name + StringTable.Get(31954);
                            }
                            break;

                        case XmlNodeType.Text:
                            if (elementTagName == StringTable.Get(34551))
                            {
                                messageIdHeaderValue = tr.Value;
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", citaMapiOriginalHtmlEmbeddedGuid) + StringTable.Get(18079);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34566))
                            {
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", citaMapiOriginalHtmlEmbeddedGuid) + StringTable.Get(18079);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34629))
                            {
                                mailSubject = tr.Value;
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", citaMapiOriginalHtmlEmbeddedGuid) + StringTable.Get(18079);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34648))
                            {
                                mailBody = tr.Value;
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", citaMapiOriginalHtmlEmbeddedGuid) + StringTable.Get(18079);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34681))
                            {
                                mailDate = tr.Value;
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34700);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34713))
                            {
                                bodyText = tr.Value;
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34732);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34745))
                            {
                                temp = tr.Value;
                                citaMapiOriginalHtmlDateValues.Add(temp);
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34700);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34766))
                            {
                                bodyText = tr.Value;
                                citaMapiOriginalHtmlInlineHrefNames.Add(bodyText);
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34785);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34804))
                            {
                                string headerValue = tr.Value;
                                citaMapiOriginalHtmlHeaderValues.Add(headerValue);
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34837);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34870))
                            {
                                bodyFormat = tr.Value;
                            }
                            else if (elementTagName == StringTable.Get(34915))
                            {
                                otherValue = tr.Value;
                                try
                                {
                                    arun = StringTable.Get(33711) + StringTable.Get(34958);
                                    GlobalPrint(arun, true);
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            elementTagName = StringTable.Get(34546) + tr.Name + StringTable.Get(31954);
                            if (elementTagName == StringTable.Get(34985) && legitimateHyperlinks)
                            {
                                endOfMessage = true;
                            }
                            else
                            {
                                if (elementTagName == StringTable.Get(35016) && !legitimateHyperlinks)
                                {
                                    endOfMessage = true;
                                }
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
                catch
                { }
            }

            if (!tr.EOF)
            {
                if (legitimateHyperlinks)
                {
                    if (citaMapiOriginalHtmlReferenceValue.Count != citaMapiOriginalHtmlInlineHrefNames.Count)
                    {
                        citaMapiOriginalHtmlInlineHrefNames.Add("");
                    }
                }
                MailMessage mail = new MailMessage();
                try
                {
                    string mailFromDisplayName = string.Empty;
                    if (fromFirstName.Length != 0)
                    {
                        mailFromDisplayName = fromFirstName;
                    }
                    if (fromLastName.Length != 0)
                    {
                        mailFromDisplayName = mailFromDisplayName + StringTable.Get(25105) + fromLastName;
                    }
                    mail.From = fromAddress;
                    mail.From.DisplayName = mailFromDisplayName;
                }
                catch { }
                try
                {
                    for (int i = 0; i < toAddresses.Count; i++)
                    {
                        string mailToDisplayName = string.Empty;
                        if (toFirstNames[i].Length != 0)
                        {
                            mailToDisplayName = toFirstNames[i];
                        }
                        if (toLastNames[i].Length != 0)
                        {
                            mailToDisplayName = mailToDisplayName + StringTable.Get(25105) + toLastNames[i];
                        }
                        mail.To.Add(new MailAddress(toAddresses[i], mailToDisplayName));
                    }
                }
                catch { }
                try
                {
                    mail.CC = ccAddress;
                }
                catch { }
                try
                {
                    for (int i = 0; i < bccAddresses.Count; i++)
                    {
                        string mailBccDisplayName = string.Empty;
                        if (bccFirstNames[i].Length != 0)
                        {
                            mailBccDisplayName = bccFirstNames[i];
                        }
                        if (bccLastNames[i].Length != 0)
                        {
                            mailBccDisplayName = mailBccDisplayName + StringTable.Get(25105) + bccLastNames[i];
                        }
                        mail.Bcc.Add(new MailAddress(bccAddresses[i], mailBccDisplayName));
                    }
                }
                catch { }
                try
                {
                    if (legitimateHyperlinks)
                    {
                        mailSubject = citaMapiOriginalHtmlHeaderValues[0];
                    }
                    if (mailSubject.IndexOf(StringTable.Get(33663), 0) == 0)
                    {
                        mailSubject = mailSubject.Substring(2);
                    }
                    mail.Subject = mailSubject;
                }
                catch { }
                if (messageIdHeaderValue.Length > 0)
                {
                    if (legitimateHyperlinks)
                    {
                        messageIdHeaderValue = citaMapiOriginalHtmlHeaderValues[0];
                    }
                    try
                    {
                        mail.MessageId = messageIdHeaderValue;
                    }
                    catch { }
                }
                for (int i = 0; i < citaMapiOriginalHtmlAttachmentMimeTypes.Count; i++)
                {
                    try
                    {
                        string attachmentContentId = string.Empty;
                        try
                        {
                            if (citaMapiOriginalHtmlAttachmentMimeTypes[i].LastIndexOf('.') != -1)
                            {
                                attachmentContentId = citaMapiOriginalHtmlAttachmentMimeTypes[i].ToString();
                            }
                        }
                        catch
                        {
                            attachmentContentId = string.Empty;
                        }
                        string attachmentLink = string.Empty;
                        try
                        {
                            attachmentLink = citaMapiOriginalHtmlAttachmentFileNames[i];
                        }
                        catch { }
                        if (attachmentLink.Length > 0 && attachmentContentId.Length > 0)
                        {
                            bodyText = bodyText.Replace(attachmentLink, attachmentContentId);
                        }
                    }
                    catch
                    { }
                }

                try
                {
                    if (legitimateHyperlinks)
                    {
                        try
                        {
                            temp = StringTable.Get(35104);
                            temp += StringTable.Get(33663);
                            for (int i = 0; i < citaMapiOriginalHtmlReferenceValue.Count; i++)
                            {
                                try
                                {
                                    char quote = '"';
                                    char comma = ',';
                                    temp += StringTable.Get(33663);
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlReferenceValue[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlReferenceSrcAttribute[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlInlineHrefMimeTypes[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlInlineHrefGuid[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlAttachmentGuids[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlDateValues[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlInlineHrefNames[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + citaMapiOriginalHtmlHeaderValues[i] + quote;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            bodyText = temp;
                            mail.Body = bodyText;
                        }
                        catch
                        {
                        }
                    }
                    if (bodyText.IndexOf(StringTable.Get(33663), 0) == 0)
                    {
                        bodyText = bodyText.Substring(2);
                        mail.Body = bodyText;
                    }
                    if (mailBody.Length > 0)
                    {
                        if (mailBody.IndexOf(StringTable.Get(33663), 0) == 0)
                        {
                            mailBody = mailBody.Substring(2);
                            mail.Body = mail.Body + StringTable.Get(35326) + StringTable.Get(35335);
                            mail.Body = mail.Body + StringTable.Get(33663) + mailBody;
                        }
                        else
                        {
                            mail.Body = mail.Body + StringTable.Get(35326) + StringTable.Get(35335);
                            mail.Body = mail.Body + StringTable.Get(33663) + mailBody;
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    if (bodyFormat.StartsWith(StringTable.Get(35360)))
                        mail.HtmlBody = bodyText;
                    else if (mail.Body == null || mail.Body.IndexOf(bodyText, 0) != 0)
                        mail.Body = bodyText + mail.Body;
                }
                catch { }

                try
                {
                    string dateValue = string.Empty;
                    if (legitimateHyperlinks)
                    {
                        dateValue = citaMapiOriginalHtmlDateValues[0];
                        mail.Date = Convert.ToDateTime(dateValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        mailDate = mailDate.Replace(StringTable.Get(35363), "");
                        string mapiLocalDate = mailDate.Substring(0, 10);
                        dateValue = mailDate.Substring(11);
                        dateValue = dateValue.Replace(StringTable.Get(25759), StringTable.Get(33017));
                        mail.Date = Convert.ToDateTime(mapiLocalDate + StringTable.Get(25105) + dateValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception) { }
                try
                {
                    mail.IsDraft = false;
                    MsgSaveOptions options = new MsgSaveOptions(MailMessageSaveType.OutlookMessageFormatUnicode);
                    options.PreserveOriginalDates = true;
                    mail.Save(output, options);
                    mail.Dispose();
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
