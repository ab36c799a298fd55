/*
 * Reconfigures the wizard's output page each time the output combo box selection changes, showing
 * the controls and default destination that fit the chosen index. The handler first resets shared
 * controls to a baseline, then branches on the index. Indices 0 and 23 get a save-file path on the
 * desktop. Indices 14, 15 and 30–37 get user name, password and, for some, server and port fields
 * instead of a folder. All others get a folder path, including lookups under the user's
 * application-data folders for 26 and 27. Along the way it writes the form fields selected_choice,
 * outputMode, sNotesDBPath and bClickOutputFlag, which other members read, and it reads
 * strConversionType and strSourceDirectory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;


namespace XMLConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every visible string comes from StringTable.Get by number, so each branch only states
        /// which entry to show. The handler assumes the baseline block below runs first, and later
        /// branches only turn on what they need.
        /// </summary>
        void outputComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets the start button caption on every change. Only choices 31–33 with
            // domainbaseCheckbox checked replace it again further down.
            startButton.Text = StringTable.Get(2736);

            serverLabel.Visible = false;
            serverPanel.Visible = false;
            portPanel.Visible = false;
            portLabel.Visible = false;
            administratorNoteLabel.Visible = false;
            domainbaseCheckbox.Visible = false;
            // Clears the destination so no earlier choice's path survives. If a branch fails to
            // find a path (for example 26 or 27), the box is left empty. btnOutputfolder is
            // re-enabled here because the attachment-copy path further down disables it.
            outputFolderTextBox.Text = "";
            btnOutputfolder.Enabled = true;

            groupBoxEvent.Visible = false;

            // Restores the default captions of these two check boxes, because choice 22 overwrites
            // them. Without this, the altered captions would remain after switching from 22 to
            // another output.
            chkbExcelOutputTypeSingle.Text = StringTable.Get(12353);
            chkbExcelOutputOption6.Text = StringTable.Get(12079);

            chkbExcelOutputTypeSingle.Visible = false;
            chkbExcelOutputTypeCombined.Visible = false;
            chkbExcelOutputSheetSplitPerBO.Visible = false;
            chkbCombinedExcelByUser.Visible = false;
            chkbExcelOutputOption5.Visible = false;
            chkbExcelOutputOption6.Visible = false;
            chkbExcelOutputOption7.Visible = false;

            // Unchecks every Excel option so choice 21's defaults of all checked don't carry over.
            // Choice 22 shows the same boxes but leaves them unchecked.
            chkbExcelOutputTypeSingle.Checked = false;
            chkbExcelOutputTypeCombined.Checked = false;
            chkbExcelOutputSheetSplitPerBO.Checked = false;
            chkbCombinedExcelByUser.Checked = false;
            chkbExcelOutputOption5.Checked = false;
            chkbExcelOutputOption6.Checked = false;
            chkbExcelOutputOption7.Checked = false;

            // Attachment copying is unchecked on every selection change. The later test of
            // cbUnsnapCopyAttachments.Checked therefore sees whatever state exists after this
            // reset.
            cbUnsnapCopyAttachments.Checked = false;

            checkBoxIncludeSubFolders.Visible = false;
            panelEnableDocMerge.Visible = false;
            cbDocMergeAttachmentEmbed.Visible = false;
            cbDocMergeIncludeEmailMetadata.Visible = false;
            // Doc-merge options start hidden and disabled. Branches 14, 15, 31–34 and 37 turn them
            // back on, with the metadata option enabled only when the embed option is already
            // checked.
            cbDocMergeAttachmentEmbed.Enabled = false;
            cbDocMergeIncludeEmailMetadata.Enabled = false;
            checkBoxAttachmentEmbeddedInDoc.Visible = false;

            labelOptionTitle.Visible = false;
            labelOptionDescription.Visible = false;
            // Default option title and description texts are restored here before the per-choice
            // captions overwrite them, so a hidden label never carries another choice's wording.
            labelOptionDescription.Text = StringTable.Get(6997);
            labelOptionTitle.Text = StringTable.Get(6676);

            // Removes the Verification tab on every change. Nothing in this handler adds it back,
            // although choices 31–33 rename it.
            tabControl1.TabPages.Remove(Verification);

            // Stores the index in a form field so other members can read the current choice after
            // this handler returns.
            selected_choice = outputComboBox.SelectedIndex;

            // Index 0 takes a save-file path with its own dialog filter. It returns early, so none
            // of the code below runs for it.
            if (selected_choice == 0)
            {
                panelOutputFolder.Visible = true;
                outputFolderTextBox.Visible = true;
                btnOutputfolder.Visible = true;

                userNameLabel.Visible = false;
                userNameTextBox.Visible = false;
                passwordLabel.Visible = false;
                passwordTextBox.Visible = false;

                serverLabel.Visible = false;
                portPanel.Visible = false;
                serverPanel.Visible = false;
                portLabel.Visible = false;

                labelfiledb.Visible = true;

                cbUnsnapCopyAttachments.Visible = false;

                cbAWSUpload.Enabled = false;
                cbAWSUpload.Visible = false;
                gbAWSUpload.Visible = false;

                // The default destination starts at the user's desktop. The dialog opens there,
                // and the full file path is built from it below.
                outputFolderTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog.InitialDirectory = outputFolderTextBox.Text;

                // Entry 5775 is the output mode set for the two save-file choices (0 and 23). The
                // folder and remote choices use entry 5685 instead.
                outputMode = StringTable.Get(5775);

                DateTime d = DateTime.Now;
                string fileTime = d.ToString(StringTable.Get(3726));

                string strDB = String.Empty;

                // Picks the default file name. If strConversionType equals table entry 3198, the
                // name becomes the conversion type, then entry 5673, then the current time
                // formatted with entry 3726. For any other conversion type, the type alone is the
                // name.
                if (strConversionType != StringTable.Get(3198))
                {
                    strDB = strConversionType;
                }
                else strDB = strConversionType + StringTable.Get(5673) + fileTime;

                saveFileDialog.FileName = strDB;

                saveFileDialog.Filter = StringTable.Get(15473);

                // Shown path = desktop path + entry 5670 + name + entry 15912. Choice 23 builds
                // the same path but uses suffix 17420 and a different dialog filter.
                outputFolderTextBox.Text = outputFolderTextBox.Text + StringTable.Get(5670) + strDB + StringTable.Get(15912);
                return;
            }

            // Everything below handles every index except 0, so the file-name label shown only for
            // 0 is hidden again.
            labelfiledb.Visible = false;

            cbDocMergeAttachmentEmbed.Visible = false;
            cbDocMergeIncludeEmailMetadata.Visible = false;
            cbDocMergeAttachmentEmbed.Enabled = false;
            cbDocMergeIncludeEmailMetadata.Enabled = false;

            // This group of indices (14, 15 and 30 through 37) asks for user name and password
            // instead of an output folder. The switch sets per-choice captions, and the shared
            // code after it sets visibility.
            if (selected_choice == 14 || selected_choice == 15 || (selected_choice >= 30 && selected_choice <= 37))
            {
                switch (selected_choice)
                {
                    case 14:
                        panelEnableDocMerge.Visible = true;
                        cbDocMergeAttachmentEmbed.Visible = true;
                        cbDocMergeIncludeEmailMetadata.Visible = true;
                        cbDocMergeAttachmentEmbed.Enabled = true;
                        // The metadata option follows the embed option's current check state, so
                        // it can only be turned on when embedding is already checked. The same
                        // pairing repeats in every doc-merge case.
                        cbDocMergeIncludeEmailMetadata.Enabled = cbDocMergeAttachmentEmbed.Checked;

                        labelOptionTitle.Visible = true;
                        labelOptionDescription.Visible = true;
                        userNameLabel.Text = StringTable.Get(15921);
                        labelOptionDescription.Text = StringTable.Get(15970);
                        labelOptionTitle.Text = StringTable.Get(16077);
                        break;

                    case 15:
                        panelEnableDocMerge.Visible = true;
                        cbDocMergeAttachmentEmbed.Visible = true;
                        cbDocMergeIncludeEmailMetadata.Visible = true;
                        cbDocMergeAttachmentEmbed.Enabled = true;
                        cbDocMergeIncludeEmailMetadata.Enabled = cbDocMergeAttachmentEmbed.Checked;

                        labelOptionTitle.Visible = true;
                        labelOptionDescription.Visible = true;
                        labelOptionDescription.Text = StringTable.Get(16547);
                        labelOptionTitle.Text = StringTable.Get(16077);
                        userNameLabel.Text = StringTable.Get(16654);
                        break;

                    case 30:
                        userNameLabel.Text = StringTable.Get(8953);
                        break;

                    // Cases 31, 32 and 33 share tab captions, doc-merge options and the
                    // domain-based check box. They differ in the user-name caption and the
                    // administrator note: 31 uses entry 16824 and 32–33 use entry 7396.
                    case 31:
                    case 32:
                    case 33:
                        Verification.Text = StringTable.Get(16699);
                        fileOptionsTab.Text = StringTable.Get(16730);

                        if (selected_choice == 31)
                        {
                            userNameLabel.Text = StringTable.Get(16779);
                        }
                        else if (selected_choice == 32)
                        {
                            userNameLabel.Text = StringTable.Get(16958);
                        }
                        else userNameLabel.Text = StringTable.Get(16995);

                        panelEnableDocMerge.Visible = true;
                        cbDocMergeAttachmentEmbed.Visible = true;
                        cbDocMergeIncludeEmailMetadata.Visible = true;
                        cbDocMergeAttachmentEmbed.Enabled = true;
                        cbDocMergeIncludeEmailMetadata.Enabled = cbDocMergeAttachmentEmbed.Checked;

                        domainbaseCheckbox.Visible = true;
                        administratorNoteLabel.Visible = true;
                        administratorNoteLabel.Text = (selected_choice == 31) ? StringTable.Get(16824) : StringTable.Get(7396);

                        // When the domain-based option is already checked, the start button gets
                        // entry 2797 instead of the caption reset at the top.
                        if (domainbaseCheckbox.Checked)
                        {
                            startButton.Text = StringTable.Get(2797);
                        }
                        break;

                    case 34:
                        panelEnableDocMerge.Visible = true;
                        cbDocMergeAttachmentEmbed.Visible = true;
                        cbDocMergeIncludeEmailMetadata.Visible = true;
                        cbDocMergeAttachmentEmbed.Enabled = true;
                        cbDocMergeIncludeEmailMetadata.Enabled = cbDocMergeAttachmentEmbed.Checked;

                        labelOptionTitle.Visible = true;
                        labelOptionDescription.Visible = true;
                        userNameLabel.Text = StringTable.Get(17042);
                        labelOptionDescription.Text = StringTable.Get(17095);
                        labelOptionTitle.Text = StringTable.Get(16077);
                        break;

                    case 35:
                        userNameLabel.Text = StringTable.Get(17206);
                        break;

                    case 36:
                        userNameLabel.Text = StringTable.Get(17251);
                        break;

                    case 37:
                        userNameLabel.Text = StringTable.Get(17288);
                        break;
                }

                // All credential-based choices use output mode 5685, the same value the
                // folder-based branches set.
                outputMode = StringTable.Get(5685);

                cbUnsnapCopyAttachments.Visible = false;
                cbAWSUpload.Enabled = false;
                cbAWSUpload.Visible = false;
                gbAWSUpload.Visible = false;

                // Example: index 30–33 hides the include-subfolders box, while 14, 15 and 34–37
                // show it.
                checkBoxIncludeSubFolders.Visible = !(selected_choice == 30 || selected_choice == 31 || selected_choice == 32 || selected_choice == 33);

                panelOutputFolder.Visible = false;
                outputFolderTextBox.Visible = false;
                btnOutputfolder.Visible = false;
                userNameLabel.Visible = true;
                userNameTextBox.Visible = true;

                // Index 31 shows only the user-name field. Every other index in this group also
                // shows the password field.
                passwordLabel.Visible = (selected_choice != 31);
                passwordTextBox.Visible = (selected_choice != 31);

                DateTime dateTime = DateTime.Now;
                // The hidden output text box is given the current time in format 3726. No folder
                // is chosen for these indices.
                outputFolderTextBox.Text = dateTime.ToString(StringTable.Get(3726));

                // Server controls differ by index. 31 only enables the domain-based option. 32 and
                // 33 show a server field without a port. 37 shows server and port and re-enables
                // doc-merge. The rest hide the server and port rows.
                if (selected_choice == 31)
                {
                    domainbaseCheckbox.Enabled = true;
                }
                else if (selected_choice == 32 || selected_choice == 33)
                {
                    serverLabel.Visible = true;
                    serverLabel.Text = StringTable.Get(17331);
                    serverPanel.Visible = true;
                    portPanel.Visible = false;
                    portLabel.Visible = false;
                    domainbaseCheckbox.Enabled = true;
                }
                else if (selected_choice == 37)
                {
                    panelEnableDocMerge.Visible = true;
                    cbDocMergeAttachmentEmbed.Visible = true;
                    cbDocMergeIncludeEmailMetadata.Visible = true;
                    cbDocMergeAttachmentEmbed.Enabled = true;
                    cbDocMergeIncludeEmailMetadata.Enabled = cbDocMergeAttachmentEmbed.Checked;

                    serverLabel.Visible = true;
                    serverLabel.Text = StringTable.Get(17358);
                    portPanel.Visible = true;
                    serverPanel.Visible = true;
                    portLabel.Visible = true;
                }
                else
                {
                    serverLabel.Visible = false;
                    portPanel.Visible = false;
                    serverPanel.Visible = false;
                    portLabel.Visible = false;
                }
            }
            else if (selected_choice == 23)
            {
                panelOutputFolder.Visible = true;
                outputFolderTextBox.Visible = true;
                btnOutputfolder.Visible = true;

                userNameLabel.Visible = false;
                userNameTextBox.Visible = false;
                passwordLabel.Visible = false;
                passwordTextBox.Visible = false;

                serverLabel.Visible = false;
                portPanel.Visible = false;
                serverPanel.Visible = false;
                portLabel.Visible = false;

                cbUnsnapCopyAttachments.Visible = false;
                cbAWSUpload.Enabled = false;
                cbAWSUpload.Visible = false;
                gbAWSUpload.Visible = false;

                outputFolderTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog.InitialDirectory = outputFolderTextBox.Text;

                outputMode = StringTable.Get(5775);

                DateTime d = DateTime.Now;
                string fileTime = d.ToString(StringTable.Get(3726));

                string strDB = String.Empty;

                if (strConversionType != StringTable.Get(3198))
                {
                    strDB = strConversionType;
                }
                else strDB = strConversionType + StringTable.Get(5673) + fileTime;

                saveFileDialog.FileName = strDB;

                saveFileDialog.Filter = StringTable.Get(17389);

                outputFolderTextBox.Text = outputFolderTextBox.Text + StringTable.Get(5670) + strDB + StringTable.Get(17420);
            }
            else
            {
                // Remaining indices start with upload controls shown. Several sub-branches below
                // hide them again, so the final visibility depends on the index.
                cbAWSUpload.Enabled = true;
                cbAWSUpload.Visible = true;
                gbAWSUpload.Visible = true;

                panelOutputFolder.Visible = true;
                outputFolderTextBox.Visible = true;
                btnOutputfolder.Visible = true;

                userNameLabel.Visible = false;
                userNameTextBox.Visible = false;
                passwordLabel.Visible = false;
                passwordTextBox.Visible = false;

                serverLabel.Visible = false;
                portPanel.Visible = false;
                serverPanel.Visible = false;
                portLabel.Visible = false;

                // Index 21 shows six Excel options and checks them all by default. Upload and
                // attachment copying are hidden for it.
                if (selected_choice == 21)
                {
                    chkbExcelOutputTypeSingle.Visible = true;
                    chkbExcelOutputTypeCombined.Visible = true;
                    chkbExcelOutputSheetSplitPerBO.Visible = true;
                    chkbCombinedExcelByUser.Visible = true;
                    chkbExcelOutputOption5.Visible = true;
                    chkbExcelOutputOption6.Visible = true;

                    chkbExcelOutputTypeSingle.Checked = true;
                    chkbExcelOutputTypeCombined.Checked = true;
                    chkbExcelOutputSheetSplitPerBO.Checked = true;
                    chkbCombinedExcelByUser.Checked = true;
                    chkbExcelOutputOption5.Checked = true;
                    chkbExcelOutputOption6.Checked = true;

                    cbAWSUpload.Enabled = false;
                    cbUnsnapCopyAttachments.Visible = false;
                    gbAWSUpload.Visible = false;
                    cbAWSUpload.Visible = false;

                    DateTime dateTime = DateTime.Now;
                    string fileTime = dateTime.ToString(StringTable.Get(3726));

                    // Default output path = desktop + entry 5670 + conversion type, with entry
                    // 5673 and a timestamp appended only when the conversion type equals entry
                    // 3198. There is no file suffix here.
                    string strOutputDatabase = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    if (strConversionType != StringTable.Get(3198))
                    {
                        strOutputDatabase += StringTable.Get(5670) + strConversionType;
                    }
                    else strOutputDatabase += StringTable.Get(5670) + strConversionType + StringTable.Get(5673) + fileTime;

                    outputFolderTextBox.Text = strOutputDatabase;

                    outputMode = StringTable.Get(5685);
                }
                else if (selected_choice == 26)
                {
                    #region Domino
                    cbUnsnapCopyAttachments.Visible = false;
                    // bClickOutputFlag starts false and becomes true only once a data path has
                    // been found below, so a failed lookup leaves it false.
                    bClickOutputFlag = false;
                    cbAWSUpload.Enabled = false;
                    cbAWSUpload.Visible = false;
                    gbAWSUpload.Visible = false;

                    string strDominoDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    strDominoDataPath += StringTable.Get(17429);

                    // If the expected folder under the roaming application-data path is missing,
                    // the user gets a warning and the handler returns. outputMode and the output
                    // path are then left untouched: the path stays empty from the reset above.
                    if (!Directory.Exists(strDominoDataPath))
                    {
                        string message = StringTable.Get(17472);
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBox.Show(message, messageTitle, buttons, MessageBoxIcon.Exclamation);
                        return;
                    }

                    string strInstallPath = String.Empty;

                    // Reads the second line of a file under the application-data folder and strips
                    // entry 17663 from it to get a subfolder name. Any failure (missing file, or a
                    // file with fewer than two lines making ReadLine return null) is swallowed.
                    // strInstallPath is then left empty or null, and the directory search below is
                    // used instead.
                    try
                    {
                        string strNotesIniFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                        strNotesIniFilePath += StringTable.Get(17612);

                        using (StreamReader notesIni = new StreamReader(strNotesIniFilePath))
                        {
                            notesIni.ReadLine();
                            strInstallPath = notesIni.ReadLine();
                            strInstallPath = strInstallPath.Replace(StringTable.Get(17663), "");
                        }
                    }
                    catch
                    {
                    }

                    // Output mode is set before the data folder is confirmed, so it stays set even
                    // when no folder is found below.
                    outputMode = StringTable.Get(5685);

                    DirectoryInfo dirInfo = new DirectoryInfo(strDominoDataPath);

                    string strNotesEmailFile = string.Empty;

                    // The subfolder named in the file is preferred when it exists. Otherwise the
                    // first subfolder, in enumeration order, whose name ends with entry 17698 is
                    // taken. If neither is found, the path stays empty.
                    if (!string.IsNullOrEmpty(strInstallPath) && Directory.Exists(strDominoDataPath + StringTable.Get(5670) + strInstallPath))
                    {
                        strNotesEmailFile = strDominoDataPath + StringTable.Get(5670) + strInstallPath;
                    }
                    else
                    {
                        foreach (DirectoryInfo dir in dirInfo.EnumerateDirectories())
                        {
                            if (dir.Name.EndsWith(StringTable.Get(17698)))
                            {
                                strNotesEmailFile = dir.FullName;
                                break;
                            }
                        }
                    }

                    // On success, entry 17715 is appended and the result is stored in sNotesDBPath
                    // and shown. On failure, a warning is shown and bClickOutputFlag stays false.
                    if (strNotesEmailFile.Length > 0)
                    {
                        bClickOutputFlag = true;

                        strNotesEmailFile += StringTable.Get(17715);

                        sNotesDBPath = strNotesEmailFile;

                        outputFolderTextBox.Text = sNotesDBPath;
                    }
                    else
                    {
                        string message = StringTable.Get(17754);
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBox.Show(message, messageTitle, buttons, MessageBoxIcon.Exclamation);
                    }
                    #endregion
                }
                else if (selected_choice == 27)
                {
                    cbUnsnapCopyAttachments.Visible = false;
                    bClickOutputFlag = false;
                    cbAWSUpload.Enabled = false;
                    cbAWSUpload.Visible = false;
                    gbAWSUpload.Visible = false;

                    // Index 27 checks a folder under the local (non-roaming) application-data
                    // path. Unlike 26, it shows no message when that folder or its subfolder is
                    // missing. It sets bClickOutputFlag and sNotesDBPath only when both exist.
                    string strLocalDominoDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                    strLocalDominoDataPath += StringTable.Get(17922);

                    // outputMode is set only if the first folder exists, even when the second
                    // check on the appended entry 17715 fails.
                    if (Directory.Exists(strLocalDominoDataPath))
                    {
                        outputMode = StringTable.Get(5685);
                        strLocalDominoDataPath += StringTable.Get(17715);

                        if (Directory.Exists(strLocalDominoDataPath))
                        {
                            bClickOutputFlag = true;
                            sNotesDBPath = strLocalDominoDataPath;
                            outputFolderTextBox.Text = sNotesDBPath;
                        }
                    }
                }
                else
                {
                    // Indices 5, 12, 13 and 24 hide the upload and attachment-copy controls. Only
                    // 13 additionally shows the embedded-attachment option. Every other index
                    // reaching here shows them.
                    if ((selected_choice == 5) || (selected_choice == 12) || (selected_choice == 13) || (selected_choice == 24))
                    {
                        cbAWSUpload.Enabled = false;
                        cbAWSUpload.Visible = false;
                        cbUnsnapCopyAttachments.Visible = false;
                        gbAWSUpload.Visible = false;

                        if (selected_choice == 13)
                        {
                            checkBoxAttachmentEmbeddedInDoc.Visible = true;
                        }
                    }
                    else
                    {
                        cbAWSUpload.Enabled = true;
                        cbAWSUpload.Visible = true;
                        cbUnsnapCopyAttachments.Visible = true;
                        gbAWSUpload.Visible = true;
                    }

                    // Index 25 keeps the upload controls but hides attachment copying.
                    if (selected_choice == 25)
                    {
                        cbUnsnapCopyAttachments.Visible = false;
                    }

                    // Index 22 shows seven Excel options, swaps two captions, and shows the event
                    // group. Unlike 21, the boxes stay unchecked from the reset above.
                    if (selected_choice == 22)
                    {
                        chkbExcelOutputTypeSingle.Text = StringTable.Get(17931);
                        chkbExcelOutputTypeSingle.Visible = true;
                        chkbExcelOutputTypeCombined.Visible = true;
                        chkbExcelOutputSheetSplitPerBO.Visible = true;
                        chkbCombinedExcelByUser.Visible = true;
                        chkbExcelOutputOption5.Visible = true;
                        chkbExcelOutputOption6.Visible = true;
                        chkbExcelOutputOption6.Text = StringTable.Get(13851);
                        chkbExcelOutputOption7.Visible = true;
                        groupBoxEvent.Visible = true;
                    }

                    // With attachment copying checked, output goes beside the source: the text up
                    // to its last backslash. For example, C:\data\in becomes C:\data, and a path
                    // without a backslash is used as is. The folder button is then disabled.
                    if (cbUnsnapCopyAttachments.Checked)
                    {
                        int lastSlash = strSourceDirectory.LastIndexOf('\\');

                        if (lastSlash != -1)
                        {
                            outputFolderTextBox.Text = strSourceDirectory.Substring(0, lastSlash);
                        }
                        else outputFolderTextBox.Text = strSourceDirectory;

                        outputMode = StringTable.Get(5685);
                        btnOutputfolder.Enabled = false;
                    }
                    else
                    {
                        DateTime dateTime = DateTime.Now;
                        string fileTime = dateTime.ToString(StringTable.Get(3726));

                        string strOutputDatabase = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                        // Index 28 appends entry 17972 as a suffix and uses entry 17981, not 5673,
                        // before the timestamp. Other indices build the same desktop path as index
                        // 21, with no suffix.
                        if (selected_choice == 28)
                        {
                            if (strConversionType != StringTable.Get(3198))
                            {
                                strOutputDatabase += StringTable.Get(5670) + strConversionType + StringTable.Get(17972);
                            }
                            else strOutputDatabase += StringTable.Get(5670) + strConversionType + StringTable.Get(17981) + fileTime + StringTable.Get(17972);
                        }
                        else
                        {
                            if (strConversionType != StringTable.Get(3198))
                            {
                                strOutputDatabase += StringTable.Get(5670) + strConversionType;
                            }
                            else strOutputDatabase += StringTable.Get(5670) + strConversionType + StringTable.Get(5673) + fileTime;
                        }

                        outputFolderTextBox.Text = strOutputDatabase;

                        // Every folder-based path ends in output mode 5685, the same mode used by
                        // the credential choices.
                        outputMode = StringTable.Get(5685);
                    }
                }
            }
        }
    }
}
