/*
 * Checks MainWindow's own behaviour without any server: which fields an output choice shows, the
 * encoded filter settings file and its failure path, the All checkbox for export fields, the field
 * mapping grid's context menu, and the timestamped destination set by the EML checkbox. Each test
 * opens a fresh window through WindowDriver, changes the window's private controls directly, and
 * reads back controls, message box texts or written files.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace XMLConverterWizard.Tests
{
    public class WindowTests
    {
        [Fact]
        public void ChoosingAnOutputShowsItsOptions()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                // MSG is the output selected when the window opens.
                Assert.Equal("MSG", driver.Get<ComboBox>("outputComboBox").Text);

                // Position 14 asks for an account and a password and hides the output folder
                // panel; its label names the Gmail IMAP output.
                driver.ChooseOutput(14);
                Assert.True(driver.Get<TextBox>("userNameTextBox").Visible);
                Assert.True(driver.Get<TextBox>("passwordTextBox").Visible);
                Assert.False(driver.Get<Panel>("panelOutputFolder").Visible);
                Assert.Equal("Gmail account (IMAP/SSL)", driver.Get<Label>("userNameLabel").Text);

                // Position 5 goes the other way, hiding the login fields and showing the output
                // folder panel.
                driver.ChooseOutput(5);
                Assert.False(driver.Get<TextBox>("userNameTextBox").Visible);
                Assert.False(driver.Get<TextBox>("passwordTextBox").Visible);
                Assert.True(driver.Get<Panel>("panelOutputFolder").Visible);
            }
        }

        [Fact]
        public void SaveSettingsWritesEachFilterEncoded()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                string settingsFile = Path.Combine(WindowDriver.NewFolder(), "filter.conf");
                driver.Get<CheckBox>("fromCheck").Checked = true;
                driver.Get<TextBox>("from").Text = "boss@example.com";
                driver.Get<CheckBox>("attachmentCheck").Checked = true;
                // The answer is registered before any dialog opens; the driver's background loop
                // fills in the path once the save dialog shows.
                driver.AnswerNextFileDialog(driver.Get<SaveFileDialog>("saveFileDialog1"), settingsFile);
                // Next moves from the first tab to the Filter Settings tab.
                driver.Get<Button>("nextButton").PerformClick();
                Assert.Equal("Filter Settings", driver.Get<TabControl>("tabControl1").SelectedTab.Text);

                driver.Get<Button>("saveSettingsButton").PerformClick();

                driver.WaitFor(() => driver.MessageBoxTexts.Count == 1);
                Assert.Equal("Settings have been saved to the selected file.", driver.MessageBoxTexts[0]);
                // The file holds Base64 of UTF-8 text whose lines end in CRLF.
                string settings = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(settingsFile)));
                string[] lines = settings.Split(new[] { "\r\n" }, StringSplitOptions.None);
                // A fixed header comes first. The two ticked boxes yield the only two True lines,
                // the address follows the first of them, and the last empty entry comes from the
                // CRLF after the final value.
                Assert.Equal(new[] { "XML Converter Wizard Settings", "False", "True", "boss@example.com", "False", "False", "False", "False", "False", "True", "" }, lines);

                // A file that another program holds open can't be written: the error is shown, not the confirmation.
                using (File.Open(settingsFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    // Registered again, because the driver clears the pending dialog once it has
                    // answered it.
                    driver.AnswerNextFileDialog(driver.Get<SaveFileDialog>("saveFileDialog1"), settingsFile);
                    driver.Get<Button>("saveSettingsButton").PerformClick();
                    // Waits for a second box; FileShare.None refuses the write while this handle
                    // is open.
                    driver.WaitFor(() => driver.MessageBoxTexts.Count > 1);
                }
                // Skip(1) ignores the first save's confirmation, so only the messages from the
                // locked attempt are checked.
                Assert.DoesNotContain("Settings have been saved to the selected file.", driver.MessageBoxTexts.Skip(1));
            }
        }

        [Fact]
        public void AllCheckboxTicksAndUnticksEveryExportField()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                // The six export checkboxes that All is expected to tick and untick together.
                string[] fields = { "exportFromCheck", "exportToCheck", "exportCcCheck", "exportBccCheck", "exportSubjectCheck", "exportBodyCheck" };
                driver.Get<CheckBox>("allCheckbox").Checked = true;
                Assert.All(fields, field => Assert.True(driver.Get<CheckBox>(field).Checked));
                driver.Get<CheckBox>("allCheckbox").Checked = false;
                Assert.All(fields, field => Assert.False(driver.Get<CheckBox>(field).Checked));
            }
        }

        [Fact]
        public void MappingMenuWritesAndClearsTheClickedRow()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                DataGridView grid = driver.Get<DataGridView>("fieldMappingGrid");
                ContextMenuStrip menu = driver.Get<ContextMenuStrip>("fieldMappingMenu");
                // A right-button click on column 0, row 2 of the grid.
                DataGridViewCellMouseEventArgs rightClick = new DataGridViewCellMouseEventArgs(0, 2, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                // OnCellMouseClick is protected, so it is invoked by reflection to raise the
                // grid's CellMouseClick the way a real click would.
                typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { rightClick });
                // The menu keeps the clicked row, here 2, in its Tag.
                Assert.Equal(2, menu.Tag);

                // Choosing Subject writes that name into column 1 of row 2; [Clear] then writes an
                // empty string, not null.
                menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Subject").PerformClick();
                Assert.Equal("Subject", grid.Rows[2].Cells[1].Value);
                menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "[Clear]").PerformClick();
                Assert.Equal("", grid.Rows[2].Cells[1].Value);
                menu.Close();
            }
        }

        [Fact]
        public void EmlCheckPutsTheTimeStampedDesktopPathIntoTheDestination()
        {
            using (WindowDriver driver = new WindowDriver())
            {
                // Expected prefix: the desktop folder, a separator, and XMLConverter_.
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar + "XMLConverter_";
                driver.Get<CheckBox>("emlCheck").Checked = true;
                // Regex.Escape keeps the separators and dots in the desktop path literal; the tail
                // is a four-digit year, month and day, an underscore, then hour and minute.
                Assert.Matches("^" + System.Text.RegularExpressions.Regex.Escape(desktop) + @"\d{4}-\d\d-\d\d_\d\d-\d\d$", driver.Get<TextBox>("outputFolderTextBox").Text);
                driver.Get<CheckBox>("emlCheck").Checked = false;
                // Unticking gives the same stamped path with a .pst extension.
                Assert.Matches("^" + System.Text.RegularExpressions.Regex.Escape(desktop) + @"\d{4}-\d\d-\d\d_\d\d-\d\d\.pst$", driver.Get<TextBox>("outputFolderTextBox").Text);
            }
        }
    }
}
