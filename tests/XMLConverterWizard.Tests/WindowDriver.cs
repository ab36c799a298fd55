// Test helper: drives MainWindow as a user does. It opens the window, reaches its private members by reflection,
// pumps its messages, and from another thread clicks OK on each message box and answers a save-file dialog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XMLConverterWizard.Tests
{
    internal sealed class WindowDriver : IDisposable
    {
        /// <summary>
        /// Reaches the private designer fields of MainWindow and of framework dialogs as well as
        /// the public ones.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Texts of the message boxes seen so far, in order. The answerer thread writes it and the
        /// test thread reads it, so every access takes its lock.
        /// </summary>
        private readonly List<string> messageBoxTexts = new List<string>();
        /// <summary>
        /// Forms already answered. HashSet.Add returns false for a box that is still open, so it is
        /// not recorded or clicked twice. Only the answerer thread touches this set.
        /// </summary>
        private readonly HashSet<Form> answeredForms = new HashSet<Form>();
        private readonly Thread answerer;
        /// <summary>
        /// Volatile so that the answerer loop sees the flag Dispose sets from the test thread.
        /// </summary>
        private volatile bool closed;
        /// <summary>
        /// Set by the test thread and taken by the answerer, which clears it after answering, so
        /// each registration answers one dialog.
        /// </summary>
        private FileDialog pendingFileDialog;
        private string pendingFileName;

        public WindowDriver()
        {
            this.Window = new MainWindow();
            // Show followed by one DoEvents creates the window's handles before the tests touch
            // its controls.
            this.Window.Show();
            Application.DoEvents();
            // A background thread, so it never keeps the test process alive; it polls for dialogs
            // while the test thread pumps messages.
            this.answerer = new Thread(this.AnswerDialogs) { IsBackground = true };
            this.answerer.Start();
        }

        public MainWindow Window { get; }

        public List<string> MessageBoxTexts
        {
            // Returns a copy made under the lock, so callers can count and index it while the
            // answerer keeps adding texts.
            get { lock (this.messageBoxTexts) { return this.messageBoxTexts.ToList(); } }
        }

        public static string NewFolder()
        {
            // Each call gives a new folder under the temp directory, named by a GUID in N format
            // (32 hex digits, no hyphens).
            string folder = Path.Combine(Path.GetTempPath(), "XMLConverterWizardTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // A new folder holding a copy of the README's example dump.
        public static string ExampleSourceFolder()
        {
            string folder = NewFolder();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dump.xml"), Path.Combine(folder, "dump.xml"));
            return folder;
        }

        public T Get<T>(string name)
        {
            // Reads a field by name. If the name is wrong, GetField returns null and the call
            // throws NullReferenceException; a wrong T throws InvalidCastException.
            return (T)typeof(MainWindow).GetField(name, Members).GetValue(this.Window);
        }

        public void Set(string name, object value)
        {
            typeof(MainWindow).GetField(name, Members).SetValue(this.Window, value);
        }

        public void ChooseOutput(int position)
        {
            // Setting SelectedIndex raises the combo box's SelectedIndexChanged, so the window
            // reacts as it would to a user's choice.
            this.Get<ComboBox>("outputComboBox").SelectedIndex = position;
        }

        public void AnswerNextFileDialog(FileDialog dialog, string fileName)
        {
            // The name is stored before the dialog, because the answerer treats a non-null dialog
            // as the signal to act.
            this.pendingFileName = fileName;
            this.pendingFileDialog = dialog;
        }

        /// <summary>
        /// Polls the condition on the calling thread and pumps messages every 20 ms between checks,
        /// so the window's own work and the answerer's BeginInvoke calls can run. After the given
        /// seconds, 60 by default, it throws with every message box text seen so far.
        /// </summary>
        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("The window did not get there; message boxes: " + string.Join(" | ", this.MessageBoxTexts));
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Presses the Start button and waits for the next message box and for the window to be ready again.
        public string PressStartAndWaitForMessage()
        {
            // Counting before the click keeps a message box from an earlier action from satisfying
            // the wait.
            int boxesBefore = this.MessageBoxTexts.Count;
            this.Get<Button>("startButton").PerformClick();
            // Besides a new box, the wait needs the conversion thread gone, the connection worker
            // idle, and the start button no longer showing the text StringTable.Get(3073) returns,
            // so the next step starts on an idle window.
            this.WaitFor(() => this.MessageBoxTexts.Count > boxesBefore
                && this.Get<Thread>("conversionThread") == null
                && !this.Get<System.ComponentModel.BackgroundWorker>("ConnectionWorker").IsBusy
                && this.Get<Button>("startButton").Text != StringTable.Get(3073));
            return this.MessageBoxTexts.Last();
        }

        public void Dispose()
        {
            // The answerer is stopped and joined before the window closes, so it never clicks on
            // forms that are being torn down.
            this.closed = true;
            this.answerer.Join();
            this.Window.Close();
            this.Window.Dispose();
        }

        private void AnswerDialogs()
        {
            while (!this.closed)
            {
                Thread.Sleep(100);
                Form[] forms;
                try
                {
                    // Enumerating OpenForms while the UI thread opens or closes a form can throw
                    // InvalidOperationException; that round is skipped and tried again.
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    // Forms whose type has a private msgbox_text field are taken as message boxes.
                    // IsHandleCreated is required because BeginInvoke needs a handle.
                    FieldInfo text = form.GetType().GetField("msgbox_text", Members);
                    if (text != null && form.IsHandleCreated && this.answeredForms.Add(form))
                    {
                        lock (this.messageBoxTexts)
                        {
                            this.messageBoxTexts.Add((string)text.GetValue(form));
                        }
                        // Clicks the first entry of the box's private buttons array, through
                        // BeginInvoke so the click runs on the form's own thread.
                        Button okButton = ((Button[])form.GetType().GetField("buttons", Members).GetValue(form))[0];
                        form.BeginInvoke((MethodInvoker)delegate { okButton.PerformClick(); });
                    }
                }
                FileDialog dialog = this.pendingFileDialog;
                // Reads the file dialog's private form field; until that form is visible there is
                // nothing to answer, and the loop tries again later.
                Form dialogForm = dialog == null ? null : (Form)typeof(FileDialog).GetField("form", Members).GetValue(dialog);
                if (dialogForm != null && dialogForm.Visible)
                {
                    // Cleared first so that the same dialog is not answered again on the next
                    // pass.
                    this.pendingFileDialog = null;
                    ComboBox fileName = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(dialog);
                    Button saveButton = (Button)typeof(FileDialog).GetField("openSaveButton", Members).GetValue(dialog);
                    // Filling the name box and clicking the save button run on the dialog's own
                    // thread.
                    dialogForm.BeginInvoke((MethodInvoker)delegate
                    {
                        fileName.Text = this.pendingFileName;
                        saveButton.PerformClick();
                    });
                }
            }
        }
    }
}
