/*
 * Checks conversion into an IMAP account against a real Dovecot server. DovecotServer, shared by
 * every test in ImapTests as an xUnit class fixture, picks a free loopback port, fills the
 * dovecot.conf template next to the test binaries with its own folder and port, writes a one-user
 * password file, starts Dovecot, and waits until the port accepts connections. Dispose stops the
 * server with the same configuration. The tests fill the IMAP login in MainWindow through
 * WindowDriver, press Start, and then inspect the account with MailKit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MailKit;
using Xunit;

namespace XMLConverterWizard.Tests
{
    // Starts a real Dovecot IMAP server on 127.0.0.1 with the user alice (password secret) and stops it afterwards.
    public sealed class DovecotServer : IDisposable
    {
        /// <summary>
        /// Kept so that Dispose stops the server with the same configuration file it was started
        /// with.
        /// </summary>
        private readonly string configuration;

        public DovecotServer()
        {
            string directory = WindowDriver.NewFolder();
            // Binding port 0 lets the system choose a free port; the listener is stopped right
            // away so that Dovecot can bind that number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            this.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            this.configuration = Path.Combine(directory, "dovecot.conf");
            // The template's {directory} and {port} placeholders are replaced, so each fixture
            // gets its own paths and port.
            File.WriteAllText(this.configuration, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dovecot.conf"))
                .Replace("{directory}", directory).Replace("{port}", this.Port.ToString()));
            // Dovecot passwd format with the {PLAIN} scheme, so the password is stored exactly as
            // written.
            File.WriteAllText(Path.Combine(directory, "passwd"), "alice:{PLAIN}secret\n");
            Directory.CreateDirectory(Path.Combine(directory, "mail"));
            // Hands the mail folder to the dovecot user and group; Run fails the fixture if chown
            // exits with a nonzero code.
            Run("chown", "dovecot:dovecot " + Path.Combine(directory, "mail"));
            Run("dovecot", "-c " + this.configuration);
            // Polls until Dovecot accepts a TCP connection. Failed attempts 0 to 49 each sleep 100
            // ms, so after about 5 seconds the filter turns false and the next SocketException
            // escapes and fails the fixture.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", this.Port))
                    {
                        break;
                    }
                }
                catch (SocketException) when (attempt < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public int Port { get; }

        public void Dispose()
        {
            Run("dovecot", "-c " + this.configuration + " stop");
        }

        /// <summary>
        /// Starts the program directly without the shell, waits for it, and asserts a zero exit
        /// code, so a failing command fails the setup.
        /// </summary>
        private static void Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }

    public class ImapTests : IClassFixture<DovecotServer>
    {
        private readonly DovecotServer server;

        public ImapTests(DovecotServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Chooses the output at position 37 and points the login at localhost on the fixture's
        /// port; the source folder is a fresh copy of the example dump.
        /// </summary>
        private void EnterLogin(WindowDriver driver, string user, string password)
        {
            driver.ChooseOutput(37);
            driver.Get<TextBox>("serverTextBox").Text = "localhost";
            driver.Get<TextBox>("portTextBox").Text = this.server.Port.ToString();
            driver.Get<TextBox>("userNameTextBox").Text = user;
            driver.Get<TextBox>("passwordTextBox").Text = password;
            driver.Set("strSourceDirectory", WindowDriver.ExampleSourceFolder());
        }

        /// <summary>
        /// Names of the folders directly under alice's first personal namespace, read over an
        /// unencrypted connection.
        /// </summary>
        private string[] FolderNames()
        {
            using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
            {
                client.Connect("127.0.0.1", this.server.Port, MailKit.Security.SecureSocketOptions.None);
                client.Authenticate("alice", "secret");
                return client.GetFolder(client.PersonalNamespaces[0]).GetSubfolders().Select(folder => folder.Name).ToArray();
            }
        }

        // A refused Start empties the folder name; the corrected Start in the same window makes a new folder.
        [Fact]
        public void PutsTheExampleDumpIntoANewImapFolder()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                this.EnterLogin(driver, "alice", "");
                Assert.Equal("Please enter the email address and password of your IMAP account.", driver.PressStartAndWaitForMessage());
                // Taken after the refused Start, so only a folder made by the accepted Start
                // counts as new.
                string[] foldersBefore = this.FolderNames();
                driver.Get<TextBox>("passwordTextBox").Text = "secret";

                Assert.Equal("3 items converted.", driver.PressStartAndWaitForMessage());

                // Assert.Single fails unless exactly one folder appeared, and it returns that
                // folder's name.
                string folderName = Assert.Single(this.FolderNames().Except(foldersBefore));
                using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
                {
                    client.Connect("127.0.0.1", this.server.Port, MailKit.Security.SecureSocketOptions.None);
                    client.Authenticate("alice", "secret");
                    IMailFolder folder = client.GetFolder(client.PersonalNamespaces[0]).GetSubfolder(folderName);
                    folder.Open(FolderAccess.ReadOnly);
                    // Reads every message by index, from 0 to Count - 1, in the order the folder
                    // holds them.
                    var messages = Enumerable.Range(0, folder.Count).Select(index => folder.GetMessage(index)).ToList();
                    // Unlike the sorted Exchange check, this compares messages in folder order,
                    // with both Quarterly figures messages before the PCHAT item.
                    Assert.Equal(new[] { "Quarterly figures", "RE: Quarterly figures", "PCHAT-0x10000028B74F5" }, messages.Select(message => message.Subject));
                    // The third item has no sender, so its From list prints as an empty string.
                    Assert.Equal(new[] { "\"John Smith\" <john.smith@example.com>", "\"Mary Jones\" <mary.jones@example.com>", "" }, messages.Select(message => message.From.ToString()));
                }
            }
        }

        [Fact]
        public void RefusedLoginsEndInTheirMessageAndResetTheWindow()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                this.EnterLogin(driver, "alice", "wrong");
                // The expected text for a wrong password is taken from the window's string table
                // rather than written here as a literal.
                Assert.Equal(StringTable.Get(24587), driver.PressStartAndWaitForMessage());
                // Waits for the reset that follows the refusal before the same window is used
                // again.
                driver.WaitFor(() => driver.Get<TextBox>("outputFolderTextBox").Text == string.Empty);

                this.EnterLogin(driver, "", "secret");
                // An empty user name gets the same prompt as an empty password, and Start stays
                // enabled so the user can try again.
                Assert.Equal("Please enter the email address and password of your IMAP account.", driver.PressStartAndWaitForMessage());
                Assert.True(driver.Get<Button>("startButton").Enabled);
            }
        }
    }
}
