/*
 * Checks conversion into Exchange-style mailboxes by driving MainWindow through WindowDriver and
 * then reading what landed on disk. The constructor writes a users file of name and password lines
 * into a fresh folder and puts that folder's path into an environment variable, and the tests
 * expect converted items as .msg files under that folder, in <user>/Inbox. InboxSubjects opens
 * those files with MsgReader so the subjects can be compared. Each test fills a login, presses
 * Start through the driver, and asserts the message box text and the inbox contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MsgReader.Outlook;
using Xunit;

namespace XMLConverterWizard.Tests
{
    public class ExchangeTests
    {
        /// <summary>
        /// A fresh folder for each test, since xUnit builds a new class instance for every test, so
        /// mailboxes never carry over between tests.
        /// </summary>
        private readonly string mailboxes = WindowDriver.NewFolder();

        public ExchangeTests()
        {
            // Each line is a user name followed by its password; the second password, "hunter 2",
            // contains a space, and the second test signs in with exactly that string.
            File.WriteAllText(Path.Combine(this.mailboxes, "users"), "alice secret\nbob@example.com hunter 2\n");
            Environment.SetEnvironmentVariable("EWS_STANDIN_DIR", this.mailboxes);
        }

        /// <summary>
        /// Chooses the output at the given combo position, fills the server and login fields, and
        /// points the window's private source folder at a fresh copy of the example dump.
        /// </summary>
        private static void EnterLogin(WindowDriver driver, int output, string user, string password)
        {
            driver.ChooseOutput(output);
            driver.Get<TextBox>("serverTextBox").Text = "exchange.example.com";
            driver.Get<TextBox>("userNameTextBox").Text = user;
            driver.Get<TextBox>("passwordTextBox").Text = password;
            driver.Set("strSourceDirectory", WindowDriver.ExampleSourceFolder());
        }

        /// <summary>
        /// Returns the inbox subjects in sorted order, or an empty array when the user's Inbox
        /// folder was never created, so Assert.Empty holds for an untouched mailbox; each Message
        /// is disposed right after its subject is read, which releases the .msg file.
        /// </summary>
        private string[] InboxSubjects(string user)
        {
            string inbox = Path.Combine(this.mailboxes, user, "Inbox");
            if (!Directory.Exists(inbox))
            {
                return new string[0];
            }
            return Directory.GetFiles(inbox, "*.msg").Select(path =>
            {
                using (Storage.Message message = new Storage.Message(path))
                {
                    return message.Subject;
                }
            }).OrderBy(subject => subject).ToArray();
        }

        [Fact]
        public void PutsTheExampleDumpIntoTheExchangeInbox()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                // The domain part is not expected on disk: signing in as EXAMPLE\alice should fill
                // the alice folder.
                EnterLogin(driver, 32, "EXAMPLE\\alice", "secret");

                Assert.Equal("3 items converted.", driver.PressStartAndWaitForMessage());

                // Sorting in InboxSubjects makes this comparison independent of the order the
                // files were written.
                Assert.Equal(new[] { "PCHAT-0x10000028B74F5", "Quarterly figures", "RE: Quarterly figures" }, this.InboxSubjects("alice"));
            }
        }

        [Fact]
        public void Office365PutsTheExampleDumpIntoTheInbox()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                EnterLogin(driver, 30, "bob@example.com", "hunter 2");

                Assert.Equal("3 items converted.", driver.PressStartAndWaitForMessage());

                Assert.Equal(3, this.InboxSubjects("bob@example.com").Length);
            }
        }

        [Fact]
        public void AllMailboxesListsThemAndApplyFillsOnlyTheTickedOne()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                // With this box ticked, Start lists the mailboxes in a tree instead of converting,
                // and the start button turns into Apply.
                driver.Get<CheckBox>("domainbaseCheckbox").Checked = true;
                EnterLogin(driver, 32, "EXAMPLE\\alice", "secret");
                TreeView tree = driver.Get<TreeView>("mailboxTreeView");

                driver.Get<Button>("startButton").PerformClick();
                // One root node, holding one child for each entry of the users file.
                driver.WaitFor(() => tree.Nodes.Count == 1 && tree.Visible);

                Assert.Equal(new[] { "alice", "bob@example.com" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Equal("&Apply", driver.Get<Button>("startButton").Text);
                // Only the second child is ticked, so only bob's inbox should get the three items.
                tree.Nodes[0].Nodes[1].Checked = true;
                Assert.Equal("3 items converted.", driver.PressStartAndWaitForMessage());
                Assert.Equal(3, this.InboxSubjects("bob@example.com").Length);
                Assert.Empty(this.InboxSubjects("alice"));

                // The next Apply signs in again and lists the mailboxes afresh.
                Assert.Empty(tree.Nodes);
                driver.Get<Button>("startButton").PerformClick();
                driver.WaitFor(() => tree.Nodes.Count == 1);
                // Ticking alice this time fills her inbox, and bob's count staying at 3 shows that
                // his mailbox was not written again.
                tree.Nodes[0].Nodes[0].Checked = true;
                Assert.Equal("3 items converted.", driver.PressStartAndWaitForMessage());
                Assert.Equal(3, this.InboxSubjects("alice").Length);
                Assert.Equal(3, this.InboxSubjects("bob@example.com").Length);
            }
        }

        [Fact]
        public void WrongPasswordEndsInTheErrorMessageAndResetsTheWindow()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                EnterLogin(driver, 32, "EXAMPLE\\alice", "wrong");

                Assert.Equal("Unable to connect to server, please make sure entered Password is correct!", driver.PressStartAndWaitForMessage());

                // The window resets after the failure; waiting for the emptied output folder box
                // keeps the inbox check from running before that reset.
                driver.WaitFor(() => driver.Get<TextBox>("outputFolderTextBox").Text == string.Empty);
                Assert.Empty(this.InboxSubjects("alice"));
            }
        }
    }
}
