/*
 * Drives MainWindow end to end through WindowDriver. Each test points the window at a source
 * folder and an output folder, presses Start and takes the final message box text. It then opens
 * the written .msg files with MsgReader to check sender, recipients, subject, bodies and sent
 * time. Sources are either the shared example folder or small XML dumps written into fresh
 * folders. The later tests cover a save blocked by a directory, an empty source, Cancel during a
 * long run, and Exit during a run, which must end the worker with no message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MsgReader.Outlook;
using Xunit;

namespace XMLConverterWizard.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Sets the private source field by name and the output box, then returns the message box
        /// text, which ConvertSourceFiles builds as the count, "items converted." and any error.
        /// </summary>
        private static string Convert(WindowDriver driver, string sourceFolder, string outputFolder)
        {
            driver.Set("strSourceDirectory", sourceFolder);
            driver.Get<TextBox>("outputFolderTextBox").Text = outputFolder;
            return driver.PressStartAndWaitForMessage();
        }

        private static Storage.Message Read(string path)
        {
            return new Storage.Message(path);
        }

        /// <summary>
        /// Joins the recipients of one type as Name &lt;address&gt; with "; ", in stored order. No
        /// recipient of that type gives an empty string, which the second message's Bcc check
        /// expects.
        /// </summary>
        private static string Recipients(Storage.Message message, RecipientType type)
        {
            return string.Join("; ", message.Recipients.Where(recipient => recipient.Type == type).Select(recipient => recipient.DisplayName + " <" + recipient.Email + ">"));
        }

        [Fact]
        public void ConvertsTheExampleDumpToMsgFiles()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string output = Path.Combine(WindowDriver.NewFolder(), "out");

                // The example dump yields three items, named from the dump's file name plus item
                // numbers 1 to 3.
                Assert.Equal("3 items converted.", Convert(driver, WindowDriver.ExampleSourceFolder(), output));

                Assert.Equal(new[] { "dump_1.msg", "dump_2.msg", "dump_3.msg" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(name => name));
                using (Storage.Message first = Read(Path.Combine(output, "dump_1.msg")))
                {
                    Assert.Equal("John Smith <john.smith@example.com>", first.Sender.DisplayName + " <" + first.Sender.Email + ">");
                    Assert.Equal("Mary Jones <mary.jones@example.com>; Peter Brown <peter.brown@example.org>", Recipients(first, RecipientType.To));
                    Assert.Equal("Records Archive <archive@example.com>", Recipients(first, RecipientType.Bcc));
                    Assert.Equal("Quarterly figures", first.Subject);
                    Assert.Equal("Hello Mary and Peter, the Q1 figures are final. Regards, John", first.BodyText.Trim());
                    // Sent times are compared as local time, the form MailMessage.Load also
                    // returns.
                    Assert.Equal(new DateTime(2023, 5, 14, 9, 30, 0), first.SentOn.Value.LocalDateTime);
                }
                using (Storage.Message second = Read(Path.Combine(output, "dump_2.msg")))
                {
                    Assert.Equal("Mary Jones <mary.jones@example.com>", second.Sender.DisplayName + " <" + second.Sender.Email + ">");
                    Assert.Equal("John Smith <john.smith@example.com>; Anna Lee <anna.lee@example.net>", Recipients(second, RecipientType.To));
                    Assert.Equal("", Recipients(second, RecipientType.Bcc));
                    Assert.Equal("RE: Quarterly figures", second.Subject);
                    Assert.Equal("Thanks John, see [chart1.png] and [chart2.png]. Mary", second.BodyText.Trim());
                    Assert.Equal(new DateTime(2023, 5, 15, 14, 5, 10), second.SentOn.Value.LocalDateTime);
                }
                using (Storage.Message chat = Read(Path.Combine(output, "dump_3.msg")))
                {
                    // The third item is a chat: its subject is the conversation id and its body is
                    // CSV, a header and then one row per chat line. Splitting on CR and LF and
                    // dropping empty entries makes line endings irrelevant.
                    Assert.Equal("PCHAT-0x10000028B74F5", chat.Subject);
                    string[] rows = chat.BodyText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal(new[]
                    {
                        "\"LoginName\",\"FirstName\",\"LastName\",\"CompanyName\",\"EmailAddress\",\"DateTime\",\"Content\",\"ConversationID\"",
                        "\"JSMITH12\",\"John\",\"Smith\",\"EXAMPLE CAPITAL\",\"JSMITH12@example.net\",\"05/16/2023 10:00:05\",\"\",\"PCHAT-0x10000028B74F5\"",
                        "\"JSMITH12\",\"John\",\"Smith\",\"EXAMPLE CAPITAL\",\"JSMITH12@example.net\",\"05/16/2023 10:01:10\",\"Morning Mary, are the Q1 charts final?\",\"PCHAT-0x10000028B74F5\"",
                        "\"MJONES7\",\"Mary\",\"Jones\",\"EXAMPLE CAPITAL\",\"MJONES7@example.net\",\"05/16/2023 10:02:30\",\"Yes, I mailed them yesterday.\",\"PCHAT-0x10000028B74F5\"",
                    }, rows);
                    Assert.Equal(new DateTime(2023, 5, 16, 10, 0, 5), chat.SentOn.Value.LocalDateTime);
                }
                // After the message box the window must be idle again, with Start back on the
                // button and the progress bar hidden.
                Assert.Equal("&Start", driver.Get<Button>("startButton").Text);
                Assert.False(driver.Get<ProgressBar>("progressBar").Visible);
            }
        }

        [Fact]
        public void HtmlBodyFormatSavesTheBodyAsHtml()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = WindowDriver.NewFolder();
                // MsgBody holds escaped markup that the XML reader unescapes, so with format HTML
                // the saved HTML body must contain real tags.
                File.WriteAllText(Path.Combine(source, "html.xml"), "<FileDump>\n<Message>\n  <MsgID>1</MsgID>\n  <MsgTime>2023-05-14-09.30.00</MsgTime>\n  <Subject>Html</Subject>\n"
                    + "  <MsgBodyContentFormat>HTML</MsgBodyContentFormat>\n  <MsgBody>&lt;p&gt;Hello &lt;b&gt;world&lt;/b&gt;&lt;/p&gt;</MsgBody>\n</Message>\n</FileDump>\n");
                string output = WindowDriver.NewFolder();

                Assert.Equal("1 items converted.", Convert(driver, source, output));

                using (Storage.Message message = Read(Path.Combine(output, "html_1.msg")))
                {
                    Assert.Contains("<p>Hello <b>world</b></p>", message.BodyHtml);
                }
            }
        }

        [Fact]
        public void NoRecipientOrBodyTextIsLost()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = WindowDriver.NewFolder();
                // The first message has one recipient with only an address, one with first and
                // last names, and a disclaimer. The second has no MsgBodyContentFormat and must
                // still give a text body.
                File.WriteAllText(Path.Combine(source, "names.xml"), "<FileDump>\n<Message>\n  <MsgID>1</MsgID>\n  <Subject>Names</Subject>\n"
                    + "  <Recipient DeliveryType=\"TO\">\n    <UserInfo>\n      <CorporateEmailAddress>desk@example.com</CorporateEmailAddress>\n    </UserInfo>\n  </Recipient>\n"
                    + "  <Recipient DeliveryType=\"TO\">\n    <UserInfo>\n      <FirstName>Mary</FirstName>\n      <LastName>Jones</LastName>\n      <CorporateEmailAddress>mary.jones@example.com</CorporateEmailAddress>\n    </UserInfo>\n  </Recipient>\n"
                    + "  <MsgBodyContentFormat>TEXT</MsgBodyContentFormat>\n  <MsgBody>Hello</MsgBody>\n  <DisclaimerText>Confidential</DisclaimerText>\n</Message>\n"
                    + "<Message>\n  <MsgID>2</MsgID>\n  <Subject>No format</Subject>\n  <MsgBody>Plain</MsgBody>\n</Message>\n</FileDump>\n");
                string output = WindowDriver.NewFolder();

                Assert.Equal("2 items converted.", Convert(driver, source, output));

                using (Storage.Message message = Read(Path.Combine(output, "names_1.msg")))
                {
                    Assert.Equal(new[] { "desk@example.com", "mary.jones@example.com" }, message.Recipients.Select(recipient => recipient.Email));
                    // The display name comes from FirstName and LastName joined by a space.
                    Assert.Equal("Mary Jones", message.Recipients[1].DisplayName);
                    // CR is stripped so that only LF breaks are compared. The disclaimer follows
                    // the body after a blank line and a dashed rule.
                    Assert.Equal("Hello\n\n------------\nConfidential", message.BodyText.Replace("\r", string.Empty).Trim());
                }
                using (Storage.Message message = Read(Path.Combine(output, "names_2.msg")))
                {
                    Assert.Equal("Plain", message.BodyText.Trim());
                }
            }
        }

        [Fact]
        public void DatesReadTheSameWhereTheDayComesFirst()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            // DefaultThreadCurrentCulture applies to threads started afterwards, so the window and
            // worker run under en-GB, where the day comes first. Read that way, the chat's
            // month-first times would give a month above 12, so the expected sent time requires
            // month-first reading whatever the culture.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-GB");
            try
            {
                using (WindowDriver driver = new WindowDriver())
                {
                    string output = WindowDriver.NewFolder();

                    Assert.Equal("3 items converted.", Convert(driver, WindowDriver.ExampleSourceFolder(), output));

                    using (Storage.Message chat = Read(Path.Combine(output, "dump_3.msg")))
                    {
                        Assert.Equal(new DateTime(2023, 5, 16, 10, 0, 5), chat.SentOn.Value.LocalDateTime);
                    }
                }
            }
            finally
            {
                // Restored so that later tests start with the old default.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
            }
        }

        [Fact]
        public void SubfoldersWithFilesOfOneNameKeepEachOutput()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string source = WindowDriver.NewFolder();
                foreach (string folder in new[] { "first", "second" })
                {
                    Directory.CreateDirectory(Path.Combine(source, folder));
                    // Both subfolders hold a dump.xml with one message whose subject is the folder
                    // name, so their outputs would share a name if folders were not mirrored.
                    File.WriteAllText(Path.Combine(source, folder, "dump.xml"), "<FileDump>\n<Message>\n  <MsgID>1</MsgID>\n  <Subject>" + folder + "</Subject>\n</Message>\n</FileDump>\n");
                }
                // The box shows for the IMAP outputs and stays ticked when MSG is chosen again.
                driver.ChooseOutput(37);
                driver.Get<CheckBox>("checkBoxIncludeSubFolders").Checked = true;
                driver.ChooseOutput(5);
                string output = WindowDriver.NewFolder();

                Assert.Equal("2 items converted.", Convert(driver, source, output));

                foreach (string folder in new[] { "first", "second" })
                {
                    // Each output sits under its matching subfolder, because ConvertSourceFiles
                    // joins the output folder with the file's relative directory.
                    using (Storage.Message message = Read(Path.Combine(output, folder, "dump_1.msg")))
                    {
                        Assert.Equal(folder, message.Subject);
                    }
                }
            }
        }

        [Fact]
        public void AFailedSaveEndsTheRunWithItsError()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string output = WindowDriver.NewFolder();
                // A directory named like the second item's file makes that save fail.
                Directory.CreateDirectory(Path.Combine(output, "dump_2.msg"));

                string message = Convert(driver, WindowDriver.ExampleSourceFolder(), output);

                // The run stops at the failure: one item is counted, the error after the count
                // names the blocked path, and no third file is written. GetFiles lists files only,
                // so the blocking directory does not appear.
                Assert.StartsWith("1 items converted. ", message);
                Assert.Contains("dump_2.msg", message);
                Assert.Equal(new[] { "dump_1.msg" }, Directory.GetFiles(output).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void EmptySourceFolderConvertsNothing()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string output = WindowDriver.NewFolder();

                // No XML files means no items, so the output folder stays empty and the window
                // returns to idle.
                Assert.Equal("0 items converted.", Convert(driver, WindowDriver.NewFolder(), output));

                Assert.Empty(Directory.GetFiles(output));
                Assert.Equal("&Start", driver.Get<Button>("startButton").Text);
            }
        }

        // Starts the conversion of a dump of 300 messages and waits until the first are converted.
        private static void StartLongRun(WindowDriver driver, string output)
        {
            string source = WindowDriver.NewFolder();
            StringBuilder dump = new StringBuilder("<FileDump>\n");
            // 300 messages keep the run going long enough to act while it is still converting.
            for (int number = 0; number < 300; number++)
            {
                dump.Append("<Message>\n  <MsgID>" + number + "</MsgID>\n  <Subject>Message " + number + "</Subject>\n  <MsgBody>Body</MsgBody>\n</Message>\n");
            }
            File.WriteAllText(Path.Combine(source, "many.xml"), dump.Append("</FileDump>\n").ToString());
            driver.Set("strSourceDirectory", source);
            driver.Get<TextBox>("outputFolderTextBox").Text = output;
            driver.Get<Button>("startButton").PerformClick();
            // A non-empty status label means at least one item has been counted, because the run
            // clears the label first and writes the count after each item.
            driver.WaitFor(() => driver.Get<Label>("statusLabel").Text != string.Empty);
        }

        [Fact]
        public void CancelStopsTheRun()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string output = WindowDriver.NewFolder();
                Button start = driver.Get<Button>("startButton");

                StartLongRun(driver, output);
                // While the worker runs, the start button acts as Cancel, so the press below sets
                // the Cancel flag.
                Assert.Equal("&Cancel", start.Text);
                string message = driver.PressStartAndWaitForMessage();

                int converted = int.Parse(message.Split(' ')[0]);
                // The run stopped early but after its first item, and every counted item is a file
                // in the output folder.
                Assert.InRange(converted, 1, 299);
                Assert.Equal(converted, Directory.GetFiles(output).Length);
            }
        }

        [Fact]
        public void ExitDuringARunEndsTheWorkerWithoutAMessageBox()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                StartLongRun(driver, WindowDriver.NewFolder());
                // The thread is fetched before Exit, because the form is disposed afterwards.
                System.Threading.Thread worker = driver.Get<System.Threading.Thread>("conversionThread");
                Button exit = driver.Get<Button>("nextButton");
                Assert.Equal("&Exit", exit.Text);

                // Exit closes the form, and the closing flag makes the worker stop reading and
                // return before its message box, so none may be recorded.
                exit.PerformClick();
                driver.WaitFor(() => !worker.IsAlive);

                Assert.True(driver.Window.IsDisposed);
                Assert.Empty(driver.MessageBoxTexts);
            }
        }
    }
}
