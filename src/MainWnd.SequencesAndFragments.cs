/*
 * Loads protein sequences into the main window's global sequence space, either from files or from
 * built-in demo data, and cleans and refills the work directory. It also runs startup, opens text
 * reports in Notepad and turns diagonals of a dot-matrix bitmap into identity fragments with begin
 * and end coordinates for each sequence. reloadSequences is the common path after any change to
 * the input set: it fills globalSequenceSpace and globalSequenceSpaceFileName, resets the
 * computation flags, reallocates both coordinate matrices and calls loadDemoSequences when the
 * global count is below two. AddIdentityFragments appends fragments and their coordinates into
 * arrays indexed by fragment number. chkIdentityFragments then realigns those coordinates against
 * the real sequence text. The licence flags that chkLicence sets at load decide whether files or
 * demo data are used and which menus stay enabled.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Concurrent;

namespace ns_dotPicker
{
    public partial class MainWnd : Form
    {
        /// <summary>
        /// Fills sequenceSpace and sequenceSpaceFileName from index 0 and returns the count through
        /// dimension. Both arrays must hold at least maxSequenceNumber entries. Every shown caller
        /// passes globalDimension by ref, so dimension and globalDimension are the same variable
        /// during this call, and the globalDimension tests further down see the freshly loaded
        /// count.
        /// </summary>
        private void reloadSequences(ref int dimension, String[] sequenceSpace, String[] sequenceSpaceFileName, bool cleanWorkDirectory)
        {
            DirectoryInfo workDirectoryInfo = new DirectoryInfo(programDirectory + @"//Sequences");
            FileInfo[] sequenceFiles = workDirectoryInfo.GetFiles("*.seq");
            // Sequences are loaded in the order of their file names, whatever order the file system
            // lists them in.
            Array.Sort(sequenceFiles, (file1, file2) => string.CompareOrdinal(file1.Name, file2.Name));
            String oneSequence = "";
            dimension = 0;
            // Without a registered, in-date, non-demo licence the .seq files are ignored and the
            // demo sequences are copied in their array order. The loop index and dimension both
            // start at 0 and rise together, so the index used on the next lines is the same as
            // ind.
            if (isDemoVersionMode || isOutOfLicence || !isRegistered)
            {
                for (int ind = 0; ind < demoSequenceSpace.Length; ind++)
                {
                    sequenceSpace[dimension] = demoSequenceSpace[dimension];
                    sequenceSpaceFileName[dimension] = demoSequenceSpaceFileName[dimension];
                    dimension++;
                    if (dimension > (maxSequenceNumber - 1))
                    {
                        break;
                    }
                }
            }
            else
            {
                foreach (FileInfo oneFile in sequenceFiles)
                {
                    sequenceSpace[dimension] = "";
                    // Each file is read whole and upper-cased, so lower-case letters in the file
                    // are accepted as amino-acid letters.
                    oneSequence = System.IO.File.ReadAllText(programDirectory + "\\Sequences\\" + oneFile.Name);
                    oneSequence = oneSequence.ToUpper();
                    for (int ind = 0; ind < oneSequence.Length; ind++)
                    {
                        // Letters found in tableAminoAcids, the gap '-' and the stop '*' are kept
                        // as they are.
                        if (tableAminoAcids.Contains(Convert.ToString(oneSequence[ind])) || (oneSequence[ind].Equals('-') || oneSequence[ind].Equals('*')))
                        {
                            sequenceSpace[dimension] += oneSequence[ind].ToString();
                        }
                        else
                        {
                            // Characters outside printable ASCII (0x20 to 0x7E), such as CR, LF
                            // and tab, are dropped without any warning. Other printable characters
                            // fall through to the next check.
                            if ((oneSequence[ind] >= ' ') && (oneSequence[ind] <= '~'))
                            {
                                // Printable non-amino characters other than a space are still
                                // appended to the sequence. Only the space is removed.
                                if (!oneSequence[ind].Equals(' '))
                                {
                                    sequenceSpace[dimension] += oneSequence[ind].ToString();
                                }
                                // This runs for spaces too, so with showAllWarnings on, every
                                // space in a file raises its own message box.
                                if (showAllWarnings)
                                {
                                    MessageBox.Show(this, oneSequence[ind].ToString() + " (code " + ((int)oneSequence[ind]).ToString() + ") in " + oneFile.Name + " is not amino-acid letter!\n(valid letters: " + tableAminoAcids + ")", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                            }
                        }
                    }
                    sequenceSpaceFileName[dimension] = oneFile.Name;
                    dimension++;
                    // Loading stops once maxSequenceNumber sequences are stored, and any later
                    // files in sorted order are ignored.
                    if (dimension > (maxSequenceNumber - 1))
                    {
                        break;
                    }
                }
            }
            // Any earlier result is invalidated: the computed dot-matrix flag is cleared and the
            // text-display item for the result is hidden.
            justFinishedCalculation = false;
            isRecomputedResultDotMatrix = false;
            displayAsTextToolStripMenuItem2.Visible = false;
            // Both coordinate matrices are replaced and sized by the new sequence count, so
            // coordinates from the previous sequence set are discarded.
            identityCoordinatesMatrix1 = new int[dimension, 2, maxMem];
            identityCoordinatesMatrix2 = new int[dimension, 2, maxMem];
            currentDimension = globalDimension;
            // With fewer than two sequences, the demo set is written to the work directory and
            // loaded. loadDemoSequences calls back into this method with cleanWorkDirectory false.
            if (globalDimension < 2)
            {
                loadDemoSequences(cleanWorkDirectory);
            }
            // All maxSequenceNumber selection flags are set, so every loaded sequence starts out
            // selected, whatever was selected before.
            for (int ind = 0; ind < maxSequenceNumber; ind++)
            {
                selInputSequences[ind] = true;
            }
            // The title shows the count as a dimension, for example "dotPicker (3D Sequence
            // Space)" for three sequences.
            this.Text = "dotPicker (" + Convert.ToString(dimension) + "D Sequence Space)";
        }

        /// <summary>
        /// Deletes and recreates the work directory, then reloads the sequences and recomputes the
        /// original dot matrix. With ask false it proceeds without a prompt. The demo and licence
        /// check comes first, so nothing is touched in a restricted mode.
        /// </summary>
        private void run_option_F8(bool ask)
        {
            if (isDemoVersionMode || isOutOfLicence || !isRegistered)
            {
                MessageBox.Show(this, "This option is inaccessible in the demo version", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Yes is the default, so a call with ask false behaves as if the user had confirmed.
            // No and Cancel both leave everything unchanged.
            System.Windows.Forms.DialogResult ifCleanWorkDirectory = DialogResult.Yes;
            if (ask)
            {
                ifCleanWorkDirectory = MessageBox.Show(this, "Do you want to clean the work directory?\n(after cleaning the demo sequences will be loaded)", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            if (ifCleanWorkDirectory == DialogResult.Yes)
            {
                // The two switchHideShowOptions calls form a pair around the work. The catch does
                // not return, so the second call also runs after an error.
                switchHideShowOptions();
                try
                {
                    // The delete is recursive and removes every file and subdirectory. If it
                    // throws, the recreate, reload and recompute are all skipped.
                    System.IO.Directory.Delete(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK], true);
                    System.IO.Directory.CreateDirectory(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK]);
                    reloadSequences(ref globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, false);
                    recomputeOriginalDotMatrix();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Error during deleting/creating " + programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK] + " directory:" + getError(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                switchHideShowOptions();
            }
        }

        /// <summary>
        /// Clears the finished-calculation flag before asking, so the result state is reset even if
        /// the user then cancels.
        /// </summary>
        private void cleanWorkDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            justFinishedCalculation = false;
            run_option_F8(true);
        }

        /// <summary>
        /// Writes each demo sequence as a file in the work directory, then reloads the sequence
        /// space and redraws dot matrix 1 from it. With cleanWorkDirectory true, the directory is
        /// first wiped and recreated.
        /// </summary>
        private void loadDemoSequences(bool cleanWorkDirectory)
        {
            if (cleanWorkDirectory)
            {
                try
                {
                    System.IO.Directory.Delete(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK], true);
                    System.IO.Directory.CreateDirectory(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Error during deleting/creating " + programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK] + " directory:" + getError(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // If the wipe fails, no demo file is written and nothing is reloaded.
                    return;
                }
            }
            // File.CreateText overwrites any existing file of the same name, so the demo files are
            // rewritten on every call.
            for (int ind = 0; ind < demoSequenceSpace.Length; ind++)
            {
                StreamWriter myWriter = System.IO.File.CreateText(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.WORK] + "\\" + demoSequenceSpaceFileName[ind]);
                myWriter.Write(demoSequenceSpace[ind]);
                myWriter.Flush();
                myWriter.Close();
            }
            // cleanWorkDirectory is false here, so a second pass through reloadSequences to this
            // method does not wipe the directory again.
            reloadSequences(ref globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, false);
            recomputeDotMatrix1(rgbPointsAsPermanent);
            MessageBox.Show(this, "The squash seed sequences have been loaded", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns lower-case AARRGGBB hex, for example opaque red gives "ffff0000".
        /// </summary>
        private static string ColorToHexString(System.Drawing.Color myColor)
        {
            // "X2" pads each channel to two digits, so the result is always eight characters. For
            // example, alpha 255 with colour 0, 10, 255 gives "ff000aff".
            return string.Format("{0}{1}{2}{3}",
                myColor.A.ToString("X2"),
                myColor.R.ToString("X2"),
                myColor.G.ToString("X2"),
                myColor.B.ToString("X2")
                ).ToLower();
        }

        /// <summary>
        /// Runs startup: creates the program subdirectories, reads the licence state, shows one
        /// message matching that state, loads the sequences and draws the first dot matrix. It then
        /// resets the parameter directories, disables menus according to the licence and selects
        /// amino-acid group 0 alone.
        /// </summary>
        private void MainWnd_Load(object sender, EventArgs e)
        {
            startDateTime = System.DateTime.Now;   // Get the current time (year-month-day hours:minutes:seconds)...
            // The first nine entries of pgmDirectories are created relative to the process's
            // current directory, before programDirectory is read from it. Each failure is ignored
            // on its own, so one bad entry does not stop the rest.
            for (int ind = 0; ind < 9; ind++)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(pgmDirectories[ind]);
                }
                catch { };
            }
            // When isExit is already set, the rest of startup is skipped, including the licence
            // check and the sequence loading.
            if (isExit)
            {
                return;
            }
            try
            {
                promptExit = true;
                // programDirectory is the current directory at startup. Later code builds absolute
                // paths from it, so it stays valid when the report viewers change the current
                // directory.
                programDirectory = System.IO.Directory.GetCurrentDirectory();
                diagonalParameters = new mDiagonalParameters();
                shAnalyser = new mSHAnalyser(this, programDirectory);
                // The flags are passed by ref and set here. Every later branch in this method, and
                // reloadSequences, depends on them.
                chkLicence(isAdmPassword, ref isDemoVersionMode, ref isOutOfLicence, ref isRegistered);
                // The checks are nested, so at most one startup message appears, in this order of
                // priority: bad password, demo, out of licence, unregistered.
                if (isBadPassword)
                {
                    MessageBox.Show(this, "Bad password - work in a demo mode\nThe squash seed sequences have been loaded", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (isDemoVersionMode)
                    {
                        MessageBox.Show(this, "The demo version\nThe squash seed sequences have been loaded", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (isOutOfLicence)
                        {
                            MessageBox.Show(this, "The program is out of date!!!\nPlease download the new version", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            if (!isRegistered)
                            {
                                MessageBox.Show(this, "Please register the program - work in a demo mode\nThe squash seed sequences have been loaded", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                // Passing true means that, if fewer than two sequences load, the work directory is
                // wiped before the demo sequences are written.
                reloadSequences(ref globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, true);
                if (isRegistered)
                {
                    registrationToolStripMenuItem.Visible = false;
                }
                // Uses the first two entries of the sequence space. Any exception from here on
                // jumps to the catch, which reports it only when showAllWarnings is set, so the
                // later initialisation steps are then skipped without a message.
                dotBitmap = createDotMatrix(globalDimension, globalSequenceSpace, globalSequenceSpace[0], globalSequenceSpace[1], pictureBox1, null, rgbPointsAsPermanent);
                // Both matrices and both fragment lists are filled with start values for
                // maxIdentityNumber fragment slots, so later passes start from a known state.
                initializeIdentityCoordinatesMatrix(identityCoordinatesMatrix1, globalDimension, 2, maxIdentityNumber);
                initializeIdentityCoordinatesMatrix(identityCoordinatesMatrix2, globalDimension, 2, maxIdentityNumber);
                initializeIdentityFragments(identityFragments1, maxIdentityNumber);
                initializeIdentityFragments(identityFragments2, maxIdentityNumber);
                if (globalDimension == 2)
                {
                    displayAsTextToolStripMenuItem1.Visible = true;
                }
                displayAsTextToolStripMenuItem2.Visible = false;
                promptExit = true;
            }
            catch (Exception ex)
            {
                // Startup errors are shown only with showAllWarnings on; otherwise they pass
                // silently and loading continues with the directory resets below.
                if (showAllWarnings)
                {
                    MessageBox.Show(this, "Warning description #7: " + getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // COL_PARAMS and ROT_PARAMS are emptied on every start. Each delete and create sits in
            // its own try, so a failed delete (for example, because the directory is missing)
            // still lets the create run.
            try
            {
                System.IO.Directory.Delete(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.COL_PARAMS], true);
            }
            catch { }
            try
            {
                System.IO.Directory.CreateDirectory(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.COL_PARAMS]);
            }
            catch { }
            try
            {
                System.IO.Directory.Delete(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.ROT_PARAMS], true);
            }
            catch { }
            try
            {
                System.IO.Directory.CreateDirectory(programDirectory + "\\" + pgmDirectories[(int)SUBDIRECTORIES.ROT_PARAMS]);
            }
            catch { }

            // Menus are disabled in two overlapping blocks. Demo mode matches both, and any
            // unregistered or out-of-licence state matches the second, which also disables the two
            // toolbar buttons.
            if (isOutOfLicence)
            {
                parametersToolStripMenuItem.Enabled = false;
                toolsToolStripMenuItem.Enabled = false;
            }
            if (isDemoVersionMode)
            {
                choiceSequencesToolStripMenuItem.Enabled = false;
                cleanWorkDirectoryToolStripMenuItem.Enabled = false;
                reloadSequencesToolStripMenuItem.Enabled = false;
                sHAnalyserToolStripMenuItem.Enabled = false;
            }
            if (isDemoVersionMode || isOutOfLicence || !isRegistered)
            {
                choiceSequencesToolStripMenuItem.Enabled = false;
                cleanWorkDirectoryToolStripMenuItem.Enabled = false;
                reloadSequencesToolStripMenuItem.Enabled = false;
                sHAnalyserToolStripMenuItem.Enabled = false;
                toolStripButton1.Enabled = false;
                toolStripButton2.Enabled = false;
            }
            // Clears the first 100 amino-acid group flags, then selects group 0 alone as the
            // default.
            for (int ind = 0; ind < 100; ind++)
            {
                selectedAminoAcidGroups[ind] = false;
            }
            selectedAminoAcidGroups[0] = true;
        }

        /// <summary>
        /// Sets every cell in the first x by y by z block to iniValue. The matrix must be at least
        /// that large in each dimension, or the index throws.
        /// </summary>
        private void initializeIdentityCoordinatesMatrix(int[,,] coordinatesMatrix, int x, int y, int z)
        {
            for (int ind_x = 0; ind_x < x; ind_x++)
            {
                for (int ind_y = 0; ind_y < y; ind_y++)
                {
                    for (int ind_z = 0; ind_z < z; ind_z++)
                    {
                        coordinatesMatrix[ind_x, ind_y, ind_z] = iniValue;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the first identityNumber entries, so the list must hold at least that many.
        /// </summary>
        private void initializeIdentityFragments(String[] identityFragments, int identityNumber)
        {
            for (int ind_i = 0; ind_i < identityNumber; ind_i++)
            {
                identityFragments[ind_i] = "";
            }
        }

        /// <summary>
        /// Copies element by element over the first x by y by z block. Both matrices must be at
        /// least that large, and cells outside the block keep their old values in the destination.
        /// </summary>
        private void copyIdentityCoordinatesMatrices(int[,,] sourceMatrix, int[,,] destinationMatrix, int x, int y, int z)
        {
            for (int ind_x = 0; ind_x < x; ind_x++)
            {
                for (int ind_y = 0; ind_y < y; ind_y++)
                {
                    for (int ind_z = 0; ind_z < z; ind_z++)
                    {
                        destinationMatrix[ind_x, ind_y, ind_z] = sourceMatrix[ind_x, ind_y, ind_z];
                    }
                }
            }
        }

        /// <summary>
        /// Copies the first count references. Strings are immutable, so the two lists do not affect
        /// each other afterwards.
        /// </summary>
        private void copyIdentityFragments(String[] sourceIdentityFragments, String[] destinationIdentityFragments, int count)
        {
            for (int ind_z = 0; ind_z < count; ind_z++)
            {
                destinationIdentityFragments[ind_z] = sourceIdentityFragments[ind_z];
            }
        }

        /// <summary>
        /// Flips the check mark by hand on each click.
        /// </summary>
        private void cleaningProcessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cleaningProcessToolStripMenuItem.Checked)
            {
                cleaningProcessToolStripMenuItem.Checked = false;
            }
            else
            {
                cleaningProcessToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Opens report_2D.txt in Notepad, but only once the result dot matrix has been recomputed.
        /// </summary>
        private void display_2DReport()
        {
            if (isRecomputedResultDotMatrix)
            {
                try
                {
                    // The current directory is changed so that Notepad can be given the bare file
                    // name. It is process-wide and affects every relative path until it is
                    // restored.
                    System.IO.Directory.SetCurrentDirectory(programDirectory + "\\Reports_2D");
                    Process myProcess = new Process();
                    myProcess.StartInfo.FileName = "notepad.exe";
                    myProcess.StartInfo.Arguments = "report_2D.txt";
                    myProcess.StartInfo.UseShellExecute = false;
                    myProcess.StartInfo.RedirectStandardOutput = false;
                    myProcess.Start();
                    // WaitForExit blocks the UI thread until Notepad is closed. Any exception is
                    // swallowed, and the restore on the next line runs only when every earlier
                    // step has succeeded.
                    myProcess.WaitForExit();
                    System.IO.Directory.SetCurrentDirectory(programDirectory);
                }
                catch { }
            }
            else
            {
                MessageBox.Show(this, "Please recompute the semihomology Dot Matrix", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same flow as display_2DReport, but it opens report_nD.txt in Reports_nD.
        /// </summary>
        private void display_nDReport()
        {
            if (isRecomputedResultDotMatrix)
            {
                try
                {
                    System.IO.Directory.SetCurrentDirectory(programDirectory + "\\Reports_nD");
                    Process myProcess = new Process();
                    myProcess.StartInfo.FileName = "notepad.exe";
                    myProcess.StartInfo.Arguments = "report_nD.txt";
                    myProcess.StartInfo.UseShellExecute = false;
                    myProcess.StartInfo.RedirectStandardOutput = false;
                    myProcess.Start();
                    myProcess.WaitForExit();
                    System.IO.Directory.SetCurrentDirectory(programDirectory);
                }
                catch { }
            }
            else
            {
                MessageBox.Show(this, "Please recompute the semihomology Dot Matrix", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the sequence-selection dialog. If any selection flag changed, the chosen subset is
        /// rebuilt and the original dot matrix is recomputed.
        /// </summary>
        private void callSelectSequences()
        {
            String[] temp_sequenceSpace = new String[maxSequenceNumber];
            String[] temp_sequenceSpaceFileName = new String[maxSequenceNumber];
            // Keeps a snapshot of the flags before the dialog. The dialog gets the live
            // selInputSequences array, and any changes it makes to it show up here and are
            // compared with this snapshot afterwards.
            bool[] temp_selInputSequences = new bool[maxSequenceNumber];
            mInputSequenceSpace subWnd;
            for (int ind = 0; ind < globalDimension; ind++)
            {
                temp_selInputSequences[ind] = selInputSequences[ind];
            }
            subWnd = new mInputSequenceSpace(this, globalSequenceSpaceFileName, globalSequenceSpace, selInputSequences, globalDimension, maxSequenceNumber);
            subWnd.ShowDialog();
            // Only the first globalDimension flags are compared. On the first difference, the
            // recomputation runs once and the loop stops.
            for (int ind = 0; ind < globalDimension; ind++)
            {
                if (temp_selInputSequences[ind] != selInputSequences[ind])
                {
                    // Copies the selected sequences into the temporary arrays, which are dropped
                    // afterwards. Only the returned count is kept, as currentDimension.
                    int chosenDimension = setNewSelectedSequences(this, globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, temp_sequenceSpace, temp_sequenceSpaceFileName, selInputSequences);
                    currentDimension = chosenDimension;
                    justFinishedCalculation = false;
                    isRecomputedResultDotMatrix = false;
                    pictureBox2.Image = null;
                    recomputeOriginalDotMatrix();
                    break;
                }
            }
            // With exactly two sequences the original dot matrix is recomputed again, even when it
            // was just recomputed above or nothing changed.
            if (globalDimension == 2)
            {
                recomputeOriginalDotMatrix();
            }
        }

        /// <summary>
        /// Handles clicks on the report tree by node name. NodeB1, NodeB2 and NodeB3 need a
        /// two-sequence selection and a recomputed result. NodeC1 needs more than two sequences.
        /// NodeD1 opens the full n-dimensional report if it exists. Any other node does nothing.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            String[] inputSequenceSpace = new String[maxSequenceNumber];
            String[] inputSequenceSpaceFileName = new String[maxSequenceNumber];
            // The selected sequences and their count are worked out before the running-process
            // check. NodeB2 passes the first two of them to the reports window.
            int chosenDimension = setNewSelectedSequences(this, globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, inputSequenceSpace, inputSequenceSpaceFileName, selInputSequences);
            // While a computation is running, every node click is ignored.
            if (isProcessRunning)
            {
                return;
            }
            if (e.Node.Name.Equals("NodeA1"))
            {
                callSelectSequences();
                return;
            }
            else
            {
                if (e.Node.Name.Equals("NodeB1"))
                {
                    if (chosenDimension == 2)
                    {
                        if (isRecomputedResultDotMatrix)
                        {
                            // Passes the result picture box and the saved dot-matrix file to the
                            // diagonal-parameters dialog. After the dialog closes, the picture is
                            // reloaded from that file, so whatever the dialog wrote there is
                            // displayed.
                            diagonalParameters.setDotMatrix(pictureBox2, programDirectory, reportsDir_2D, reportDotMatrices[4]);
                            diagonalParameters.ShowDialog();
                            // The bitmap is copied from the one read off the stream, so it stays
                            // usable after the stream is disposed.
                            using (System.IO.FileStream diskFile = new System.IO.FileStream(programDirectory + "\\" + reportsDir_2D + "\\" + reportDotMatrices[4], FileMode.Open, FileAccess.Read))
                            {
                                // The outer Bitmap copies the image while the stream is still
                                // open.
                                System.Drawing.Image dotMatrix = new Bitmap(new Bitmap(diskFile));
                                pictureBox2.Image = dotMatrix;
                            }
                            return;
                        }
                        else
                        {
                            MessageBox.Show(this, "Please recompute the semihomology Dot Matrix", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "You are working in the " + Convert.ToString(chosenDimension) + "D space", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    if (e.Node.Name.Equals("NodeB2"))
                    {
                        if (chosenDimension == 2)
                        {
                            if (isRecomputedResultDotMatrix)
                            {
                                // The reports window receives the first two selected sequences, in
                                // the order given by the selection flags.
                                mReports subWnd = new mReports(this, programDirectory, reportsDir_2D, inputSequenceSpace[0], inputSequenceSpace[1]);
                                subWnd.ShowDialog();
                                return;
                            }
                            else
                            {
                                MessageBox.Show(this, "Please recompute the semihomology Dot Matrix", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "You are working in the " + Convert.ToString(chosenDimension) + "D space", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        if (e.Node.Name.Equals("NodeB3"))
                        {
                            if (chosenDimension == 2)
                            {
                                if (isRecomputedResultDotMatrix)
                                {
                                    // display_2DReport checks isRecomputedResultDotMatrix again,
                                    // and that check always passes here because this branch was
                                    // entered on the same flag.
                                    display_2DReport();
                                    return;
                                }
                                else
                                {
                                    MessageBox.Show(this, "Please recompute the semihomology Dot Matrix", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "You are working in the " + Convert.ToString(chosenDimension) + "D space", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            // NodeC1 checks only the dimension, and display_nDReport handles the
                            // missing-result case with its own message.
                            if (e.Node.Name.Equals("NodeC1"))
                            {
                                if (chosenDimension > 2)
                                {
                                    display_nDReport();
                                    return;
                                }
                                else
                                {
                                    MessageBox.Show(this, "You are working in the 2D space", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            else
                            {
                                // NodeD1 has no dimension or recomputation check; it depends only
                                // on whether report_nD_full.txt exists. Any exception shows the
                                // same "not created" message.
                                if (e.Node.Name.Equals("NodeD1"))
                                {
                                    try
                                    {
                                        if (File.Exists(programDirectory + "\\Reports_nD\\report_nD_full.txt"))
                                        {
                                            System.IO.Directory.SetCurrentDirectory(programDirectory + "\\Reports_nD");
                                            Process myProcess = new Process();
                                            myProcess.StartInfo.FileName = "notepad.exe";
                                            myProcess.StartInfo.Arguments = "report_nD_full.txt";
                                            myProcess.StartInfo.UseShellExecute = false;
                                            myProcess.StartInfo.RedirectStandardOutput = false;
                                            myProcess.Start();
                                            myProcess.WaitForExit();
                                            System.IO.Directory.SetCurrentDirectory(programDirectory);
                                        }
                                        else
                                        {
                                            MessageBox.Show(this, "The full report has not been created", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    catch
                                    {
                                        MessageBox.Show(this, "The full report has not been created", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores a window size and an identity threshold as the current values. The method is
        /// public, so code outside this class can set them.
        /// </summary>
        public void setCorrectedParameters(int newWindowSize, int newIdentityThreshold)
        {
            currentWindowSize = newWindowSize;
            currentIdentityThreshold = newIdentityThreshold;
        }

        /// <summary>
        /// Maps a position along a diagonal to bitmap coordinates. An upper diagonal starts at
        /// (diagonalNbr, 0) and a lower one at (0, diagonalNbr). shift then moves along both axes.
        /// For example, upper 3 with shift 2 gives (5, 2), and lower 3 with shift 2 gives (2, 5).
        /// </summary>
        private void getCoordinations(int diagonalNbr, bool upper, int shift, out int x, out int y)
        {
            int original_x, original_y;

            if (upper)
            {
                original_x = diagonalNbr;
                original_y = 0;
            }
            else
            {
                original_x = 0;
                original_y = diagonalNbr;
            }
            x = original_x + shift;
            y = original_y + shift;
        }

        /// <summary>
        /// Scans every diagonal of dotBitmap and appends the identity fragments it finds to
        /// outIdentityFragments and outIdentityCoordinatesMatrix, starting at index
        /// identityFragmentsCount. It returns the new total, so callers can build up the list over
        /// several calls. In 2D, rows 0 and 1 hold x and y. Otherwise, row dimension-1 holds the
        /// coordinate from this bitmap, and the lower rows are derived from entry currentIdentity
        /// of inIdentityCoordinatesMatrix.
        /// </summary>
        private int AddIdentityFragments(System.Drawing.Bitmap dotBitmap, String sequenceX, String sequenceY, String[] outIdentityFragments, int[,,] inIdentityCoordinatesMatrix, int[,,] outIdentityCoordinatesMatrix, int identityFragmentsCount, int currentIdentity, int dimension, int rgbPointsAsPermanent)
        {
            // Scratch buffers sized to the sum of both sequence lengths, which serves as the bound
            // on fragments per diagonal that getDiagonalIdentityFragments can return.
            int[] beginIdentityFragments = new int[sequenceX.Length + sequenceY.Length];
            int[] endIdentityFragments = new int[sequenceX.Length + sequenceY.Length];
            String[] identityFragmentsAminoAcidLetters = new String[sequenceX.Length + sequenceY.Length];
            String[] identityFragmentsColors = new String[sequenceX.Length + sequenceY.Length];
            int identityFragmentsNumber;
            int beginX = 0;
            int beginY = 0;
            int endX = 0;
            int endY = 0;
            String oneDiagonal;
            String[] diagonalLetters = { "", "" };
            bool isTooMuch = false;
            // The upper pass starts at shift 0 and so includes the main diagonal. The lower pass
            // starts at 1, so the main diagonal is scanned only once.
            for (int oneShift = 0; oneShift < dotBitmap.Width; oneShift++)
            {
                // getDiagonal fills diagonalLetters through ref with the two letter strings that
                // run along this diagonal, and they are passed on to the fragment extraction.
                oneDiagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, oneShift, ref diagonalLetters);
                if (!(isEmptyDiagonal(oneDiagonal, rgbPointsAsPermanent)))
                {
                    // Returns how many fragments were found and fills the letter strings and the
                    // begin and end offsets along the diagonal. Those offsets become shift values
                    // for getCoordinations.
                    identityFragmentsNumber = getDiagonalIdentityFragments(oneDiagonal, diagonalLetters[0], diagonalLetters[1], identityFragmentsAminoAcidLetters, identityFragmentsColors, beginIdentityFragments, endIdentityFragments, rgbPointsAsPermanent);
                    if (identityFragmentsNumber > 0)
                    {
                        for (int ind = 0; ind < identityFragmentsNumber; ind++)
                        {
                            // In 2D every fragment is stored. In more dimensions, fragments that
                            // randomIdentityFragment flags are skipped by continue, which also
                            // skips the count increment and the cap check below.
                            if (dimension == 2)
                            {
                                outIdentityFragments[identityFragmentsCount] = identityFragmentsAminoAcidLetters[ind];
                                getCoordinations(oneShift, true, beginIdentityFragments[ind], out beginX, out beginY);
                                outIdentityCoordinatesMatrix[0, 0, identityFragmentsCount] = beginX;
                                outIdentityCoordinatesMatrix[1, 0, identityFragmentsCount] = beginY;
                                getCoordinations(oneShift, true, endIdentityFragments[ind], out endX, out endY);
                                outIdentityCoordinatesMatrix[0, 1, identityFragmentsCount] = endX;
                                outIdentityCoordinatesMatrix[1, 1, identityFragmentsCount] = endY;
                            }
                            else
                            {
                                if (randomIdentityFragment(identityFragmentsAminoAcidLetters[ind]))
                                {
                                    continue;
                                }
                                else
                                {
                                    outIdentityFragments[identityFragmentsCount] = identityFragmentsAminoAcidLetters[ind];
                                    getCoordinations(oneShift, true, beginIdentityFragments[ind], out beginX, out beginY);
                                    // In the upper pass the new coordinate is the x value. For
                                    // example, diagonal 4 with fragment offsets 1 to 3 gives begin
                                    // x 5 and end x 7.
                                    outIdentityCoordinatesMatrix[dimension - 1, 0, identityFragmentsCount] = beginX;
                                    getCoordinations(oneShift, true, endIdentityFragments[ind], out endX, out endY);
                                    outIdentityCoordinatesMatrix[dimension - 1, 1, identityFragmentsCount] = endX;
                                    // Each earlier dimension starts from the coordinates of the
                                    // fragment currentIdentity and is narrowed to the part matched
                                    // here.
                                    for (int ind_d = 0; ind_d < dimension - 1; ind_d++)
                                    {
                                        outIdentityCoordinatesMatrix[ind_d, 0, identityFragmentsCount] = inIdentityCoordinatesMatrix[ind_d, 0, currentIdentity];
                                        outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] = inIdentityCoordinatesMatrix[ind_d, 1, currentIdentity];
                                        // The begin moves forward by beginY. For example, an
                                        // inherited begin of 10 with beginY 2 becomes 12. With
                                        // sequenceY of length 21 and endY 5, an inherited end of
                                        // 30 becomes 30 - 15 = 15.
                                        outIdentityCoordinatesMatrix[ind_d, 0, identityFragmentsCount] = outIdentityCoordinatesMatrix[ind_d, 0, identityFragmentsCount] + beginY;
                                        // The end is pulled back by the distance from endY to
                                        // the last index of sequenceY. A negative result is
                                        // clamped to 0 so that chkIdentityFragment(int,...) does
                                        // not mark the entry invalid.
                                        outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] = outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] - (sequenceY.Length - 1 - endY);
                                        if (outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] < 0)
                                        {
                                            outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] = 0;
                                        }
                                    }
                                }
                            }
                            // At the cap, the count is pulled back to maxIdentityNumber - 1, so
                            // the entry just written at that index lies outside the returned
                            // count. isTooMuch then ends both passes.
                            identityFragmentsCount++;
                            if (identityFragmentsCount > (maxIdentityNumber - 1))
                            {
                                identityFragmentsCount = maxIdentityNumber - 1;
                                isTooMuch = true;
                                break;
                            }
                        }
                    }
                }
                if (isTooMuch)
                {
                    break;
                }
            }
            // The lower pass runs only if the upper pass stayed under the cap.
            if (!isTooMuch)
            {
                // Lower diagonals start on the y axis. Shift 1 is the first diagonal below the
                // main one, and the last is Height - 1.
                for (int oneShift = 1; oneShift < dotBitmap.Height; oneShift++)
                {
                    oneDiagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, oneShift, ref diagonalLetters);
                    if (!(isEmptyDiagonal(oneDiagonal, rgbPointsAsPermanent)))
                    {
                        identityFragmentsNumber = getDiagonalIdentityFragments(oneDiagonal, diagonalLetters[0], diagonalLetters[1], identityFragmentsAminoAcidLetters, identityFragmentsColors, beginIdentityFragments, endIdentityFragments, rgbPointsAsPermanent);
                        if (identityFragmentsNumber > 0)
                        {
                            for (int ind = 0; ind < identityFragmentsNumber; ind++)
                            {
                                if (dimension == 2)
                                {
                                    outIdentityFragments[identityFragmentsCount] = identityFragmentsAminoAcidLetters[ind];
                                    getCoordinations(oneShift, false, beginIdentityFragments[ind], out beginX, out beginY);
                                    outIdentityCoordinatesMatrix[0, 0, identityFragmentsCount] = beginX;
                                    outIdentityCoordinatesMatrix[1, 0, identityFragmentsCount] = beginY;
                                    getCoordinations(oneShift, false, endIdentityFragments[ind], out endX, out endY);
                                    outIdentityCoordinatesMatrix[0, 1, identityFragmentsCount] = endX;
                                    outIdentityCoordinatesMatrix[1, 1, identityFragmentsCount] = endY;
                                }
                                else
                                {
                                    // As in the upper pass, skipped fragments take no slot and do
                                    // not count towards the cap.
                                    if (randomIdentityFragment(identityFragmentsAminoAcidLetters[ind]))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        outIdentityFragments[identityFragmentsCount] = identityFragmentsAminoAcidLetters[ind];
                                        getCoordinations(oneShift, false, beginIdentityFragments[ind], out beginX, out beginY);
                                        // In the lower pass the new sequence's coordinate is taken
                                        // from y (beginY / endY) rather than x, because
                                        // the diagonal starts on the y axis.
                                        outIdentityCoordinatesMatrix[dimension - 1, 0, identityFragmentsCount] = beginY;
                                        getCoordinations(oneShift, false, endIdentityFragments[ind], out endX, out endY);
                                        outIdentityCoordinatesMatrix[dimension - 1, 1, identityFragmentsCount] = endY;
                                        for (int ind_d = 0; ind_d < dimension - 1; ind_d++)
                                        {
                                            outIdentityCoordinatesMatrix[ind_d, 0, identityFragmentsCount] = inIdentityCoordinatesMatrix[ind_d, 0, currentIdentity];
                                            outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] = inIdentityCoordinatesMatrix[ind_d, 1, currentIdentity];
                                            // The begin shift uses beginY here too. In this pass
                                            // beginY includes the diagonal number, because the
                                            // diagonal starts at (0, oneShift).
                                            outIdentityCoordinatesMatrix[ind_d, 0, identityFragmentsCount] = outIdentityCoordinatesMatrix[ind_d, 0, identityFragmentsCount] + beginY;
                                            // Unlike the upper pass, this subtracts
                                            // sequenceY.Length - endY with no -1 and no clamp
                                            // to 0. The end can therefore become negative here.
                                            outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] = outIdentityCoordinatesMatrix[ind_d, 1, identityFragmentsCount] - (sequenceY.Length - endY);
                                        }
                                    }
                                }
                                identityFragmentsCount++;
                                // Same cap as in the upper pass. The inner break and the isTooMuch
                                // check below together leave both loops.
                                if (identityFragmentsCount > (maxIdentityNumber - 1))
                                {
                                    identityFragmentsCount = maxIdentityNumber - 1;
                                    isTooMuch = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (isTooMuch)
                    {
                        break;
                    }
                }
            }
            // The returned count includes the identityFragmentsCount passed in, not only the
            // fragments added in this call.
            return identityFragmentsCount;
        }

        /// <summary>
        /// A coordinate entry is usable only if both its begin and its end are non-negative in
        /// every one of the first dimension rows. The first negative value found returns false.
        /// </summary>
        private bool chkIdentityFragment(int identityFragment, int[,,] identityCoordinatesMatrix, int dimension)
        {
            for (int ind = 0; ind < dimension; ind++)
            {
                if (identityCoordinatesMatrix[ind, 0, identityFragment] < 0)
                {
                    return false;
                }
                if (identityCoordinatesMatrix[ind, 1, identityFragment] < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks that identityFragment matches inputSequence[begin..end] letter by letter, with
        /// '-' in the fragment matching any letter. For example, "A-C" matches "ABC" at 0..2. A
        /// negative begin, an end past the sequence or a fragment shorter than the range throws,
        /// and the catch turns that into false. If begin is greater than end, the loop never runs
        /// and the result is true.
        /// </summary>
        private bool chkIdentityFragment(String identityFragment, String inputSequence, int begin, int end)
        {
            bool result = true;
            int counter = 0;
            try
            {
                for (int ind = begin; ind <= end; ind++)
                {
                    if ((identityFragment[counter] != '-') && (identityFragment[counter] != inputSequence[ind]))
                    {
                        result = false;
                        break;
                    }
                    counter++;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Realigns every fragment's coordinates against the real sequences. Each end is first
        /// recomputed from its begin and the fragment length. Then, in each dimension, the window
        /// slides left until the fragment matches. Fragments that cannot be placed in some
        /// dimension get a "$" appended.
        /// </summary>
        private void chkIdentityFragments(int[,,] identityCoordinatesMatrix, String[] identityFragments, int identityFragmentsCount, String[] sequenceSpace, int dimension)
        {
            String identityFragment;
            String sequenceSpaceItem;
            int i, j;
            // The first pass makes every range exactly as long as its fragment, so the later
            // matching compares equal lengths.
            for (int ind_fragment = 0; ind_fragment < identityFragmentsCount; ind_fragment++)
            {
                identityFragment = identityFragments[ind_fragment];
                for (int ind_dim = 0; ind_dim < dimension; ind_dim++)
                {
                    i = identityCoordinatesMatrix[ind_dim, 0, ind_fragment];
                    identityCoordinatesMatrix[ind_dim, 1, ind_fragment] = i + identityFragment.Length - 1;
                }
            }
            // Dimension ind_dim is checked against sequenceSpace[ind_dim], so the rows of the
            // matrix must be in the same order as the sequence space.
            for (int ind_fragment = 0; ind_fragment < identityFragmentsCount; ind_fragment++)
            {
                identityFragment = identityFragments[ind_fragment];
                for (int ind_dim = 0; ind_dim < dimension; ind_dim++)
                {
                    sequenceSpaceItem = sequenceSpace[ind_dim];
                    i = identityCoordinatesMatrix[ind_dim, 0, ind_fragment];
                    j = identityCoordinatesMatrix[ind_dim, 1, ind_fragment];
                    // The search moves left only. For example, with a begin of 5, a fragment of
                    // length 3 and a real match at 3, the loop tries 5, 4 and 3, and then stores
                    // 3..5.
                    while (i >= 0)
                    {
                        if (chkIdentityFragment(identityFragment, sequenceSpaceItem, i, j))
                        {
                            break;
                        }
                        i--;
                        j--;
                    }
                    // If no position at or left of the start matches, the loop ends with i at -1
                    // and the stored coordinates are left unchanged.
                    if (i >= 0)
                    {
                        identityCoordinatesMatrix[ind_dim, 0, ind_fragment] = i;
                        identityCoordinatesMatrix[ind_dim, 1, ind_fragment] = i + identityFragment.Length - 1;
                    }
                    else
                    {
                        // identityFragment still holds the text without the marker, so the
                        // remaining dimensions are matched against it. A fragment that fails in
                        // several dimensions gets one "$" for each failure.
                        identityFragments[ind_fragment] = identityFragments[ind_fragment] + "$";
                    }
                }
            }
        }

        /// <summary>
        /// Appends one line to report_add.txt in the n-dimensional reports directory: the first
        /// dimension file names joined by " ; ", then "  \t=  \t" and the combinations string. It
        /// returns false if opening, writing or closing throws, and true otherwise.
        /// </summary>
        private bool saveReportHasBeenChecked(String[] sequenceSpaceFileName, String checkedInputFileNameCombinations, int dimension)
        {
            String sequenceSpaceFileNames = "";
            // With dimension 0 the name part stays empty, but the line is still written.
            for (int ind = 0; ind < dimension; ind++)
            {
                if (ind == 0)
                {
                    sequenceSpaceFileNames = sequenceSpaceFileName[ind];
                }
                else
                {
                    sequenceSpaceFileNames = sequenceSpaceFileNames + " ; " + sequenceSpaceFileName[ind];
                }
            }
            try
            {
                StreamWriter myWriter = System.IO.File.AppendText(programDirectory + "\\" + reportsDir_nD + "\\report_add.txt");
                myWriter.Write(sequenceSpaceFileNames);
                myWriter.Write("  \t=  \t");
                myWriter.WriteLine(checkedInputFileNameCombinations);
                myWriter.Flush();
                myWriter.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts a code string to display text for the original range begin..end, and counts
        /// each code. Each R shows the original letter at the same offset, G shows '#', B shows '$'
        /// or '%' according to geneticAminoAcidSimilarity, and Y shows '-'. Any other character
        /// shows '?' and is counted with Y. For example, "RGY" against "MKTA" with range 1..3 gives
        /// "K#-" with one each of R, G and Y.
        /// </summary>
        private void chgIdentityFragmentFormatIn2D(String identityFragment, String oryginalSequence, int begin, int end, out int allR, out int allG, out int allB, out int allY, out String outIdentityFragment)
        {
            allR = 0;
            allG = 0;
            allB = 0;
            allY = 0;
            StringBuilder result = new StringBuilder();
            StringBuilder subset2 = new StringBuilder();
            // Throws if the range runs past oryginalSequence. An R at an offset beyond the copied
            // range also throws when subset2 is indexed.
            for (int ind2 = begin; ind2 <= end; ind2++)
            {
                subset2.Append(oryginalSequence[ind2]);
            }
            for (int ind1 = 0; ind1 < identityFragment.Length; ind1++)
            {
                if (identityFragment[ind1].Equals('R'))
                {
                    allR++;
                    result.Append(subset2[ind1]);
                }
                else
                {
                    if (identityFragment[ind1].Equals('G'))
                    {
                        allG++;
                        result.Append('#');
                    }
                    else
                    {
                        if (identityFragment[ind1].Equals('B'))
                        {
                            allB++;
                            if (geneticAminoAcidSimilarity)
                            {
                                result.Append('$');
                            }
                            else
                            {
                                result.Append('%');
                            }
                        }
                        else
                        {
                            if (identityFragment[ind1].Equals('Y'))
                            {
                                allY++;
                                result.Append('-');
                            }
                            else
                            {
                                allY++;
                                result.Append('?');
                            }
                        }
                    }
                }
            }
            // The output has the same length as identityFragment, and allR + allG + allB + allY
            // equals that length.
            outIdentityFragment = result.ToString();
        }
    }
}
