/*
 * Reads one message record from a shared XmlTextReader and saves it as an Outlook MSG file using
 * Aspose.Email. A single loop walks the nodes and remembers the last start or end tag in
 * elementTagName, so that the elements and text nodes that follow can be routed by that tag. Some
 * elements are consumed whole with ReadOuterXml and picked apart by searching for start and end
 * markers taken from StringTable. In plain mail mode the method collects sender, To and Bcc
 * recipients, subject, body and attachment references; conversation mode, switched on by one
 * element name, collects per-user rows instead. After the loop, and only if the reader has not
 * reached end of file, the collected values are copied onto a MailMessage and written to the
 * output path.
 */
using Aspose.Email;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace XMLConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Consumes nodes from the reader's current position until the record ends, then writes one
        /// MSG file to the path in output. The reader is left wherever the loop stopped. If the
        /// reader reaches end of file first, nothing is saved. Almost every step swallows its own
        /// exceptions, so malformed input loses only the affected field. The final save is the one
        /// step whose failure reaches the caller.
        /// </summary>
        private void ProcessMessage(ref XmlTextReader reader, string output)
        {
            // Recipient data is kept in parallel lists: index i of the first-name, last-name and
            // address lists is meant to describe the same recipient, and the loops that build the
            // To collection read all three at the same index.
            List<string> toFirstNames = new List<string>();
            List<string> toLastNames = new List<string>();
            List<string> toAddresses = new List<string>();
            // Bcc recipients use the same three-list layout as To recipients. They are filled from
            // recipient elements whose outer XML contains the Bcc marker string.
            List<string> bccFirstNames = new List<string>();
            List<string> bccLastNames = new List<string>();
            List<string> bccAddresses = new List<string>();

            // Single-valued fields. A later matching node overwrites an earlier one, so for
            // repeated tags the last value read wins.
            string fromFirstName = string.Empty;
            string fromLastName = string.Empty;
            string messageIdHeaderValue = string.Empty;
            string mailSubject = string.Empty;
            string fromAddress = string.Empty;
            string ccAddress = string.Empty;
            string bodyText = string.Empty;
            // Scratch string, used for each event date text and later as the buffer in which the
            // conversation body is rendered.
            string temp = string.Empty;
            string disclaimerText = string.Empty;
            string mailDate = string.Empty;
            string bodyFormat = string.Empty;
            string disclaimerReference = string.Empty;

            // Attachment data is collected per attachment tag. Each file name is paired by index
            // with an HTML reference, and an empty reference is inserted when the tag had none.
            // The pairs are later used to rewrite references in the body text.
            List<string> attachmentHtmlReferences = new List<string>();
            List<string> attachmentFileNames = new List<string>();
            List<string> attachmentInlineContentIds = new List<string>();
            // Once set, this flag stays true for the rest of the call. It selects which element
            // branches run, which closing tag ends the record, and how the subject, message id,
            // body and date are filled.
            bool isConversation = false;
            // Conversation rows are kept as parallel lists in which index i across all eight lists
            // forms one output line. A list that is shorter than the login list yields empty
            // fields for the missing rows when the body is rendered.
            List<string> userLoginNames = new List<string>();
            List<string> userFirstNames = new List<string>();
            List<string> userLastNames = new List<string>();
            List<string> userCompanyNames = new List<string>();
            List<string> userEmailAddresses = new List<string>();
            List<string> eventDateTimes = new List<string>();
            List<string> eventContents = new List<string>();
            List<string> conversationIds = new List<string>();

            // Holds the last start tag or end tag, rebuilt from StringTable prefix and suffix
            // entries around the node name. Both the Element and Text cases test this remembered
            // value, not the current node, so a branch runs on the node that comes after the tag
            // it matches.
            string elementTagName = string.Empty;

            // Logs the start of a message using StringTable entry 33711, the same prefix reused by
            // every later log line.
            string logLine = StringTable.Get(33711);
            GlobalPrint(logLine, true);
            // Set in the EndElement case but only tested at the top of the loop, after reader.Read
            // has already run, so one more node is consumed before the loop exits.
            bool endOfMessage = false;

            // Each pass advances the reader by one node. Branches that call ReadOuterXml advance
            // it further themselves.
            while (reader.Read())
            {
                // Any exception raised inside one pass is swallowed, and the loop continues with
                // the next Read.
                try
                {
                    // windowClosing and Cancel are form fields shared with the rest of MainWindow,
                    // so a close or cancel request stops parsing at the next node.
                    if (windowClosing || Cancel || endOfMessage)
                    {
                        break;
                    }
                    try
                    {
                        // A node named by entry 28694 or 33758 ends the loop when its name sits at
                        // position 2. XmlTextReader counts positions from 1 and reports the
                        // position of the node name, so this is a tag written at the start of its
                        // line. Nested occurrences of those names at other positions pass through.
                        if (reader.Name == StringTable.Get(28694) || reader.Name == StringTable.Get(33758))
                        {
                            if (reader.LinePosition == 2)
                            {
                                break;
                            }
                        }
                        // The name is compared for every node type, so either the opening or the
                        // closing tag of this element switches the method into conversation mode.
                        if (reader.Name == StringTable.Get(33783))
                        {
                            isConversation = true;
                        }
                    }
                    catch
                    {
                    }
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // In conversation mode this case handles only user elements. Every
                            // other element just updates the remembered tag further down.
                            if (isConversation)
                            {
                                if (reader.Name == StringTable.Get(33827))
                                {
                                    // Keeps eventContents the same length as userLoginNames before
                                    // the next user is added. Example: two logins but one content
                                    // entry gives counts 2 and 1, so an empty string is appended
                                    // and both lists have length 2 before the third user's login
                                    // goes in.
                                    if (userLoginNames.Count != eventContents.Count)
                                    {
                                        eventContents.Add("");
                                    }
                                    // Cleared first so that, if the case is left early below, no
                                    // stale tag routes later text nodes.
                                    elementTagName = string.Empty;
                                    if (windowClosing)
                                    {
                                        // This break leaves only the switch; the check at the top
                                        // of the loop then ends the whole loop.
                                        break;
                                    }
                                    try
                                    {
                                        // ReadOuterXml returns the whole user element with its
                                        // children and moves the reader past it. Those children
                                        // therefore never go through the switch, and their values
                                        // are recovered by string search instead.
                                        string elementXml = reader.ReadOuterXml();
                                        if (elementXml.Length == 0)
                                        {
                                            // An empty result leaves the switch before the
                                            // remembered tag is updated, so elementTagName stays
                                            // empty.
                                            break;
                                        }
                                        // Each field is taken from the first occurrence of its
                                        // start and end markers. The substring runs from the start
                                        // marker up to the end marker, and both markers are then
                                        // removed. If the end marker precedes the start marker,
                                        // Substring gets a negative length and throws; the inner
                                        // catch then skips only that field.
                                        int startPos = elementXml.IndexOf(StringTable.Get(33836), 0);
                                        int endPos = elementXml.IndexOf(StringTable.Get(33859), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(33836), "");
                                                elementValue = elementValue.Replace(StringTable.Get(33859), "");
                                                // A login is added only when both markers were
                                                // found, so a user element without them adds no row.
                                                userLoginNames.Add(elementValue);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // First name, using the same marker pair that sender and
                                        // recipient names use.
                                        startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(33884), "");
                                                elementValue = elementValue.Replace(StringTable.Get(33907), "");
                                                userFirstNames.Add(elementValue);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // Last name, using the shared last-name marker pair.
                                        startPos = elementXml.IndexOf(StringTable.Get(33932), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(33953), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(33932), "");
                                                elementValue = elementValue.Replace(StringTable.Get(33953), "");
                                                userLastNames.Add(elementValue);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // Company name, extracted only in conversation mode.
                                        startPos = elementXml.IndexOf(StringTable.Get(33976), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(34003), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(33976), "");
                                                elementValue = elementValue.Replace(StringTable.Get(34003), "");
                                                userCompanyNames.Add(elementValue);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // Email address, using a marker pair that differs from the
                                        // one recipients use for their addresses.
                                        startPos = elementXml.IndexOf(StringTable.Get(34032), 0);
                                        endPos = elementXml.IndexOf(StringTable.Get(34061), 0);
                                        if (startPos != -1 && endPos != -1)
                                        {
                                            try
                                            {
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(34032), "");
                                                elementValue = elementValue.Replace(StringTable.Get(34061), "");
                                                userEmailAddresses.Add(elementValue);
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
                                // Recipient element in mail mode. It is read whole and sorted into
                                // the Bcc lists or the To lists depending on whether a marker
                                // string appears in it.
                                if (reader.Name == StringTable.Get(33808))
                                {
                                    elementTagName = string.Empty;
                                    if (windowClosing)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        string elementXml = reader.ReadOuterXml();
                                        if (elementXml.Length == 0)
                                        {
                                            break;
                                        }
                                        bool isBcc = false;
                                        // The Bcc marker may appear anywhere in the element's
                                        // outer XML, not only at its start.
                                        if (elementXml.IndexOf(StringTable.Get(34092), 0) != -1)
                                        {
                                            isBcc = true;
                                        }
                                        if (isBcc)
                                        {
                                            // When the first-name markers are missing, an empty
                                            // string is added instead, so each recipient element
                                            // contributes exactly one first name.
                                            int startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                            int endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                    elementValue = elementValue.Replace(StringTable.Get(33884), "");
                                                    elementValue = elementValue.Replace(StringTable.Get(33907), "");
                                                    bccFirstNames.Add(elementValue);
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
                                                    string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                    elementValue = elementValue.Replace(StringTable.Get(33932), "");
                                                    elementValue = elementValue.Replace(StringTable.Get(33953), "");
                                                    bccLastNames.Add(elementValue);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                // Same placeholder rule as the first name: a missing
                                                // last name becomes an empty string.
                                                bccLastNames.Add("");
                                            }
                                            // The address is added only when both markers are
                                            // found. No placeholder is inserted here, unlike for
                                            // the names.
                                            startPos = elementXml.IndexOf(StringTable.Get(34129), 0);
                                            endPos = elementXml.IndexOf(StringTable.Get(34176), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                    elementValue = elementValue.Replace(StringTable.Get(34129), "");
                                                    elementValue = elementValue.Replace(StringTable.Get(34176), "");
                                                    bccAddresses.Add(elementValue);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The To branch extracts the same fields with the same
                                            // markers and the same placeholder rules as the Bcc
                                            // branch above.
                                            int startPos = elementXml.IndexOf(StringTable.Get(33884), 0);
                                            int endPos = elementXml.IndexOf(StringTable.Get(33907), 0);
                                            if (startPos != -1 && endPos != -1)
                                            {
                                                try
                                                {
                                                    string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                    elementValue = elementValue.Replace(StringTable.Get(33884), "");
                                                    elementValue = elementValue.Replace(StringTable.Get(33907), "");
                                                    toFirstNames.Add(elementValue);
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
                                                    string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                    elementValue = elementValue.Replace(StringTable.Get(33932), "");
                                                    elementValue = elementValue.Replace(StringTable.Get(33953), "");
                                                    toLastNames.Add(elementValue);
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
                                                    string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                    elementValue = elementValue.Replace(StringTable.Get(34129), "");
                                                    elementValue = elementValue.Replace(StringTable.Get(34176), "");
                                                    toAddresses.Add(elementValue);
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
                                    // Reached when the remembered tag matched the sender tag. The
                                    // current node is the first element after that tag; it is read
                                    // whole, and its name and address fields are taken with the
                                    // same markers used for recipients.
                                    elementTagName = string.Empty;
                                    if (windowClosing)
                                    {
                                        break;
                                    }
                                    try
                                    {
                                        string elementXml = reader.ReadOuterXml();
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
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(33884), "");
                                                elementValue = elementValue.Replace(StringTable.Get(33907), "");
                                                fromFirstName = elementValue;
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
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(33932), "");
                                                elementValue = elementValue.Replace(StringTable.Get(33953), "");
                                                fromLastName = elementValue;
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
                                                string elementValue = elementXml.Substring(startPos, endPos - startPos);
                                                elementValue = elementValue.Replace(StringTable.Get(34129), "");
                                                elementValue = elementValue.Replace(StringTable.Get(34176), "");
                                                fromAddress = elementValue;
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
                                    // Reached on the first element after the attachment container
                                    // tag. The loop below then reads that element and each
                                    // following element whole, one per pass.
                                    elementTagName = string.Empty;
                                    while (true)
                                    {
                                        if (windowClosing)
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            // Each ReadOuterXml consumes one element. The loop
                                            // ends on an empty result, on a window close, or on
                                            // any exception, because the catch below breaks out.
                                            string elementXml = reader.ReadOuterXml();
                                            if (elementXml.Length == 0)
                                            {
                                                break;
                                            }
                                            // Only an element whose XML begins with the attachment
                                            // start marker is parsed. Any other element is skipped
                                            // and the next one is read.
                                            if (elementXml.IndexOf(StringTable.Get(34303), 0) == 0)
                                            {
                                                try
                                                {
                                                    // remainingXml shrinks after each parsed attachment,
                                                    // so one element may hold several attachment marker
                                                    // pairs.
                                                    string attachmentXml = string.Empty;
                                                    string remainingXml = elementXml;
                                                    while (true)
                                                    {
                                                        if (windowClosing)
                                                        {
                                                            break;
                                                        }
                                                        int elementStart = remainingXml.IndexOf(StringTable.Get(34303), 0);
                                                        int elementEnd = remainingXml.IndexOf(StringTable.Get(34340), 0);
                                                        if (elementStart != -1 && elementEnd != -1)
                                                        {
                                                            string attributeValue = "";
                                                            // The attachment text runs from the start marker up
                                                            // to, but not including, the end marker.
                                                            attachmentXml = remainingXml.Substring(elementStart, elementEnd - elementStart);
                                                            // The HTML reference lies between entries 34381 and
                                                            // 34426. After entry 31549 is removed, one leading
                                                            // quote, then one trailing space, then one trailing
                                                            // quote are dropped. Example: a leftover of quote,
                                                            // abc, quote, space becomes abc.
                                                            int attributeStart = attachmentXml.IndexOf(StringTable.Get(34381), 0);
                                                            if (attributeStart != -1)
                                                            {
                                                                int attributeEnd = attachmentXml.IndexOf(StringTable.Get(34426), 0);
                                                                if (attributeEnd != -1)
                                                                {
                                                                    attributeValue = attachmentXml.Substring(attributeStart, attributeEnd - attributeStart);
                                                                    attributeValue = attributeValue.Replace(StringTable.Get(31549), "");
                                                                    // An empty value makes this index throw. The catch
                                                                    // around the whole attachment loop then abandons the
                                                                    // remaining attachments of this element.
                                                                    if (attributeValue[0] == '"')
                                                                        attributeValue = attributeValue.Remove(0, 1);
                                                                    if (attributeValue[attributeValue.Length - 1] == ' ')
                                                                        attributeValue = attributeValue.Remove(attributeValue.Length - 1, 1);
                                                                    if (attributeValue[attributeValue.Length - 1] == '"')
                                                                        attributeValue = attributeValue.Remove(attributeValue.Length - 1, 1);
                                                                    attachmentHtmlReferences.Add(attributeValue);
                                                                }
                                                            }
                                                            string originalFileName = string.Empty;
                                                            // The file name lies between entries 34475 and 34510
                                                            // and is trimmed with the same three checks after
                                                            // entry 31647 is removed.
                                                            attributeStart = attachmentXml.IndexOf(StringTable.Get(34475), 0);
                                                            if (attributeStart != -1)
                                                            {
                                                                int attributeEnd = attachmentXml.IndexOf(StringTable.Get(34510), 0);
                                                                if (attributeEnd != -1)
                                                                {
                                                                    originalFileName = attachmentXml.Substring(attributeStart, attributeEnd - attributeStart);
                                                                    originalFileName = originalFileName.Replace(StringTable.Get(31647), "");
                                                                    if (originalFileName[0] == '"')
                                                                        originalFileName = originalFileName.Remove(0, 1);
                                                                    if (originalFileName[originalFileName.Length - 1] == ' ')
                                                                        originalFileName = originalFileName.Remove(originalFileName.Length - 1, 1);
                                                                    if (originalFileName[originalFileName.Length - 1] == '"')
                                                                        originalFileName = originalFileName.Remove(originalFileName.Length - 1, 1);
                                                                    attachmentFileNames.Add(originalFileName);
                                                                    // Pads the reference list when this attachment had
                                                                    // no reference, so index i in both lists names the
                                                                    // same attachment. Example: one file name and no
                                                                    // reference gives counts 1 and 0, and an empty
                                                                    // reference is appended.
                                                                    if (attachmentHtmlReferences.Count != attachmentFileNames.Count)
                                                                    {
                                                                        attachmentHtmlReferences.Add("");
                                                                    }
                                                                }
                                                            }
                                                            // The inline content id runs from entry 34510 to the
                                                            // end of the attachment text. Entry 31684 is
                                                            // removed, then one leading quote, one trailing '>'
                                                            // and one trailing quote are dropped.
                                                            attributeStart = attachmentXml.IndexOf(StringTable.Get(34510), 0);
                                                            if (attributeStart != -1)
                                                            {
                                                                attributeValue = attachmentXml.Substring(attributeStart, attachmentXml.Length - attributeStart);
                                                                attributeValue = attributeValue.Replace(StringTable.Get(31684), "");
                                                                if (attributeValue[0] == '"')
                                                                    attributeValue = attributeValue.Remove(0, 1);
                                                                if (attributeValue[attributeValue.Length - 1] == '>')
                                                                    attributeValue = attributeValue.Remove(attributeValue.Length - 1, 1);
                                                                if (attributeValue[attributeValue.Length - 1] == '"')
                                                                    attributeValue = attributeValue.Remove(attributeValue.Length - 1, 1);
                                                                attachmentInlineContentIds.Add(attributeValue);
                                                            }
                                                            try
                                                            {
                                                                // Logs the content ids collected so far, joined with
                                                                // commas. A logging failure is ignored.
                                                                logLine = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", attachmentInlineContentIds) + StringTable.Get(18079);
                                                                GlobalPrint(logLine, true);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // Removes elementEnd + 5 characters from the front,
                                                            // so the next search starts after this attachment.
                                                            // Example: with elementEnd at 120, the first 125
                                                            // characters are dropped.
                                                            remainingXml = remainingXml.Remove(0, elementEnd + 5);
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
                                            // Any failure while reading ends the attachment loop.
                                            // Control then falls through to the tag update below.
                                            break;
                                        }
                                    }
                                }
                            }
                            // Records the current node's name as the remembered tag. After
                            // ReadOuterXml, the current node is the one following the consumed
                            // element; if that node is a closing tag, the end-tag prefix is used
                            // instead.
                            elementTagName = StringTable.Get(31942) + reader.Name + StringTable.Get(31954);
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                elementTagName = StringTable.Get(34546) + reader.Name + StringTable.Get(31954);
                            }
                            break;

                        // Text values are routed by the last remembered tag, which was set by the
                        // element that directly encloses the text when no ReadOuterXml intervened.
                        case XmlNodeType.Text:
                            if (elementTagName == StringTable.Get(34551))
                            {
                                // The message id is kept here. Later, it is applied only when
                                // non-empty, and in conversation mode it is replaced by the first
                                // conversation id.
                                messageIdHeaderValue = reader.Value;
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", attachmentInlineContentIds) + StringTable.Get(18079);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34566))
                            {
                                // For this tag the text is only followed by a log line; its value
                                // is not stored.
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", attachmentInlineContentIds) + StringTable.Get(18079);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34629))
                            {
                                // The subject may lose two leading characters later if it starts
                                // with entry 33663.
                                mailSubject = reader.Value;
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", attachmentInlineContentIds) + StringTable.Get(18079);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34648))
                            {
                                // The disclaimer is appended to the plain body after the separator
                                // entries when the message is built.
                                disclaimerText = reader.Value;
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34543) + string.Join(",", attachmentInlineContentIds) + StringTable.Get(18079);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34681))
                            {
                                // The raw date text is kept here and parsed by position after the
                                // loop.
                                mailDate = reader.Value;
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34700);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34713))
                            {
                                // The body text is used later for attachment reference rewriting
                                // and then placed in either the HTML body or the plain body.
                                bodyText = reader.Value;
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34732);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34745))
                            {
                                temp = reader.Value;
                                // One event date is added per matching text node. The first one
                                // becomes the message date in conversation mode.
                                eventDateTimes.Add(temp);
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34700);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34766))
                            {
                                bodyText = reader.Value;
                                // Event content is added to eventContents and also copied into
                                // bodyText. In conversation mode bodyText is replaced later by the
                                // rendered rows.
                                eventContents.Add(bodyText);
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34785);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34804))
                            {
                                string conversationId = reader.Value;
                                // The first conversation id collected becomes both the subject and
                                // the message id in conversation mode.
                                conversationIds.Add(conversationId);
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34837);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            else if (elementTagName == StringTable.Get(34870))
                            {
                                // Only the prefix of this value is tested later, to choose between
                                // the HTML body and the plain body.
                                bodyFormat = reader.Value;
                            }
                            else if (elementTagName == StringTable.Get(34915))
                            {
                                disclaimerReference = reader.Value;
                                try
                                {
                                    logLine = StringTable.Get(33711) + StringTable.Get(34958);
                                    GlobalPrint(logLine, true);
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Closing tags are recorded with their own prefix, so text after a
                            // closing tag matches none of the start-tag tests in the Text case.
                            elementTagName = StringTable.Get(34546) + reader.Name + StringTable.Get(31954);
                            // Which closing tag ends the record depends on the mode. The flag
                            // takes effect at the top of the next pass.
                            if (elementTagName == StringTable.Get(34985) && isConversation)
                            {
                                endOfMessage = true;
                            }
                            else
                            {
                                if (elementTagName == StringTable.Get(35016) && !isConversation)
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

            // A record cut off by end of file produces no output file.
            if (!reader.EOF)
            {
                if (isConversation)
                {
                    // Final padding for the last user, who has no following user element to
                    // trigger the padding done inside the loop.
                    if (userLoginNames.Count != eventContents.Count)
                    {
                        eventContents.Add("");
                    }
                }
                MailMessage mail = new MailMessage();
                try
                {
                    // The display name is the first name, then entry 25105, then the last name.
                    // With only a last name, the display name starts with entry 25105.
                    string mailFromDisplayName = string.Empty;
                    if (fromFirstName.Length != 0)
                    {
                        mailFromDisplayName = fromFirstName;
                    }
                    if (fromLastName.Length != 0)
                    {
                        mailFromDisplayName = mailFromDisplayName + StringTable.Get(25105) + fromLastName;
                    }
                    // Assigned in the same try as the display name, so a failure here also skips
                    // the display name.
                    mail.From = fromAddress;
                    mail.From.DisplayName = mailFromDisplayName;
                }
                catch { }
                try
                {
                    // Names are indexed by address position. A single try covers the whole loop,
                    // so the first exception stops adding the remaining To recipients.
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
                    // Bcc recipients are built the same way, with the same stop-on-first-exception
                    // behaviour.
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
                    // An empty conversation id list makes this index throw, and the catch leaves
                    // the subject unset.
                    if (isConversation)
                    {
                        mailSubject = conversationIds[0];
                    }
                    // When the subject starts with entry 33663, its first two characters are
                    // removed.
                    if (mailSubject.IndexOf(StringTable.Get(33663), 0) == 0)
                    {
                        mailSubject = mailSubject.Substring(2);
                    }
                    mail.Subject = mailSubject;
                }
                catch { }
                // The message id is set only when a message-id text node was seen. In conversation
                // mode the first conversation id is used in its place.
                if (messageIdHeaderValue.Length > 0)
                {
                    if (isConversation)
                    {
                        messageIdHeaderValue = conversationIds[0];
                    }
                    try
                    {
                        mail.MessageId = messageIdHeaderValue;
                    }
                    catch { }
                }
                // For each attachment whose file name contains a '.', every occurrence of its HTML
                // reference in the body text is replaced by that file name.
                for (int i = 0; i < attachmentFileNames.Count; i++)
                {
                    try
                    {
                        string attachmentFileName = string.Empty;
                        try
                        {
                            // A name without a '.' leaves attachmentFileName empty, which skips
                            // the replacement below.
                            if (attachmentFileNames[i].LastIndexOf('.') != -1)
                            {
                                attachmentFileName = attachmentFileNames[i];
                            }
                        }
                        catch
                        {
                            attachmentFileName = string.Empty;
                        }
                        string attachmentHtmlReference = string.Empty;
                        try
                        {
                            // An index past the end of the reference list leaves the reference
                            // empty, so no replacement happens.
                            attachmentHtmlReference = attachmentHtmlReferences[i];
                        }
                        catch { }
                        if (attachmentHtmlReference.Length > 0 && attachmentFileName.Length > 0)
                        {
                            bodyText = bodyText.Replace(attachmentHtmlReference, attachmentFileName);
                        }
                    }
                    catch
                    { }
                }

                try
                {
                    if (isConversation)
                    {
                        try
                        {
                            // The rendered body starts with entry 35104 followed by entry 33663.
                            temp = StringTable.Get(35104);
                            temp += StringTable.Get(33663);
                            // Each user becomes one line: entry 33663, then eight quoted fields
                            // separated by commas, in the order login, first name, last name,
                            // company, email, event time, content, conversation id. Example: a
                            // user with login ab and nothing else yields
                            // "ab","","","","","","","".
                            for (int i = 0; i < userLoginNames.Count; i++)
                            {
                                try
                                {
                                    char quote = '"';
                                    char comma = ',';
                                    temp += StringTable.Get(33663);
                                    try
                                    {
                                        // Each field has its own catch, so a list that is shorter
                                        // than the login list yields an empty quoted field instead
                                        // of dropping the line.
                                        temp = temp + quote + userLoginNames[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + userFirstNames[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + userLastNames[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + userCompanyNames[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + userEmailAddresses[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + eventDateTimes[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + eventContents[i] + quote + comma;
                                    }
                                    catch
                                    {
                                        temp = temp + quote + quote + comma;
                                    }
                                    try
                                    {
                                        temp = temp + quote + conversationIds[i] + quote;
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
                            // The rendered rows replace any body text captured from text nodes.
                            bodyText = temp;
                            mail.Body = bodyText;
                        }
                        catch
                        {
                        }
                    }
                    // Removes the first two characters when the body starts with entry 33663, as
                    // the subject handling does.
                    if (bodyText.IndexOf(StringTable.Get(33663), 0) == 0)
                    {
                        bodyText = bodyText.Substring(2);
                        mail.Body = bodyText;
                    }
                    // A non-empty disclaimer is appended after separator entries 35326 and 35335,
                    // followed by entry 33663 and the disclaimer. Both branches append the same
                    // text; the first branch first removes two leading characters from the
                    // disclaimer.
                    if (disclaimerText.Length > 0)
                    {
                        if (disclaimerText.IndexOf(StringTable.Get(33663), 0) == 0)
                        {
                            disclaimerText = disclaimerText.Substring(2);
                            mail.Body = mail.Body + StringTable.Get(35326) + StringTable.Get(35335);
                            mail.Body = mail.Body + StringTable.Get(33663) + disclaimerText;
                        }
                        else
                        {
                            mail.Body = mail.Body + StringTable.Get(35326) + StringTable.Get(35335);
                            mail.Body = mail.Body + StringTable.Get(33663) + disclaimerText;
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // If the format starts with entry 35360, the body text becomes the HTML body
                    // and mail.Body keeps whatever was set above. Otherwise the body text is
                    // prepended unless the body already starts with it, which avoids doubling text
                    // assigned earlier.
                    if (bodyFormat.StartsWith(StringTable.Get(35360)))
                        mail.HtmlBody = bodyText;
                    else if (mail.Body == null || mail.Body.IndexOf(bodyText, 0) != 0)
                        mail.Body = bodyText + mail.Body;
                }
                catch { }

                try
                {
                    string dateValue = string.Empty;
                    if (isConversation)
                    {
                        // In conversation mode the first event time is parsed with invariant
                        // culture. An empty list throws, and the catch leaves the date unset.
                        dateValue = eventDateTimes[0];
                        mail.Date = Convert.ToDateTime(dateValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // In mail mode, entry 35363 is removed, characters 0 to 9 become the date
                        // part, character 10 is dropped, and the text from index 11 becomes the
                        // time part after entry 25759 is replaced with 33017. The parts are joined
                        // with entry 25105 and parsed with invariant culture. Text shorter than 11
                        // characters makes Substring throw, and the date stays unset.
                        mailDate = mailDate.Replace(StringTable.Get(35363), "");
                        string datePart = mailDate.Substring(0, 10);
                        dateValue = mailDate.Substring(11);
                        dateValue = dateValue.Replace(StringTable.Get(25759), StringTable.Get(33017));
                        mail.Date = Convert.ToDateTime(datePart + StringTable.Get(25105) + dateValue, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception) { }
                try
                {
                    mail.IsDraft = false;
                    // Saves in the Unicode Outlook MSG format, keeping the dates set on the
                    // message instead of the save time.
                    MsgSaveOptions options = new MsgSaveOptions(MailMessageSaveType.OutlookMessageFormatUnicode);
                    options.PreserveOriginalDates = true;
                    mail.Save(output, options);
                    mail.Dispose();
                }
                catch
                {
                    // Errors from building the options or from saving are rethrown to the caller,
                    // unlike every earlier step, which swallows its exceptions.
                    throw;
                }
            }
        }
    }
}
