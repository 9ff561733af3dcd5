/*
 * Compares protein sequences through coloured dot matrices, where cell (x, y) shows how letter x
 * of one sequence relates to letter y of the other: red for identical, green or blue for
 * semihomologous, yellow for unrelated and white for cleared. computeSemihomologyDotMatrix runs
 * the pipeline one diagonal at a time: getDiagonal reads a diagonal as a string of colour letters,
 * helper methods rewrite that string, and setDiagonal paints it back into a cloned bitmap. The
 * mode in rgbPointsAsPermanent decides, at every step, which colours count as points. run2D
 * reports the fragments of two sequences, and runND narrows fragments over more sequences through
 * two pairs of fragment and coordinate arrays, where 1 is the current round and 2 collects the
 * next. Licence, registration and report-legend helpers share the form's state flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace ns_dotPicker
{
    public partial class MainWnd : Form
    {       
        #region Fields

        /// <summary>
        /// Third extent of the two identity coordinate arrays below. It is public and static, so it
        /// is shared by every instance and reachable from other classes.
        /// </summary>
        public static int maxMem = 1000;
        /// <summary>
        /// Capacity of every per-sequence array. The copy loops do not check bounds, so
        /// globalDimension must stay at or below this.
        /// </summary>
        private const int maxSequenceNumber = 100;
        /// <summary>
        /// Capacity of the identity fragment arrays, and the count passed when they are reset
        /// before a run.
        /// </summary>
        private const int maxIdentityNumber = 1000;
        private const int iniValue = -1;

        /// <summary>
        /// The 20 one-letter amino acid codes in alphabetical order; index i selects row i of
        /// codonTable. Any other letter, such as X or B, is never found there and so is never
        /// genetically similar.
        /// </summary>
        private static string tableAminoAcids = "ACDEFGHIKLMNPQRSTVWY";
        /// <summary>
        /// The four bases substituted, in this order, at each codon position when searching for
        /// codons one base apart.
        /// </summary>
        private static string tableACGT = "ACGT";
        // Row i holds the DNA codons of tableAminoAcids[i] in the standard genetic code.
        private static string[,] codonTable = new string[20, 6] {
            { "GCT", "GCC", "GCA", "GCG", "", "" },
            { "TGT", "TGC", "", "", "", "" },
            { "GAT", "GAC", "", "", "", "" },
            { "GAA", "GAG", "", "", "", "" },
            { "TTT", "TTC", "", "", "", "" },
            { "GGT", "GGC", "GGA", "GGG", "", "" },
            { "CAT", "CAC", "", "", "", "" },
            { "ATT", "ATC", "ATA", "", "", "" },
            { "AAA", "AAG", "", "", "", "" },
            { "TTA", "TTG", "CTT", "CTC", "CTA", "CTG" },
            { "ATG", "", "", "", "", "" },
            { "AAT", "AAC", "", "", "", "" },
            { "CCT", "CCC", "CCA", "CCG", "", "" },
            { "CAA", "CAG", "", "", "", "" },
            { "CGT", "CGC", "CGA", "CGG", "AGA", "AGG" },
            { "TCT", "TCC", "TCA", "TCG", "AGT", "AGC" },
            { "ACT", "ACC", "ACA", "ACG", "", "" },
            { "GTT", "GTC", "GTA", "GTG", "", "" },
            { "TGG", "", "", "", "", "" },
            { "TAT", "TAC", "", "", "", "" } };

        // The squash seed inhibitors loaded in demo mode and into an empty work folder.
        private string[] demoSequenceSpace = { "RVCPRILMECKKDSDCLAECVCLEHGYCG", "RVCPRILMKCKKDSDCLAECVCLEHGYCG", "GCPRILMRCKQDSDCLAGCVCGPNGFCG", "SGSDGGVCPKILKKCRRDSDCPGACICRGNGYCG" };
        /// <summary>
        /// File names paired by index with demoSequenceSpace; both arrays must keep the same order
        /// and length.
        /// </summary>
        private string[] demoSequenceSpaceFileName = { "CMTI-I.seq", "CMTI-III.seq", "EETI-II.seq", "MCoTI-II.seq" };

        /// <summary>
        /// Each value is the index of its folder name in pgmDirectories, so the two must stay in
        /// the same order.
        /// </summary>
        private enum SUBDIRECTORIES { WORK, COL_PARAMS, ROT_PARAMS, REPORTS_2D, REPORTS_ND };
        private string[] pgmDirectories = { "Sequences", "Col_Params", "Rot_Params", "Reports_2D", "Reports_nD" };
        /// <summary>
        /// Same folder as pgmDirectories[REPORTS_2D]; run2D, displayDotMatrixAsText and
        /// getDotMatrixFileNames build their paths from it.
        /// </summary>
        private string reportsDir_2D = "Reports_2D";
        /// <summary>
        /// Same folder as pgmDirectories[REPORTS_ND]; runND writes report_nD.txt and its copies
        /// here.
        /// </summary>
        private string reportsDir_nD = "Reports_nD";
        /// <summary>
        /// One image name per pipeline stage, in pipeline order. getDotMatrixFileNames maps index i
        /// to outFileNames[i], which computeSemihomologyDotMatrix passes to stage i.
        /// </summary>
        public string[] reportDotMatrices = { "dotMatrix_1_original.png", "dotMatrix_2_identityFragments.png", "dotMatrix_3_cleaned.png", "dotMatrix_4_semihomology.png", "dotMatrix_5_final.png" };

        /// <summary>
        /// Base of every report path. displayDotMatrixAsText switches the current directory away
        /// from it and then sets it back.
        /// </summary>
        private string programDirectory = "";
        /// <summary>
        /// Number of loaded sequences; it bounds every loop over the three parallel arrays that
        /// follow.
        /// </summary>
        private int globalDimension = 0;
        private string[] globalSequenceSpace = new string[maxSequenceNumber];
        private string[] globalSequenceSpaceFileName = new string[maxSequenceNumber];
        /// <summary>
        /// Selection flag per loaded sequence. setNewSelectedSequences keeps the selected entries
        /// in their original order, and the first two become the X and Y of the matrices.
        /// </summary>
        private bool[] selInputSequences = new bool[maxSequenceNumber];
        /// <summary>
        /// Number of sequences in the running computation, set before the pipeline starts. The
        /// physico-chemical colouring of identical letters depends on it being exactly 2.
        /// </summary>
        private int currentDimension = 0;
        /// <summary>
        /// Original matrix of the first two chosen sequences, shown in pictureBox1 and written out
        /// by the original-matrix text view.
        /// </summary>
        private Bitmap dotBitmap = null;
        /// <summary>
        /// Coordinates read as [sequence, 0 for begin or 1 for end, fragment], as run2D and runND
        /// index them. In runND this array holds the current round's fragments.
        /// </summary>
        private int[,,] identityCoordinatesMatrix1 = new int[0, 2, maxMem];
        /// <summary>
        /// Collects the next round's coordinates in runND, which then copies it back into
        /// identityCoordinatesMatrix1.
        /// </summary>
        private int[,,] identityCoordinatesMatrix2 = new int[0, 2, maxMem];
        /// <summary>
        /// Fragment strings, parallel by index to identityCoordinatesMatrix1. runND compares each
        /// one, as a sequence of its own, against the next chosen sequence.
        /// </summary>
        private string[] identityFragments1 = new string[maxIdentityNumber];
        /// <summary>
        /// Next round's fragments in runND, parallel to identityCoordinatesMatrix2 and copied back
        /// into identityFragments1.
        /// </summary>
        private string[] identityFragments2 = new string[maxIdentityNumber];

        /// <summary>
        /// With the threshold below, splitDiagonal clears any yellow gap longer than windowSize
        /// minus threshold. With 10 and 7, a gap of 4 or more cells splits a fragment, while a gap
        /// of 3 is kept.
        /// </summary>
        private int currentWindowSize = 10;
        private int currentIdentityThreshold = 7;
        /// <summary>
        /// The cleaning stage clears fragments whose end minus begin is below this value; with 3, a
        /// fragment of 3 cells (end − begin = 2) is cleared and one of 4 cells is kept.
        /// </summary>
        private int shortFragmentLength = 3;
        /// <summary>
        /// First argument of every shAnalyser probability call; the legend prints it as the chance
        /// probability.
        /// </summary>
        public double xValue = 0.05;
        /// <summary>
        /// A fragment whose compute_Pan result is above this value counts as noise and is whitened.
        /// </summary>
        private double significanceProbabilityThreshold = 0.01;
        /// <summary>
        /// Which colours count as points: 0 for red only, 1 for red and green, 2 for red and blue,
        /// 3 for all three. It equals the index of the checked item in the permanent points menu.
        /// </summary>
        private int rgbPointsAsPermanent = 0;
        /// <summary>
        /// True selects codon-based similarity; false selects membership in the chosen
        /// physico-chemical groups.
        /// </summary>
        private bool geneticAminoAcidSimilarity = true;
        /// <summary>
        /// Sets how a '_' in the first letter is coloured: 0 gives yellow, 1 gives red only against
        /// '_', 2 also against R, L or S, and 3 against any letter.
        /// </summary>
        private int sequenceVariabilityDegree = 1;
        /// <summary>
        /// Only with physico-chemical similarity in a two-sequence run: identical letters outside
        /// selectedSimilarAminoAcids turn green instead of red.
        /// </summary>
        private bool redIfInTheSamePhysicoChemicalGroup = false;
        /// <summary>
        /// Letters of every checked group, joined together. Two letters count as similar when both
        /// occur anywhere in this string, whichever group each came from.
        /// </summary>
        private string selectedSimilarAminoAcids = "AVLIM";
        /// <summary>
        /// Checked state of each group menu item by its index, rebuilt on every group click.
        /// </summary>
        private bool[] selectedAminoAcidGroups = new bool[100];
        /// <summary>
        /// When false, failures to save a matrix image are not reported and the run goes on.
        /// </summary>
        private bool showAllWarnings = false;
        private bool averagedPanWriting = true;

        /// <summary>
        /// Licence state, kept in fields so that the exit handler and the registration e-mail body
        /// can read it.
        /// </summary>
        private bool isDemoVersionMode = false;
        private bool isOutOfLicence = false;
        private bool isRegistered = false;
        private bool isAdmPassword = false;
        private bool isBadPassword = false;
        /// <summary>
        /// Year and month-window values that chkLicence compares with the current date.
        /// </summary>
        private int globLic_Year = 0;
        private int globLic_Period = 0;
        private int globLic_a = 0;
        private int globLic_b = 0;
        /// <summary>
        /// Set only after a successful send, so the exit handler does not send a second
        /// registration e-mail.
        /// </summary>
        private bool sentRegistrationEMail = false;
        /// <summary>
        /// Set by writeLegend. The exit e-mail is sent only after at least one report legend has
        /// been written.
        /// </summary>
        private bool legendWasWritten = false;
        /// <summary>
        /// When false, closing the form asks nothing and isExit stays unset.
        /// </summary>
        private bool promptExit = false;
        /// <summary>
        /// Set once closing is confirmed. The cleaning loops check it after each DoEvents call and
        /// stop early.
        /// </summary>
        private bool isExit = false;
        private bool justFinishedCalculation = false;
        /// <summary>
        /// True only while pictureBox2 holds the result of a run made with the current settings;
        /// the result text view refuses to run otherwise.
        /// </summary>
        private bool isRecomputedResultDotMatrix = false;
        private bool isProcessRunning = false;
        /// <summary>
        /// Session start time that getEnvironment(true) reports along with the elapsed time.
        /// </summary>
        private DateTime startDateTime;
        /// <summary>
        /// Version string appended to the registration e-mail body.
        /// </summary>
        private string pgmVersion = "1.0";

        /// <summary>
        /// Provides compute_Pan and computeDiagonal_Pan, which the cleaning, verification and
        /// report steps call, so it must be set before any run.
        /// </summary>
        public mSHAnalyser shAnalyser = null;
        /// <summary>
        /// Window whose listBox1 receives one row per non-empty diagonal from finalVerification.
        /// </summary>
        private mDiagonalParameters diagonalParameters = null;

        #endregion

        public MainWnd()
        {
            // Builds the designer controls; every field is already initialised by its declaration.
            InitializeComponent();
        }

        #region Tools

        /// <summary>
        /// The result starts with a newline so callers can append it right after their own message
        /// text.
        /// </summary>
        public string getError(Exception ex)
        {
            return "\n" + ex.GetType().Name + ": " + ex.Message;
        }

        /// <summary>
        /// Describes this machine for the registration e-mail. withWorkTime adds when this session
        /// started and how long it has run.
        /// </summary>
        private string getEnvironment(bool withWorkTime)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Machine: " + Environment.MachineName + "\nUser: " + Environment.UserName + "\nOS: " + Environment.OSVersion + "\nCLR: " + Environment.Version);
            // The processor query can fail, for example when the management service is
            // unavailable; the empty catch then leaves the text without any Processor line.
            try
            {
                using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
                {
                    foreach (System.Management.ManagementBaseObject processor in searcher.Get())
                    {
                        // One line is appended for each processor the query returns, so a machine
                        // with two processors gives two lines.
                        sb.Append("\nProcessor: " + Convert.ToString(processor["ProcessorId"]));
                    }
                }
            }
            catch { }
            // getAuthKey passes false, so its hash input does not change with time.
            if (withWorkTime)
            {
                sb.Append("\nStart: " + startDateTime.ToString() + "\nWork time: " + (DateTime.Now - startDateTime).ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// The key of this machine is a hash of seed and its environment. Any failure gives false.
        /// </summary>
        private bool getAuthKey(string seed, ref string key)
        {
            try
            {
                // BitConverter gives pairs such as "AB-CD"; removing the dashes leaves 40
                // hexadecimal characters. Because the environment text is part of the hash, the
                // same seed gives another key on another machine, or here if the processor query
                // fails.
                using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
                {
                    key = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(seed + getEnvironment(false)))).Replace("-", "");
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites the check file that isDateBack reads, which moves its last-write date to today.
        /// </summary>
        private void createChkFile()
        {
            try
            {
                // The file holds the current time as text; isDateBack reads only the file's
                // last-write date. Write failures are ignored.
                System.IO.File.WriteAllText(@"C:\WINDOWS\ocr.cfg", DateTime.Now.ToString());
            }
            catch { }
        }

        private bool isSeparator(char letter)
        {
            // A '-' or '*' in either letter makes
            // chkTwoAminoAcidsSemihomological_Physicochemical_Similarity return yellow at once.
            return (letter.Equals('-') || letter.Equals('*'));
        }

        private void doScreenRefresh()
        {
            // Pending window messages are handled here, so the form repaints and a close request
            // can set isExit while a long loop runs.
            Application.DoEvents();
        }

        /// <summary>
        /// Disables the menus and the toolbar before long work and enables them again after it.
        /// </summary>
        private void switchHideShowOptions()
        {
            // Each call flips the current state, so calls must come in pairs;
            // runToolStripMenuItem_Click makes the second call outside its try so both the normal
            // path and the error path re-enable the controls.
            this.menuStrip1.Enabled = !this.menuStrip1.Enabled;
            this.toolStrip1.Enabled = !this.toolStrip1.Enabled;
        }

        #endregion

        #region Dot matrix

        /// <summary>
        /// Letters and colours are parallel by index; 'G' maps to Color.Lime, which is pure green
        /// (0, 255, 0).
        /// </summary>
        private static string cellLetters = "RGBYW";
        private static Color[] cellColors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.White };
        /// <summary>
        /// GetPixel returns an unnamed Color, which does not equal a named one such as Color.Red,
        /// so pixels are matched through this string form instead.
        /// </summary>
        private static string[] cellColorNames = Array.ConvertAll(cellColors, ColorToHexString);

        /// <summary>
        /// Reads one cell as its letter: R, G, B, Y or W, and X for any other colour.
        /// </summary>
        private char getCellLetter(Bitmap dotBitmap, int x, int y)
        {
            // A pixel of any colour outside the five gives 'X', which setDiagonal later leaves
            // unpainted.
            string color = ColorToHexString(dotBitmap.GetPixel(x, y));
            int colorIndex = Array.IndexOf(cellColorNames, color);
            return (colorIndex >= 0) ? cellLetters[colorIndex] : 'X';
        }

        /// <summary>
        /// Returns the letters of one diagonal: the upper diagonal shift holds the cells
        /// (shift + i, i), the lower one the cells (i, shift + i). sequenceSpace[0] and [1] get the
        /// letters of sequenceX and sequenceY at those cells.
        /// </summary>
        private string getDiagonal(Bitmap dotBitmap, string sequenceX, string sequenceY, bool upper, int shift, ref string[] sequenceSpace)
        {
            StringBuilder diagonal = new StringBuilder();
            StringBuilder lettersX = new StringBuilder();
            StringBuilder lettersY = new StringBuilder();
            int x, y;
            // The loop has no end test: it stops at the first cell outside the bitmap. With a 5×3
            // bitmap, the upper diagonal with shift 3 has the cells (3,0) and (4,1), so it has
            // length 2.
            for (int ind = 0; ; ind++)
            {
                getCoordinations(shift, upper, ind, out x, out y);
                if ((x >= dotBitmap.Width) || (y >= dotBitmap.Height))
                {
                    break;
                }
                diagonal.Append(getCellLetter(dotBitmap, x, y));
                // sequenceX and sequenceY must be at least as long as the bitmap's width and
                // height, which holds when the bitmap was made from them.
                lettersX.Append(sequenceX[x]);
                lettersY.Append(sequenceY[y]);
            }
            // The caller's array gets the letter pairs aligned with the returned colour string,
            // which semihomologyDiagonal then reads by index.
            sequenceSpace[0] = lettersX.ToString();
            sequenceSpace[1] = lettersY.ToString();
            return diagonal.ToString();
        }

        private void setDiagonal(Bitmap dotBitmap, bool upper, int shift, string diagonal)
        {
            int x, y;
            // Index ind of the string is painted at the same cell getDiagonal read it from, so the
            // string must be that diagonal or a rewrite of equal or shorter length.
            for (int ind = 0; ind < diagonal.Length; ind++)
            {
                int colorIndex = cellLetters.IndexOf(diagonal[ind]);
                getCoordinations(shift, upper, ind, out x, out y);
                // Letters outside RGBYW, such as 'X', leave the pixel unchanged.
                if (colorIndex >= 0)
                {
                    dotBitmap.SetPixel(x, y, cellColors[colorIndex]);
                }
            }
        }

        /// <summary>
        /// Cell (x, y) compares sequenceX[x] with sequenceY[y]. It keeps its colour when that
        /// colour is permanent in the mode (R always, G in modes 1 and 3, B in modes 2 and 3), else
        /// it is white.
        /// </summary>
        private Bitmap createDotMatrix(int dimension, string[] sequenceSpace, string sequenceX, string sequenceY, PictureBox pictureBox, string outFileName, int rgbPointsAsPermanent)
        {
            // Width comes from sequenceX and height from sequenceY, so cell (x, y) lines up with
            // both letters.
            Bitmap ret = new Bitmap(sequenceX.Length, sequenceY.Length);
            char letter;
            for (int x = 0; x < sequenceX.Length; x++)
            {
                for (int y = 0; y < sequenceY.Length; y++)
                {
                    letter = colorName2Letter(chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(sequenceX[x], sequenceY[y], this.geneticAminoAcidSimilarity, this.sequenceVariabilityDegree));
                    // Yellow always becomes white, so a fresh matrix holds only R, G, B and W. For
                    // example, in mode 1 a green cell stays green and a blue cell turns white.
                    if (!letter.Equals('R') && !(letter.Equals('G') && (rgbPointsAsPermanent == 1 || rgbPointsAsPermanent == 3)) && !(letter.Equals('B') && (rgbPointsAsPermanent == 2 || rgbPointsAsPermanent == 3)))
                    {
                        letter = 'W';
                    }
                    // The letter here is always one of R, G, B or W, so the index lookup always
                    // succeeds.
                    ret.SetPixel(x, y, cellColors[cellLetters.IndexOf(letter)]);
                }
            }
            // The matrix is shown as soon as it is made, so each pipeline stage briefly appears in
            // the given picture box.
            pictureBox.Image = ret;
            // A null name skips saving. A save failure is reported only when showAllWarnings is
            // set, and the bitmap is still returned.
            if (outFileName != null)
            {
                try
                {
                    ret.Save(outFileName);
                }
                catch (Exception ex)
                {
                    if (this.showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #3:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies the selected sequences, in their order, into outSequenceSpace and
        /// outSequenceSpaceFileName, and returns their count.
        /// </summary>
        private int setNewSelectedSequences(Form owner, int dimension, string[] sequenceSpace, string[] sequenceSpaceFileName, string[] outSequenceSpace, string[] outSequenceSpaceFileName, bool[] selected)
        {
            // The output arrays are filled from index 0 in input order. For example, with flags
            // {false, true, true}, entries 1 and 2 land at 0 and 1, and the method returns 2.
            int chosenDimension = 0;
            for (int ind = 0; ind < dimension; ind++)
            {
                if (selected[ind])
                {
                    outSequenceSpace[chosenDimension] = sequenceSpace[ind];
                    outSequenceSpaceFileName[chosenDimension++] = sequenceSpaceFileName[ind];
                }
            }
            return chosenDimension;
        }

        /// <summary>
        /// Draws the original dot matrix of the first two chosen sequences into pictureBox1.
        /// </summary>
        private void recomputeDotMatrix1(int rgbPointsAsPermanent)
        {
            string[] sequenceSpace = new string[maxSequenceNumber];
            string[] sequenceSpaceFileName = new string[maxSequenceNumber];
            // With fewer than two chosen sequences, dotBitmap and pictureBox1 keep their previous
            // contents.
            if (setNewSelectedSequences(this, globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, sequenceSpace, sequenceSpaceFileName, selInputSequences) >= 2)
            {
                dotBitmap = createDotMatrix(globalDimension, sequenceSpace, sequenceSpace[0], sequenceSpace[1], pictureBox1, null, rgbPointsAsPermanent);
            }
        }

        private void recomputeOriginalDotMatrix()
        {
            // Clearing the result picture and its flag makes the result text view ask for a new
            // run; every similarity or mode change comes through here.
            pictureBox2.Image = null;
            isRecomputedResultDotMatrix = false;
            recomputeDotMatrix1(rgbPointsAsPermanent);
        }

        /// <summary>
        /// Writes a matrix as text into the 2D reports folder, sequenceX along the top and one row
        /// per letter of sequenceY, and opens it in the viewer.
        /// </summary>
        private void displayDotMatrixAsText(Bitmap dotBitmap, string sequenceX, string sequenceY, string fileName)
        {
            try
            {
                // Opens the file in the 2D reports folder, replacing any earlier one with the same
                // name.
                System.IO.StreamWriter sw = System.IO.File.CreateText(programDirectory + "\\" + reportsDir_2D + "\\" + fileName);
                // Two leading spaces line the sequenceX letters up above the cells, after the
                // "letter + space" prefix of each row.
                sw.WriteLine("  " + sequenceX);
                for (int y = 0; y < dotBitmap.Height; y++)
                {
                    // Each row begins with its sequenceY letter, followed by one cell letter per
                    // column, for example "K RWWYB".
                    StringBuilder line = new StringBuilder(sequenceY[y] + " ");
                    for (int x = 0; x < dotBitmap.Width; x++)
                    {
                        line.Append(getCellLetter(dotBitmap, x, y));
                    }
                    sw.WriteLine(line.ToString());
                }
                sw.Close();
                // Notepad receives only the bare file name, so the current directory must be the
                // reports folder when it starts.
                System.IO.Directory.SetCurrentDirectory(programDirectory + "\\" + reportsDir_2D);
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.FileName = "notepad.exe";
                myProcess.StartInfo.Arguments = fileName;
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.Start();
                // The form stays blocked until Notepad is closed.
                myProcess.WaitForExit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error during writing " + fileName + ":" + getError(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after both success and error, restoring the directory that other relative
            // operations expect.
            System.IO.Directory.SetCurrentDirectory(programDirectory);
        }

        #endregion

        /// <summary>
        /// Returns true only when the check file was last written on a later day than today. A
        /// missing file is created, and an older one is rewritten, so the stored date follows the
        /// latest day seen; any exception gives false.
        /// </summary>
        private bool isDateBack()
        {
            string filepath = @"C:\WINDOWS\ocr.cfg";
            try
            {
                if (!System.IO.File.Exists(filepath))
                {
                    createChkFile();
                }
                else
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filepath);
                    DateTime dt = DateTime.Now;
                    dt = dt.Date;
                    // A negative comparison means today's date is earlier than the file's date.
                    if (dt.CompareTo(fileInfo.LastWriteTime.Date) < 0)
                    {
                        return true;
                    }
                    else
                    {
                        dt = DateTime.Now;
                        dt = dt.Date;
                        if (dt.CompareTo(fileInfo.LastWriteTime.Date) > 0)
                        {
                            createChkFile();
                        }
                    }
                }
            }
            catch { }
            return false;
        }
       
        /// <summary>
        /// Compares the second line of the key file with getAuthKey(""). A missing file, a file
        /// with fewer than two lines or a failed hash all end in the catch and leave isRegistered
        /// false.
        /// </summary>
        private void chkRegistration(ref bool isRegistered, ref bool isDemoVersionMode)
        {
            string key1;
            string key2 = "";
            isRegistered = false;
            try
            {
                System.IO.StreamReader streamReader = System.IO.File.OpenText(this.programDirectory + "\\dotPicker_Key\\dotPicker_Key.txt");
                // The first line is read and discarded; only the second line is the key.
                key1 = streamReader.ReadLine();
                key1 = streamReader.ReadLine();
                streamReader.Close();
                if (this.getAuthKey("", ref key2))
                {
                    if (key1.Equals(key2))
                    {
                        isRegistered = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// With lifeTimeLicence set, every call returns here with isOutOfLicence false and
        /// isRegistered true, and isDemoVersionMode left unchanged.
        /// </summary>
        private void chkLicence(bool isAdmPassword, ref bool isDemoVersionMode, ref bool isOutOfLicence, ref bool isRegistered)
        {
            bool lifeTimeLicence = true;
            if (lifeTimeLicence)
            {
              
                isOutOfLicence = false;
                isRegistered = true;
                return;
            }
            int currentMonth = Convert.ToInt32(DateTime.Now.Month);
            int currentYear = Convert.ToInt32(DateTime.Now.Year);
            
            if (isAdmPassword)
            {
                isDemoVersionMode = false;
                isOutOfLicence = false;
                isRegistered = true;
                return;
            }
            bool chk_isRegistered = false;
            chkRegistration(ref isRegistered, ref chk_isRegistered);
            if (isDemoVersionMode)
            {
                isOutOfLicence = false;
                return;
            }
            isOutOfLicence = true;
            if (!isDateBack())
            {
                if (currentYear == globLic_Year)
                {
                    for (int i = 0; i <= globLic_Period; i++)
                    {
                        if (currentMonth == (globLic_a + globLic_b + i))
                        {
                            isOutOfLicence = false;
                            break;
                        }
                    }
                }
            }
            if (isOutOfLicence)
            {
                isDemoVersionMode = true;
                return;
            }
        }

        #region Identity fragments

        /// <summary>
        /// Turns a diagonal into one fragment: white cells become yellow, and the cells before the
        /// first point and after the last point become white again. In mode 1, "WRWWGW" becomes
        /// "YRYYGY" and then "WRYYGW".
        /// </summary>
        private string setOneFragment(string diagonal, int rgbPointsAsPermanent)
        {
            StringBuilder sb = new StringBuilder(diagonal);

            // This must come before the trimming below, because those loops stop only at points;
            // every non-point cell is rewritten.
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i].Equals('W'))
                {
                    sb[i] = 'Y';
                }
            }
            // Whitens cells from the start until the first point of the current mode.
            for (int i = 0; i < sb.Length; i++)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else
                {
                    if (sb[i].Equals('R'))
                    {
                        break;
                    }
                }
                sb[i] = 'W';
            }
            // Same as above, from the end back to the last point.
            for (int i = (sb.Length - 1); i >= 0; i--)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (sb[i].Equals('R') || sb[i].Equals('G') || sb[i].Equals('B'))
                    {
                        break;
                    }
                }
                else
                {
                    if (sb[i].Equals('R'))
                    {
                        break;
                    }
                }
                sb[i] = 'W';
            }
            return sb.ToString();
        }

        /// <summary>
        /// Whites out each yellow gap longer than windowSize − identityThreshold, splitting the
        /// diagonal into separate fragments. With 10 and 7, "RYYYYR" becomes "RWWWWR" and "RYYYR"
        /// stays.
        /// </summary>
        private string splitDiagonal(string diagonal, int currentWindowSize, int currentIdentityThreshold)
        {
            StringBuilder sb = new StringBuilder(diagonal);
            int[] beginPos = new int[diagonal.Length];

            // Records where each yellow run starts. Scanning begins at index 1; after
            // setOneFragment, index 0 holds a point or white, never yellow.
            int actualPos = (-1); 
            for (int i = 1; i < sb.Length; i++)
            {
                if (sb[i].Equals('Y'))
                {
                    if (!sb[i - 1].Equals('Y'))
                    {
                        beginPos[++actualPos] = i;
                    }
                }
            }

            int cnt;
            for (int j = 0; j <= actualPos; j++)
            {
                cnt = 0;
                // A run that reached the end of the string would never be cleared, but after
                // setOneFragment every yellow run ends before a point.
                for (int i = beginPos[j]; i < sb.Length; i++)
                {
                    if (sb[i].Equals('Y'))
                    {
                        cnt++;
                    }
                    else
                    {
                        // A gap no longer than the allowed number of misses is kept inside the
                        // fragment.
                        if (cnt <= (currentWindowSize - currentIdentityThreshold))
                        {
                            break;
                        }
                        else
                        {
                            // Whitens the whole run from its start up to the next non-yellow cell.
                            for (int k = beginPos[j]; k < sb.Length; k++)
                            {
                                if (!sb[k].Equals('Y'))
                                {
                                    break;
                                }
                                sb[k] = 'W';
                            }
                            break;
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits a diagonal into fragments. Each fragment starts at a point of the current mode
        /// and continues over points and yellow cells; it ends before the first other cell or at
        /// the end of the string. Begin and end indices go into the two arrays, which need room for
        /// (length + 1) / 2 entries. Returns the fragment count.
        /// </summary>
        private int getDiagonalIdentityFragments(string diagonal, string sequenceX, string sequenceY, 
                                                string[] identityFragmentsAminoAcidLetters, string[] identityFragmentsColors, 
                                                int[] beginPositions, int[] endPositions, int rgbPointsAsPermanent)
        {
            int cnt;
            int current = (-1);
            int identityFragmentsCount = 0;
            bool findStarted, findStopped;
            string frgAminoLetters;
            string frgColors = "";
            do
            {
                findStopped = false;
                // Searching resumes after the cell that ended the last fragment; that cell is
                // never a point, so no start is skipped.
                cnt = current + 1;
                for (; cnt < diagonal.Length; cnt++)
                {
                    if (rgbPointsAsPermanent == 1)
                    {
                        if (!diagonal[cnt].Equals('R') && !diagonal[cnt].Equals('G'))
                        {
                            continue;
                        }
                    }
                    else if (rgbPointsAsPermanent == 2)
                    {
                        if (!diagonal[cnt].Equals('R') && !diagonal[cnt].Equals('B'))
                        {
                            continue;
                        }
                    }
                    else if (rgbPointsAsPermanent == 3)
                    {
                        if (!diagonal[cnt].Equals('R') && !diagonal[cnt].Equals('G') && !diagonal[cnt].Equals('B'))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (!diagonal[cnt].Equals('R'))
                            continue;
                    }
                    findStopped = true;
                    // In mode 3, "RRWGRYB" gives a fragment 0..1 (it stops at W) and a fragment
                    // 3..6 running to the end, so the count is 2.
                    beginPositions[identityFragmentsCount] = cnt;
                    break;
                }
                if (!findStopped)
                {
                    break;
                }
                findStopped = false;
                current = cnt + 1;
                for (; current < diagonal.Length; current++)
                {
                    if (rgbPointsAsPermanent == 1)
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('G'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        // The end is the cell before the stopping cell, so a fragment can end on a
                        // yellow cell, as in "RYW" with 0..1.
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                    else if (rgbPointsAsPermanent == 2)
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('B'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                    else if (rgbPointsAsPermanent == 3)
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('G'))
                            continue;
                        if (diagonal[current].Equals('B'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                    else
                    {
                        if (diagonal[current].Equals('R'))
                            continue;
                        if (diagonal[current].Equals('Y'))
                            continue;
                        findStopped = true;
                        endPositions[identityFragmentsCount++] = (current - 1);
                        break;
                    }
                }
                // When the scan runs off the end, the fragment closes at the last cell and the
                // do-while stops, because findStopped is false.
                if (!findStopped)
                {
                    endPositions[identityFragmentsCount++] = (diagonal.Length - 1);
                }
            } while (findStopped);

            // With a null sequenceX, only the positions are produced;
            // cleanDiagonalFromNoicesIdentityFragments calls it this way.
            if (sequenceX != null)
            {
                for (int identityFragmentsIndex = 0; identityFragmentsIndex < identityFragmentsCount; identityFragmentsIndex++)
                {
                    frgAminoLetters = "";
                    frgColors = "";
                    for (int cnt1 = beginPositions[identityFragmentsIndex];
                        cnt1 <= endPositions[identityFragmentsIndex]; cnt1++)
                    {
                        // Red cells add sequenceX[cnt1], where cnt1 is the index along the
                        // diagonal; every other cell adds '-'. The colour string keeps the letter
                        // of every cell.
                        if (diagonal[cnt1].Equals('R'))
                        {
                            frgAminoLetters = frgAminoLetters + sequenceX[cnt1];
                        }
                        else
                        {
                            frgAminoLetters = frgAminoLetters + "-";
                        }
                        frgColors = frgColors + diagonal[cnt1];
                    }
                    identityFragmentsAminoAcidLetters[identityFragmentsIndex] = frgAminoLetters;
                    identityFragmentsColors[identityFragmentsIndex] = frgColors;
                }
            }
            return (identityFragmentsCount);
        }
        #endregion

        #region Cleaning noises
        /// <summary>
        /// Whitens noise fragments of one diagonal. Short fragments always go; in full mode, every
        /// remaining fragment that contains yellow is also tested by compute_Pan and cleared when
        /// it is too probable by chance.
        /// </summary>
        private string cleanDiagonalFromNoicesIdentityFragments(string diagonal, bool upper, int diagonalBeginIndex, 
            int rgbPointsAsPermanent, bool onlyRemoveShortFragments)
        {
            StringBuilder sb = new StringBuilder(diagonal);
            int[] beginPositions = new int[diagonal.Length];
            int[] endPositions = new int[diagonal.Length];


            int lngth;
            int n;
            int pointsR, pointsB, pointsY, pointsG;
            bool isNoise, isRedYellowPoint;

            // Positions come from the unchanged input, while all whitening goes into sb.
            int identityFragmentsCount = getDiagonalIdentityFragments(diagonal, null, null, null, null, beginPositions, endPositions, rgbPointsAsPermanent);
            // A diagonal with no fragment is returned unchanged.
            if (identityFragmentsCount <= 0)
            {
                return sb.ToString();
            }

            // short diagonal identity fragments remove

            for (int identityFragmentsIndex = 0; identityFragmentsIndex < identityFragmentsCount; identityFragmentsIndex++)
            {
                // Span test: begin 4, end 6 gives 2 < 3, so the fragment is cleared; begin 4, end
                // 7 gives 3, so it is kept.
                if ((endPositions[identityFragmentsIndex] - beginPositions[identityFragmentsIndex]) < shortFragmentLength)
                {
                    for (int cnt = beginPositions[identityFragmentsIndex]; cnt <= endPositions[identityFragmentsIndex]; cnt++)
                    {
                        sb[cnt] = 'W';
                    }
                    // -1 marks a fragment as already handled, so the probability pass skips it.
                    beginPositions[identityFragmentsIndex] = (-1);
                    endPositions[identityFragmentsIndex] = (-1);
                }
                else if(!onlyRemoveShortFragments)
                {
                    isRedYellowPoint = false;
                    for (int cnt = beginPositions[identityFragmentsIndex];
                                cnt <= endPositions[identityFragmentsIndex]; cnt++)
                    {
                        if (sb[cnt].Equals('Y'))
                        {
                            isRedYellowPoint = true;
                            break;
                        }
                    }
                    // A fragment made only of points has no gap, so it is kept without any
                    // probability test.
                    if (!isRedYellowPoint)
                    {
                        beginPositions[identityFragmentsIndex] = (-1);
                        endPositions[identityFragmentsIndex] = (-1);
                    }
                }
            }


            // spoted diagonal identity fragments remove
            if (!onlyRemoveShortFragments)
            {
                for (int fragment = 0; fragment < identityFragmentsCount; fragment++)
                {
                    if (beginPositions[fragment] != (-1))
                    {
                        pointsR = pointsG = pointsB = pointsY = 0;
                        for (int cnt = beginPositions[fragment]; cnt <= endPositions[fragment]; cnt++)
                        {
                            if (sb[cnt].Equals('R'))
                            {
                                pointsR++;
                            }
                            else if (sb[cnt].Equals('G'))
                            {
                                pointsG++;
                            }
                            else if (sb[cnt].Equals('B'))
                            {
                                pointsB++;
                            }
                            else if (sb[cnt].Equals('Y'))
                            {
                                pointsY++;
                            }
                        }

                        // Inside a fragment every cell is a point or yellow, so lngth is the
                        // fragment's full length, and n counts only the cells that are points in
                        // the current mode.
                        lngth = pointsR + pointsG + pointsB + pointsY;

                        if (rgbPointsAsPermanent == 1)
                        {
                            n = pointsR + pointsG;
                        }
                        else if (rgbPointsAsPermanent == 2)
                        {
                            n = pointsR + pointsB;
                        }
                        else if (rgbPointsAsPermanent == 3)
                        {
                            n = pointsR + pointsG + pointsB;
                        }
                        else
                        {
                            n = pointsR;
                        }

                        isNoise = false;

                        if (lngth < shortFragmentLength)
                        {
                            isNoise = true;
                        }
                        else
                        {
                            // For example, a fragment of 10 cells with 6 red cells in mode 0 is
                            // tested as compute_Pan(0.05, 10, 6); a result above 0.01 marks it as
                            // noise.
                            double probability = shAnalyser.compute_Pan(xValue, lngth, n);
                            if (probability > significanceProbabilityThreshold)
                            {
                                isNoise = true;
                            }
                        }

                        if (isNoise)
                        {
                            // A noise fragment is whitened entirely, including its points.
                            for (int cnt = beginPositions[fragment]; cnt <= endPositions[fragment]; cnt++)
                            {
                                sb[cnt] = 'W';
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every diagonal is read from the unchanged input and written into a clone, so cleaning
        /// one diagonal never affects another diagonal's input.
        /// </summary>
        private Bitmap cleanNoicesIdentityFragments(Bitmap dotBitmap, string sequenceX, string sequenceY, 
            int rgbPointsAsPermanent, bool onlyRemoveShortFragments)
        {
            Bitmap ret = null;
            string diagonal, diagonalAfterCleaning;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();

           // Upper diagonals start at shift 0, which includes the main diagonal; the lower loop
           // starts at 1 so the main diagonal is not processed twice.
           for (int x = 0; x < ret.Width; x++)
            {
                doScreenRefresh();
                // After a confirmed close, the loop stops and the partly cleaned copy is returned.
                if (isExit)
                {
                    break;
                }
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                // A diagonal with no point in the current mode is skipped.
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterCleaning = cleanDiagonalFromNoicesIdentityFragments(diagonal, true, x, rgbPointsAsPermanent, onlyRemoveShortFragments);
                // Only changed diagonals are repainted, which avoids needless SetPixel calls.
                if (!diagonalAfterCleaning.Equals(diagonal))
                {
                    setDiagonal(ret, true, x, diagonalAfterCleaning);
                }
            }
            for (int y = 1; y < dotBitmap.Height; y++)
            {
                doScreenRefresh();
                if (isExit)
                {
                    break;
                }
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterCleaning = cleanDiagonalFromNoicesIdentityFragments(diagonal, false, y, rgbPointsAsPermanent, onlyRemoveShortFragments); 
                if (!diagonalAfterCleaning.Equals(diagonal))
                {
                    setDiagonal(ret, false, y, diagonalAfterCleaning);
                }
            }
            pictureBox2.Image = ret;
            return ret;
        }
    
        #endregion

        #region Isolate only identity fragments (only matrix)

        /// <summary>
        /// Builds the identity-fragment matrix: each non-empty diagonal is reduced to one span by
        /// setOneFragment and then split at long yellow gaps by splitDiagonal.
        /// </summary>
        private Bitmap getIdentityFragmentsMatrix(Bitmap dotBitmap, 
                        string sequenceX, string sequenceY, int currentWindowSize, int currentIdentityThreshold, 
                        string outFileName, int dimension, int rgbPointsAsPermanent)
        {
            Bitmap ret = null;
            string diagonal, diagonalAfterSplit;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();
            
            for (int x = 0; x < ret.Width; x++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                
                diagonalAfterSplit = setOneFragment(diagonal, rgbPointsAsPermanent);
                diagonalAfterSplit = splitDiagonal(diagonalAfterSplit, currentWindowSize, currentIdentityThreshold);
                if (!diagonalAfterSplit.Equals(diagonal))
                {
                    setDiagonal(ret, true, x, diagonalAfterSplit);
                }
            }

            for (int y = 1; y < ret.Height; y++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, rgbPointsAsPermanent))
                {
                    continue;
                }
                
                diagonalAfterSplit = setOneFragment(diagonal, rgbPointsAsPermanent);
                diagonalAfterSplit = splitDiagonal(diagonalAfterSplit, currentWindowSize, currentIdentityThreshold);
                if (!diagonalAfterSplit.Equals(diagonal))
                {
                    setDiagonal(ret, false, y, diagonalAfterSplit);
                }
            }
            pictureBox2.Image = ret;

            // Saved for a pair of sequences, and in later rounds of more sequences only when the
            // cleaned-matrices menu item is checked.
            if ((dimension == 2) || ((dimension >2) && cleanedmatricesToolStripMenuItem.Checked))
            {
                try
                {
                    // pictureBox2.Image is ret here, so the picture and the saved file are the
                    // same matrix.
                    pictureBox2.Image.Save(outFileName);
                }
                catch (Exception ex)
                {
                    if (this.showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #4:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return ret;
        }
   
        #endregion
       
        #region Clean only noices (only matrix)

        /// <summary>
        /// Wraps cleanNoicesIdentityFragments and saves its result under the same condition as the
        /// identity-fragment matrix.
        /// </summary>
        private Bitmap cleanNoices(Bitmap dotBitmap, string sequenceX, string sequenceY, string outFileName, int dimension,
            int rgbPointsAsPermanent, bool onlyRemoveShortFragments)
        {
            Bitmap ret = cleanNoicesIdentityFragments(dotBitmap, sequenceX, sequenceY, rgbPointsAsPermanent, onlyRemoveShortFragments);

            if ((dimension == 2) || ((dimension > 2) && cleanedmatricesToolStripMenuItem.Checked))
            {
                try
                {
                    ret.Save(outFileName);
                }
                catch (Exception ex)
                {
                    if (this.showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #5:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return ret;
        }

        #endregion

        #region Semi-homology

        /// <summary>
        /// Returns "red", "green", "blue" or "yellow" for one pair of letters. The checks run in
        /// order: separators, a '_' in letter1, identical letters, and then either physico-chemical
        /// or codon similarity.
        /// </summary>
        public string chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(char letter1, char letter2, bool geneticAminoAcidSimilarity, int sequenceVariabilityDegree)
        {
            string ret = "yellow";

            char acgt1 = 'x';
            char acgt2 = 'x';
            int index1, index2;
            string c2, c1;
            StringBuilder sb;

            bool isFoundLetter1 = false;
            bool isFoundLetter2 = false;
            bool isKodonCrossed = false;

            // A separator in either letter gives yellow, whatever the other settings are.
            if (this.isSeparator(letter1) || this.isSeparator(letter2))
            {
                return ("yellow");
            }

            // Only letter1 is checked for '_'; a '_' in letter2 alone falls through to the checks
            // below, where it is not found in any table and gives yellow.
            if (letter1.Equals('_'))
            {
                if (sequenceVariabilityDegree > 0)
                {
                    if (sequenceVariabilityDegree == 1)
                    {
                        if (letter2.Equals('_'))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "yellow";
                        }
                    }
                    if (sequenceVariabilityDegree == 2)
                    {
                        if (letter2.Equals('_') || letter2.Equals('R') || letter2.Equals('L') || letter2.Equals('S'))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "yellow";
                        }
                    }
                    // Separators were already handled above, so in practice degree 3 gives red for
                    // every partner.
                    if (sequenceVariabilityDegree == 3)
                    {
                        if (!letter2.Equals('-'))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "yellow";
                        }
                    }
                  
                }
                else
                {
                    ret = "yellow";
                }
                return ret;
            }


            if (letter1.Equals(letter2))
            {
                // In physico-chemical mode, a run of exactly two sequences with the option set
                // colours an identical letter red only when it is in selectedSimilarAminoAcids,
                // and green otherwise.
                if (!geneticAminoAcidSimilarity && (this.currentDimension == 2))
                {
                    if (!this.redIfInTheSamePhysicoChemicalGroup)
                    {
                        ret = "red";
                    }
                    else
                    {
                        string c;
                        c = "" + letter1;
                        if (this.selectedSimilarAminoAcids.Contains(c))
                        {
                            ret = "red";
                        }
                        else
                        {
                            ret = "green";
                        }
                    }
                }
                else
                {
                    ret = "red";
                }
                return ret;
            }

            // With the selection "AVLIM", A with L gives blue and A with K gives yellow.
            if (!geneticAminoAcidSimilarity)
            {
                string c1e, c2e;
                c1e = "" + letter1;
                c2e = "" + letter2;
                if (this.selectedSimilarAminoAcids.Contains(c1e) && this.selectedSimilarAminoAcids.Contains(c2e))
                {
                    ret = "blue";
                }
                else
                {
                    ret = "yellow";
                }
            }
            else
            {
                try
                {
                    for (index1 = 0; index1 < MainWnd.tableAminoAcids.Length; index1++)
                    {
                        if (MainWnd.tableAminoAcids[index1].Equals(letter1))
                        {
                            isFoundLetter1 = true;
                            break;
                        }
                    }

                    for (index2 = 0; index2 < MainWnd.tableAminoAcids.Length; index2++)
                    {
                        if (MainWnd.tableAminoAcids[index2].Equals(letter2))
                        {
                            isFoundLetter2 = true;
                            break;
                        }
                    }
                }
                catch
                {
                    return ("yellow");
                }

                // A letter outside the 20 standard codes has no codons, so it is never genetically
                // similar.
                if (!isFoundLetter1 || !isFoundLetter2)
                {
                    return ("yellow");
                }

                // Looks for a codon of letter1 and a codon of letter2 that differ in exactly one
                // base. Codon rows end at the first empty entry, and the first matching pair in
                // table order decides the colour.
                for (int kodon1Index = 0; kodon1Index < 6; kodon1Index++)
                {
                    c1 = MainWnd.codonTable[index1, kodon1Index];

                    if (c1.Equals(""))
                    {
                        break;
                    }

                    for (int kodon2Index = 0; kodon2Index < 6; kodon2Index++)
                    {
                        c2 = MainWnd.codonTable[index2, kodon2Index];

                        if (c2.Equals(""))
                        {
                            break;
                        }

                        for (int pos = 0; pos < 3; pos++)
                        {
                            // A fresh copy of the codon is taken for every position, so each trial
                            // changes only one base.
                            sb = new StringBuilder(c1);
                            acgt1 = sb[pos];

                            for (int acg = 0; acg < 4; acg++)
                            {
                                sb[pos] = tableACGT[acg];
                                // Placing the codon's own base back gives c1 again, which never
                                // equals a codon of a different amino acid, so a match always
                                // means a real one-base change.
                                if (sb.ToString().Equals(c2))
                                {
                                    acgt2 = tableACGT[acg];
                                    isKodonCrossed = true;
                                    break;
                                }
                            }
                            if (isKodonCrossed)
                            {
                                break;
                            }
                        }
                        if (isKodonCrossed)
                        {
                            break;
                        }
                    }
                    if (isKodonCrossed)
                    {
                        break;
                    }
                }
                if (isKodonCrossed)
                {
                    ret = "blue";

                    // A transition (A↔G or C↔T) gives green; any other single change gives blue.
                    // For A and V, GCT and GTT differ by C→T, which gives green. For D and E, GAT
                    // and GAA differ by T→A, which gives blue.
                    if (acgt1.Equals('A') && acgt2.Equals('G'))
                    {
                        ret = "green";
                    }
                    else if (acgt1.Equals('G') && acgt2.Equals('A'))
                    {
                        ret = "green";
                    }
                    else if (acgt1.Equals('T') && acgt2.Equals('C'))
                    {
                        ret = "green";
                    }
                    else if (acgt1.Equals('C') && acgt2.Equals('T'))
                    {
                        ret = "green";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Any name other than the four gives 'X', which setDiagonal does not paint.
        /// </summary>
        private char colorName2Letter(string colorName)
        {
            char ret;
            if (colorName.Equals("red"))
            {
                ret = 'R';
            }
            else if (colorName.Equals("green"))
            {
                ret = 'G';
            }
            else if (colorName.Equals("blue"))
            {
                ret = 'B';
            }
            else if (colorName.Equals("yellow"))
            {
                ret = 'Y';
            }
            else
            {
                ret = 'X';
            }
            return ret;
        } 
        
        /// <summary>
        /// Recolours only the yellow cells, each by comparing the two letters at that cell, which
        /// getDiagonal supplied in sequenceSpace. Points and white cells stay as they are.
        /// </summary>
        private string semihomologyDiagonal(string diagonal, string[] sequenceSpace)
        {
            StringBuilder sb = new StringBuilder(diagonal);

            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i].Equals('Y'))
                {
                    string color = chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(sequenceSpace[0][i], sequenceSpace[1][i], this.geneticAminoAcidSimilarity, this.sequenceVariabilityDegree);
                    sb[i] = colorName2Letter(color);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// True when the diagonal holds no point of the mode. For example, "YYBW" is empty in mode
        /// 0 but not in mode 2.
        /// </summary>
        private bool isEmptyDiagonal(string diagonal, int rgbPointsAsPermanent)
        {
            bool isEmptyDiagonal = true;

            for (int i = 0; i < diagonal.Length; i++)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (!diagonal[i].Equals('R') && !diagonal[i].Equals('G'))
                    {
                        continue;
                    }
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (!diagonal[i].Equals('R') && !diagonal[i].Equals('B'))
                    {
                        continue;
                    }
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (!diagonal[i].Equals('R') && !diagonal[i].Equals('G') && !diagonal[i].Equals('B'))
                    {
                        continue;
                    }
                }
                else
                {
                    if (!diagonal[i].Equals('R'))
                        continue;
                }
                isEmptyDiagonal = false;
                break;
            }
            return (isEmptyDiagonal);
        }

        /// <summary>
        /// Applies semihomologyDiagonal to every non-empty diagonal. The empty test uses the form's
        /// current mode rather than a parameter.
        /// </summary>
        private Bitmap semihomology(Bitmap dotBitmap, string sequenceX, string sequenceY, string outFileName, int dimension)
        {
            Bitmap ret = null;
            string diagonal, diagonalAfterSemihomology;
            string[] sequenceSpace = { "", "" };

            ret = (Bitmap)dotBitmap.Clone();

            for (int x = 0; x < dotBitmap.Width; x++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, this.rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterSemihomology = semihomologyDiagonal(diagonal, sequenceSpace);
                if (!diagonalAfterSemihomology.Equals(diagonal))
                {
                    setDiagonal(ret, true, x, diagonalAfterSemihomology);
                }
            }

            for (int y = 1; y < dotBitmap.Height; y++)
            {
                diagonal = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonal, this.rgbPointsAsPermanent))
                {
                    continue;
                }
                diagonalAfterSemihomology = semihomologyDiagonal(diagonal, sequenceSpace);
                if (!diagonalAfterSemihomology.Equals(diagonal))
                {
                    setDiagonal(ret, false, y, diagonalAfterSemihomology);
                }
            }

            try
            {
                // The old file is deleted first, and the image is then reloaded from disk so the
                // picture shows exactly what was saved.
                System.IO.File.Delete(outFileName);
                ret.Save(outFileName);
                using (System.IO.FileStream fs = new System.IO.FileStream(outFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // A Bitmap made from a stream needs that stream for its whole life, so it is
                    // copied into a second Bitmap before the using block closes the stream.
                    System.Drawing.Image image = new Bitmap(new Bitmap(fs));
                    pictureBox2.Image = image;
                }
            }
            catch
            {
                // The second attempt skips the delete. A null file name makes both attempts fail,
                // and the in-memory bitmap is shown instead.
                try
                {
                    ret.Save(outFileName);
                    using (System.IO.FileStream fs = new System.IO.FileStream(outFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        System.Drawing.Image image = new Bitmap(new Bitmap(fs));
                        pictureBox2.Image = image;
                    }
                }
                catch (Exception ex)
                {
                    pictureBox2.Image = ret;
                    if (showAllWarnings)
                    {
                        MessageBox.Show(this, "Warning description #6:" + this.getError(ex), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
                return ret;
        }
       
        #endregion

        #region Analyse Diag stat

        /// <summary>
        /// Measures one diagonal between its first and last point in the mode: n is that span's
        /// length, the colour counts cover the span, and points is the sum of the colours that
        /// count in the mode. For example, "WRYGWBW" in mode 3 gives n 5, one of each colour and
        /// points 3.
        /// </summary>
        private void getDiagonalParameters(string diagonal, ref int n, ref int points, ref int pointsR, ref int pointsW,
              ref int pointsY, ref int pointsG, ref int pointsB, int rgbPointsAsPermanent)
        {
            n = 0;
            points = 0;
            pointsR = 0;
            pointsW = 0;
            pointsY = 0;
            pointsG = 0;
            pointsB = 0;


            int cnt1 = 0;
            int cnt2;

            for (; cnt1 < diagonal.Length; cnt1++)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                    if (diagonal[cnt1].Equals('G'))
                        break;
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                    if (diagonal[cnt1].Equals('B'))
                        break;
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                    if (diagonal[cnt1].Equals('G'))
                        break;
                    if (diagonal[cnt1].Equals('B'))
                        break;
                }
                else
                {
                    if (diagonal[cnt1].Equals('R'))
                        break;
                }
            }

            // When there is no point, cnt1 ends at the length and cnt2 at -1, so the counting loop
            // is empty and every count stays 0.
            cnt2 = diagonal.Length - 1;

            for (; cnt2 >= 0; cnt2--)
            {
                if (rgbPointsAsPermanent == 1)
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                    if (diagonal[cnt2].Equals('G'))
                        break;
                }
                else if (rgbPointsAsPermanent == 2)
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                    if (diagonal[cnt2].Equals('B'))
                        break;
                }
                else if (rgbPointsAsPermanent == 3)
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                    if (diagonal[cnt2].Equals('G'))
                        break;
                    if (diagonal[cnt2].Equals('B'))
                        break;
                }
                else
                {
                    if (diagonal[cnt2].Equals('R'))
                        break;
                }

            }
            for (int i = cnt1; i <= cnt2; i++)
            {
                n++;
                switch (diagonal[i])
                {
                    case 'R': pointsR++; break;
                    case 'W': pointsW++; break;
                    case 'Y': pointsY++; break;
                    case 'G': pointsG++; break;
                    case 'B': pointsB++; break;
                }
            }

            if (rgbPointsAsPermanent == 1)
            {
                points = pointsR + pointsG;
            }
            else if (rgbPointsAsPermanent == 2)
            {
                points = pointsR + pointsB;
            }
            else if (rgbPointsAsPermanent == 3)
            {
                points = pointsR + pointsG + pointsB;
            }
            else
            {
                points = pointsR;
            }
        }
        
       
        /// <summary>
        /// Fills the diagonal list with one tab-separated row per non-empty diagonal: probability,
        /// diagonal number, span, points, R, G, B, Y and the diagonal's letters.
        /// </summary>
        private void finalVerification(Bitmap dotBitmap, string sequenceX, string sequenceY, int rgbPointsAsPermanent)
        {
            string diagonalString;

            string[] sequenceSpace = { "", "" };
            int n = 0, length = 0, pointsR = 0, pointsW = 0, pointsY = 0, pointsG = 0, pointsB = 0;

            // The list is cleared first, so it shows only the latest matrix.
            diagonalParameters.listBox1.Items.Clear();

            double pAn;
            string itemString;

            for (int x = 0; x < dotBitmap.Width; x++)
            {
                diagonalString = getDiagonal(dotBitmap, sequenceX, sequenceY, true, x, ref sequenceSpace);
                if (isEmptyDiagonal(diagonalString, rgbPointsAsPermanent))
                {
                    continue;
                }

                // The ref named length receives the point count.
                getDiagonalParameters(diagonalString, ref n, ref length, ref pointsR, ref pointsW, ref pointsY, ref pointsG, ref pointsB, rgbPointsAsPermanent);

                pAn = shAnalyser.computeDiagonal_Pan(xValue, n, length, pointsR, pointsW, pointsY, pointsG, pointsB);

                // Upper diagonals are numbered from 1, with shift 0 shown as 1, and lower
                // diagonals as -y, so each diagonal gets its own number.
                itemString = Convert.ToString(pAn) + "\t" + Convert.ToString(x + 1) + "\t" + Convert.ToString(n) + "\t" + Convert.ToString(length) + "\t" + Convert.ToString(pointsR) + "\t" + Convert.ToString(pointsG) + "\t" + Convert.ToString(pointsB) + "\t" + Convert.ToString(pointsY) + "\t" + diagonalString;
                diagonalParameters.listBox1.Items.Add(itemString);
            }

            for (int y = 1; y < dotBitmap.Height; y++)
            {
                diagonalString = getDiagonal(dotBitmap, sequenceX, sequenceY, false, y, ref sequenceSpace);
                if (isEmptyDiagonal(diagonalString, rgbPointsAsPermanent))
                {
                    continue;
                }

                getDiagonalParameters(diagonalString, ref n, ref length, ref pointsR, ref pointsW, ref pointsY, ref pointsG, ref pointsB, rgbPointsAsPermanent);

                pAn = shAnalyser.computeDiagonal_Pan(xValue, n, length, pointsR, pointsW, pointsY, pointsG, pointsB);

                itemString = Convert.ToString(pAn) + "\t" + Convert.ToString(-y) + "\t" + Convert.ToString(n) + "\t" + Convert.ToString(length) + "\t" + Convert.ToString(pointsR) + "\t" + Convert.ToString(pointsG) + "\t" + Convert.ToString(pointsB) + "\t" + Convert.ToString(pointsY) + "\t" + diagonalString;
                diagonalParameters.listBox1.Items.Add(itemString);
            }
        }

        /// <summary>
        /// Sends the environment text together with the licence flags and version. On success the
        /// ref flag is set; a failure is shown only when errorInfo is true.
        /// </summary>
        public void sendRegistrationEMail(string environment, ref bool sentRegistrationEMail, string subject, bool errorInfo)
        {
            try
            {
                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                message.From = new System.Net.Mail.MailAddress("sender@mail.example", "dotPicker");
                message.To.Add(new System.Net.Mail.MailAddress("registration@institute.example", "registration@institute.example"));
                message.Subject = subject;
                message.Body = environment + "\nOthers: [A](" + Convert.ToString(isRegistered) + "," + Convert.ToString(isDemoVersionMode) + "," + Convert.ToString(isOutOfLicence) + ") [B]" + pgmVersion;
                message.IsBodyHtml = false;
                System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient("smtp.wp.pl");
                smtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                System.Net.NetworkCredential uc = new System.Net.NetworkCredential("<SMTP_USER>", "<SMTP_PASSWORD>");
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = uc;
                smtpClient.Send(message);
                sentRegistrationEMail = true;
            }
            catch (Exception ex)
            {
                if (errorInfo)
                {
                    MessageBox.Show(this, "E-mail sending error:" + this.getError(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }       
        #endregion

        #region Semihomology dot matrix

        /// <summary>
        /// The pipeline on one pair: the dot matrix, its identity fragments, the noise cleaning,
        /// the semihomology and the final cleaning. outFileNames holds the five matrix files; a
        /// null name is not saved.
        /// </summary>
        private Bitmap computeSemihomologyDotMatrix(string sequenceX, string sequenceY, int dimension, string[] outFileNames)
        {
            // With the cleaning-process menu item unchecked, both cleaning stages only remove
            // short fragments.
            bool onlyRemoveShortFragments = !cleaningProcessToolStripMenuItem.Checked;
            // Stage one draws into pictureBox2, so every stage of a run is shown in the result
            // area.
            Bitmap ret = createDotMatrix(dimension, null, sequenceX, sequenceY, pictureBox2, outFileNames[0], rgbPointsAsPermanent);
            ret = getIdentityFragmentsMatrix(ret, sequenceX, sequenceY, currentWindowSize, currentIdentityThreshold, outFileNames[1], dimension, rgbPointsAsPermanent);
            ret = cleanNoices(ret, sequenceX, sequenceY, outFileNames[2], dimension, rgbPointsAsPermanent, onlyRemoveShortFragments);
            ret = semihomology(ret, sequenceX, sequenceY, outFileNames[3], dimension);
            // After the semihomology every colour belongs to its fragment, so the final cleaning
            // counts R, G and B as points.
            return cleanNoices(ret, sequenceX, sequenceY, outFileNames[4], dimension, 3, onlyRemoveShortFragments);
        }

        /// <summary>
        /// Builds one full path per stage image. With save false, every entry stays null and
        /// nothing is saved. For example, prefix "3_2_" gives "3_2_dotMatrix_1_original.png" in the
        /// given folder.
        /// </summary>
        private string[] getDotMatrixFileNames(string reportsDir, string prefix, bool save)
        {
            string[] ret = new string[reportDotMatrices.Length];
            for (int ind = 0; ind < reportDotMatrices.Length; ind++)
            {
                if (save)
                {
                    ret[ind] = System.IO.Path.Combine(programDirectory, reportsDir, prefix + reportDotMatrices[ind]);
                }
            }
            return ret;
        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] sequenceSpace = new string[maxSequenceNumber];
            string[] sequenceSpaceFileName = new string[maxSequenceNumber];
            // Every run works on copies of the selected sequences in their selected order.
            int chosenDimension = setNewSelectedSequences(this, globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, sequenceSpace, sequenceSpaceFileName, selInputSequences);
            if (chosenDimension < 2)
            {
                MessageBox.Show(this, "Please choose at least two sequences", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The flag and the disabled menus stay set for the whole computation, which can run
            // for a long time while DoEvents keeps the form alive.
            isProcessRunning = true;
            switchHideShowOptions();
            try
            {
                // Must be set before the pipeline, because letter colouring reads it.
                currentDimension = chosenDimension;
                // All four identity stores are reset, so no fragment from an earlier run carries
                // over.
                initializeIdentityCoordinatesMatrix(identityCoordinatesMatrix1, globalDimension, 2, maxIdentityNumber);
                initializeIdentityCoordinatesMatrix(identityCoordinatesMatrix2, globalDimension, 2, maxIdentityNumber);
                initializeIdentityFragments(identityFragments1, maxIdentityNumber);
                initializeIdentityFragments(identityFragments2, maxIdentityNumber);
                if (chosenDimension == 2)
                {
                    run2D(sequenceSpace, sequenceSpaceFileName);
                }
                else
                {
                    runND(sequenceSpace, sequenceSpaceFileName, chosenDimension);
                }
                isRecomputedResultDotMatrix = true;
                justFinishedCalculation = true;
                // The result text view appears only after a two-sequence run.
                displayAsTextToolStripMenuItem2.Visible = (chosenDimension == 2);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error during the computation:" + getError(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            switchHideShowOptions();
            isProcessRunning = false;
        }

        /// <summary>
        /// The semihomology dot matrix of two sequences: the five matrices, the diagonal list and
        /// report_2D.txt with a line per identity fragment.
        /// </summary>
        private void run2D(string[] sequenceSpace, string[] sequenceSpaceFileName)
        {
            string sequenceX = sequenceSpace[0];
            string sequenceY = sequenceSpace[1];
            string[] diagonalLetters = { "", "" };
            string diagonal, fragment;
            int allR, allG, allB, allY;
            int beginX, beginY, endX;

            // Runs all five stages on the pair, saving every stage image in the 2D reports folder.
            Bitmap resultDotBitmap = computeSemihomologyDotMatrix(sequenceX, sequenceY, 2, getDotMatrixFileNames(reportsDir_2D, "", true));
            pictureBox2.Image = resultDotBitmap;
            // Mode 3 is used from here on, because after the semihomology stage every coloured
            // cell belongs to a fragment.
            finalVerification(resultDotBitmap, sequenceX, sequenceY, 3);
            int identityFragmentsCount = AddIdentityFragments(resultDotBitmap, sequenceX, sequenceY, identityFragments1, identityCoordinatesMatrix1, identityCoordinatesMatrix1, 0, 0, 2, 3);

            // The report file is replaced on each run.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(programDirectory + "\\" + reportsDir_2D + "\\report_2D.txt");
            writeReportHeader(sw, sequenceSpace, sequenceSpaceFileName, 2, false);
            for (int ind = 0; ind < identityFragmentsCount; ind++)
            {
                beginX = identityCoordinatesMatrix1[0, 0, ind];
                beginY = identityCoordinatesMatrix1[1, 0, ind];
                endX = identityCoordinatesMatrix1[0, 1, ind];
                // The fragment's colours are read off the final matrix.
                if (beginX >= beginY)
                {
                    // On an upper diagonal, cell (x, y) sits at index y, so the substring starts
                    // at beginY. For begin (7, 3) and end x 10, the shift is 4 and the substring
                    // covers 4 cells, from (7, 3) to (10, 6).
                    diagonal = getDiagonal(resultDotBitmap, sequenceX, sequenceY, true, beginX - beginY, ref diagonalLetters).Substring(beginY, endX - beginX + 1);
                }
                else
                {
                    // On a lower diagonal the roles swap: the shift is beginY − beginX and the
                    // index is beginX.
                    diagonal = getDiagonal(resultDotBitmap, sequenceX, sequenceY, false, beginY - beginX, ref diagonalLetters).Substring(beginX, endX - beginX + 1);
                }
                chgIdentityFragmentFormatIn2D(diagonal, sequenceX, beginX, endX, out allR, out allG, out allB, out allY, out fragment);
                // Line format: "#n", begin and end coordinates, the fragment, its colour counts
                // and compute_Pan over all R+G+B+Y cells, with the red, green and blue cells as
                // hits.
                sw.WriteLine("#" + Convert.ToString(ind + 1) + "\t( " + Convert.ToString(beginX) + " " + Convert.ToString(beginY) + " )\t( " + Convert.ToString(endX) + " " + Convert.ToString(identityCoordinatesMatrix1[1, 1, ind]) + " )\t" + fragment
                    + "\tR=" + Convert.ToString(allR) + " G=" + Convert.ToString(allG) + " B=" + Convert.ToString(allB) + " Y=" + Convert.ToString(allY)
                    + "\tPan=" + Convert.ToString(shAnalyser.compute_Pan(xValue, allR + allG + allB + allY, allR + allG + allB)));
            }
            sw.WriteLine();
            sw.Close();
        }

        /// <summary>
        /// The common identity fragments of more than two sequences. The first pair gives the
        /// fragments; each next sequence is compared with every fragment still valid, and the
        /// fragments found are located again in all chosen sequences.
        /// </summary>
        private void runND(string[] sequenceSpace, string[] sequenceSpaceFileName, int chosenDimension)
        {
            // The first pair always saves all five images, because its dimension is 2.
            Bitmap resultDotBitmap = computeSemihomologyDotMatrix(sequenceSpace[0], sequenceSpace[1], 2, getDotMatrixFileNames(reportsDir_nD, "", true));
            int identityFragmentsCount = AddIdentityFragments(resultDotBitmap, sequenceSpace[0], sequenceSpace[1], identityFragments1, identityCoordinatesMatrix1, identityCoordinatesMatrix1, 0, 0, 2, 3);
            // Each further sequence is compared with every fragment still valid, so the set of
            // fragments can only shrink or split from round to round.
            for (int dimension = 3; dimension <= chosenDimension; dimension++)
            {
                int newIdentityFragmentsCount = 0;
                for (int identityFragment = 0; identityFragment < identityFragmentsCount; identityFragment++)
                {
                    if (!chkIdentityFragment(identityFragment, identityCoordinatesMatrix1, dimension - 1))
                    {
                        continue;
                    }
                    // The new sequence is X and the fragment is Y. Images are saved with the
                    // prefix "round_fragment_", and only when the cleaned-matrices menu item is
                    // checked.
                    resultDotBitmap = computeSemihomologyDotMatrix(sequenceSpace[dimension - 1], identityFragments1[identityFragment], dimension,
                        getDotMatrixFileNames(reportsDir_nD, Convert.ToString(dimension) + "_" + Convert.ToString(identityFragment + 1) + "_", cleanedmatricesToolStripMenuItem.Checked));
                    // The running count is passed in and returned, so the fragments found for all
                    // old fragments accumulate in the second arrays.
                    newIdentityFragmentsCount = AddIdentityFragments(resultDotBitmap, sequenceSpace[dimension - 1], identityFragments1[identityFragment], identityFragments2, identityCoordinatesMatrix1, identityCoordinatesMatrix2, newIdentityFragmentsCount, identityFragment, dimension, 3);
                }
                // The round's results replace the current ones, and the count follows.
                copyIdentityCoordinatesMatrices(identityCoordinatesMatrix2, identityCoordinatesMatrix1, globalDimension, 2, maxIdentityNumber);
                copyIdentityFragments(identityFragments2, identityFragments1, newIdentityFragmentsCount);
                identityFragmentsCount = newIdentityFragmentsCount;
                chkIdentityFragments(identityCoordinatesMatrix1, identityFragments1, identityFragmentsCount, sequenceSpace, dimension);
            }

            // Only the fragments located in every chosen sequence (no '$' mark) are listed.
            int listedCount = 0;
            System.IO.StreamWriter sw = new System.IO.StreamWriter(programDirectory + "\\" + reportsDir_nD + "\\report_nD.txt");
            writeReportHeader(sw, sequenceSpace, sequenceSpaceFileName, chosenDimension, true);
            for (int ind = 0; ind < identityFragmentsCount; ind++)
            {
                if (identityFragments1[ind].Contains("$"))
                {
                    continue;
                }
                string begins = "( ";
                string ends = "( ";
                for (int ind_dim = 0; ind_dim < chosenDimension; ind_dim++)
                {
                    begins += Convert.ToString(identityCoordinatesMatrix1[ind_dim, 0, ind]) + " ";
                    ends += Convert.ToString(identityCoordinatesMatrix1[ind_dim, 1, ind]) + " ";
                }
                sw.WriteLine("#" + Convert.ToString(++listedCount) + "\t" + begins + ")\t" + ends + ")\t" + identityFragments1[ind]);
            }
            sw.WriteLine();
            sw.Close();
            // The report is also kept under a second name, overwriting an earlier copy.
            System.IO.File.Copy(programDirectory + "\\" + reportsDir_nD + "\\report_nD.txt", programDirectory + "\\" + reportsDir_nD + "\\report_nD#1.txt", true);
            // Records the report under the chosen file names together with the number of listed
            // fragments.
            saveReportHasBeenChecked(sequenceSpaceFileName, Convert.ToString(listedCount), chosenDimension);

            // The full report of the ordered semihomology is made anew for each run.
            System.IO.File.Delete(programDirectory + "\\" + reportsDir_nD + "\\report_nD_full.txt");
            if (listedCount > 0)
            {
                // The report creator opens only when at least one fragment was listed; true marks
                // that it comes from a run.
                mSHReportCreator subWnd = new mSHReportCreator(this, programDirectory, true);
                subWnd.ShowDialog();
            }
        }

        /// <summary>
        /// A fragment is random when it has fewer residue letters than shortFragmentLength, or when
        /// that many identities in its length are too probable by chance.
        /// </summary>
        private bool randomIdentityFragment(string identityFragment)
        {
            // Residue letters are the characters other than '-'. For example, "AC-D-G" has length
            // 6 and 4 letters, so it is tested as compute_Pan(x, 6, 4).
            int letters = identityFragment.Replace("-", "").Length;
            if (letters < shortFragmentLength)
            {
                return true;
            }
            return (shAnalyser.compute_Pan(xValue, identityFragment.Length, letters) > significanceProbabilityThreshold);
        }

        /// <summary>
        /// Writes the report head: the legend with the current parameters, the time, the file
        /// names, a column ruler and the sequences.
        /// </summary>
        private void writeReportHeader(System.IO.StreamWriter sw, string[] sequenceSpace, string[] sequenceSpaceFileName, int dimension, bool nDimensional)
        {
            // Writes the sequences under a column ruler of digits repeating 0 to 9, both after a
            // tab, so column i of each sequence sits under digit i % 10.
            int sequenceMaximalLength = 0;
            sw.WriteLine("#####################################################################################");
            writeLegend(sw, currentWindowSize, currentIdentityThreshold, nDimensional, true, null);
            sw.WriteLine("#####################################################################################");
            sw.WriteLine("=> Time: " + DateTime.Now.ToString());
            for (int ind = 0; ind < dimension; ind++)
            {
                sw.WriteLine(Convert.ToString(ind + 1) + "\t" + sequenceSpaceFileName[ind]);
                sequenceMaximalLength = Math.Max(sequenceMaximalLength, sequenceSpace[ind].Length);
            }
            sw.WriteLine();
            sw.Write(">\t");
            for (int ind = 0; ind < sequenceMaximalLength; ind++)
            {
                sw.Write(Convert.ToString(ind % 10));
            }
            sw.WriteLine();
            for (int ind = 0; ind < dimension; ind++)
            {
                sw.WriteLine(Convert.ToString(ind + 1) + "\t" + sequenceSpace[ind]);
            }
            sw.WriteLine();
        }

        /// <summary>
        /// Writes the legend: eight lines of symbols, "- Parameters -", eight parameter lines and a
        /// closing line. The parameters are the current ones, or those read back from a report.
        /// </summary>
        public void writeLegend(System.IO.StreamWriter sw, int windowSize, int identityThreshold, bool nDimensional, bool currentParameters, string[] parametersInfo)
        {
            sw.WriteLine("--- Legend ---");
            sw.WriteLine("A..Y\tidentical amino acids (red points)");
            sw.WriteLine("#\tgenetic semihomology: one transition A<->G or C<->T in a codon (green points)");
            sw.WriteLine("$\tgenetic semihomology: one other base change in a codon (blue points)");
            sw.WriteLine("%\tphysico-chemical similarity: both in the selected groups (blue points)");
            sw.WriteLine("-\tno similarity (yellow points)");
            if (nDimensional)
            {
                sw.WriteLine("( b1 b2 ... )\tbegin of a fragment in the sequences 1, 2, ... (positions from 0)");
                sw.WriteLine("( e1 e2 ... )\tend of a fragment in the sequences 1, 2, ...");
            }
            else
            {
                sw.WriteLine("( x y )\tbegin of a fragment in the sequences 1 and 2 (positions from 0)");
                sw.WriteLine("( x y )\tend of a fragment in the sequences 1 and 2");
            }
            sw.WriteLine("Pan\tprobability of the fragment by chance");
            sw.WriteLine("- Parameters -");
            if (currentParameters)
            {
                sw.WriteLine("Window size: " + Convert.ToString(windowSize));
                sw.WriteLine("Identity threshold: " + Convert.ToString(identityThreshold));
                sw.WriteLine("Short fragment length: " + Convert.ToString(shortFragmentLength));
                sw.WriteLine("Chance probability (x): " + Convert.ToString(xValue));
                sw.WriteLine("Significance probability threshold: " + Convert.ToString(significanceProbabilityThreshold));
                // Relies on the menu item order matching the mode numbers; the menu click handler
                // sets the mode from the same index.
                sw.WriteLine("Permanent points: " + permanentPointsToolStripMenuItem.DropDownItems[rgbPointsAsPermanent].Text);
                sw.WriteLine("Similarity: " + (geneticAminoAcidSimilarity ? "genetic" : "physico-chemical (" + selectedSimilarAminoAcids + ")"));
                sw.WriteLine("Cleaning process: " + (cleaningProcessToolStripMenuItem.Checked ? "full" : "short fragments only"));
            }
            else
            {
                // When the parameters are not current, parametersInfo must hold at least 8 lines,
                // one per parameter line written above.
                for (int ind = 0; ind < 8; ind++)
                {
                    sw.WriteLine(parametersInfo[ind]);
                }
            }
            sw.WriteLine("--- End of legend ---");
            // This is what allows the unregistered-user e-mail on exit.
            legendWasWritten = true;
        }

        public bool getAveragedPanWriting()
        {
            return averagedPanWriting;
        }

        #endregion

        #region Ordered semihomology

        // The column codes of the last identityFragment2semihomologyFragment call.
        private string lastSemihomologyCharacters = "";

        /// <summary>
        /// Compares the pieces column by column: R when all letters are equal, G or B when every
        /// neighbouring pair is related (G when every pair is red or green), Y otherwise. The
        /// compared columns are those that every piece has; alignmentOffset counts the columns of
        /// the first piece past them.
        /// </summary>
        public void identityFragment2semihomologyFragment(string[] identityFragments, int dimension, string hyphens, ref int beginPositionCommon, ref int endPositionCommon,
            ref int offsetCommon, ref int alignmentOffset, ref string semihomologySequence, ref string characters)
        {
            // Only columns that every piece has are compared, so the shortest piece sets the
            // length.
            int commonLength = identityFragments[0].Length;
            for (int ind = 1; ind < dimension; ind++)
            {
                commonLength = Math.Min(commonLength, identityFragments[ind].Length);
            }
            // hyphens seeds the result and must be at least commonLength long; a yellow column
            // keeps the seed's character.
            StringBuilder sequence = new StringBuilder(hyphens);
            StringBuilder codes = new StringBuilder();
            beginPositionCommon = -1;
            endPositionCommon = -1;
            offsetCommon = 0;
            alignmentOffset = identityFragments[0].Length - commonLength;
            for (int column = 0; column < commonLength; column++)
            {
                bool allEqual = true;
                bool allRelated = true;
                bool allRedOrGreen = true;
                // Colours come from neighbouring pairs, while equality is tested against piece 0.
                // For example, "AKD", "AKE" and "ARE" give the codes "RGB" and the result "A#$" in
                // genetic mode: K and R are A→G in AAA/AGA, and D and E are T→A.
                for (int ind = 1; ind < dimension; ind++)
                {
                    string color = chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(identityFragments[ind - 1][column], identityFragments[ind][column], this.geneticAminoAcidSimilarity, this.sequenceVariabilityDegree);
                    allEqual = allEqual && identityFragments[ind][column].Equals(identityFragments[0][column]);
                    allRelated = allRelated && !color.Equals("yellow");
                    allRedOrGreen = allRedOrGreen && (color.Equals("red") || color.Equals("green"));
                }
                char code = allEqual ? 'R' : (!allRelated ? 'Y' : (allRedOrGreen ? 'G' : 'B'));
                codes.Append(code);
                if (code.Equals('R'))
                {
                    // A red column copies the residue and extends the red span; begin and end stay
                    // -1 when no column is red.
                    sequence[column] = identityFragments[0][column];
                    if (beginPositionCommon < 0)
                    {
                        beginPositionCommon = column;
                    }
                    endPositionCommon = column;
                }
                else if (code.Equals('G'))
                {
                    sequence[column] = '#';
                }
                else if (code.Equals('B'))
                {
                    sequence[column] = geneticAminoAcidSimilarity ? '$' : '%';
                }
            }
            characters = codes.ToString();
            // Kept so that getCalculatedR can count red columns of this same call; it must follow
            // this method.
            lastSemihomologyCharacters = characters;
            semihomologySequence = sequence.ToString();
        }

        /// <summary>
        /// Counts the R columns from beginPositionCommon to endPositionCommon of the last
        /// semihomology; semihomologyLength gets the span's length.
        /// </summary>
        public int getCalculatedR(int beginPositionCommon, int endPositionCommon, int offsetCommon, int alignmentOffset, ref int semihomologyLength)
        {
            // Counts red columns in the span. For example, with codes "RYRGR" and a span of 0 to
            // 4, it returns 3 and the length is 5.
            semihomologyLength = 0;
            if (beginPositionCommon < 0)
            {
                return 0;
            }
            // offsetCommon shifts the span start; identityFragment2semihomologyFragment always
            // sets it to 0.
            string span = lastSemihomologyCharacters.Substring(beginPositionCommon + offsetCommon, endPositionCommon - beginPositionCommon + 1);
            semihomologyLength = span.Length;
            return span.Length - span.Replace("R", "").Length;
        }

        /// <summary>
        /// Merges this ordering's semihomology fragments into mergedIdentityFragments: a '-' there
        /// takes this ordering's symbol. While representativeLength is 0 nothing is merged yet and
        /// mergedIdentityFragments counts as empty. Returns true when anything changed.
        /// </summary>
        public bool addMargedIdentityFragment(string[] identityFragments, int identityFragmentsCount, ref string[] mergedIdentityFragments, ref int representativeLength, double panAveraged, ref double mergedPan)
        {
            // For example, merged "A--" with new "-#$" gives "A#$" and true.
            // mergedIdentityFragments must hold identityFragmentsCount entries.
            bool isChanged = false;
            for (int ind = 0; ind < identityFragmentsCount; ind++)
            {
                // A zero representativeLength starts each merge from hyphens of the new fragment's
                // length, discarding earlier contents.
                StringBuilder merged = new StringBuilder(representativeLength == 0 ? new string('-', identityFragments[ind].Length) : mergedIdentityFragments[ind]);
                for (int column = 0; column < Math.Min(merged.Length, identityFragments[ind].Length); column++)
                {
                    if (merged[column].Equals('-') && !identityFragments[ind][column].Equals('-'))
                    {
                        merged[column] = identityFragments[ind][column];
                        isChanged = true;
                    }
                }
                mergedIdentityFragments[ind] = merged.ToString();
            }
            // After a change the length is recounted as all non-'-' characters, and the best
            // (lowest) probability is kept.
            if (isChanged)
            {
                representativeLength = 0;
                for (int ind = 0; ind < identityFragmentsCount; ind++)
                {
                    representativeLength += mergedIdentityFragments[ind].Replace("-", "").Length;
                }
                mergedPan = Math.Min(mergedPan, panAveraged);
            }
            return isChanged;
        }

        #endregion

        #region Menu events

        private void reloadSequencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A reload invalidates both matrices, so the original one is redrawn and the result is
            // cleared.
            reloadSequences(ref globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, false);
            recomputeOriginalDotMatrix();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void choiceSequencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            callSelectSequences();
        }

        private void geneticSimilarityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check mark and the field are kept equal, and the original matrix is redrawn
            // with the new rule.
            geneticSimilarityToolStripMenuItem.Checked = !geneticSimilarityToolStripMenuItem.Checked;
            geneticAminoAcidSimilarity = geneticSimilarityToolStripMenuItem.Checked;
            recomputeOriginalDotMatrix();
        }

        private void permanentPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked item's position becomes the mode, and only that item stays checked.
            rgbPointsAsPermanent = permanentPointsToolStripMenuItem.DropDownItems.IndexOf((ToolStripItem)sender);
            for (int ind = 0; ind < permanentPointsToolStripMenuItem.DropDownItems.Count; ind++)
            {
                ((ToolStripMenuItem)permanentPointsToolStripMenuItem.DropDownItems[ind]).Checked = (ind == rgbPointsAsPermanent);
            }
            recomputeOriginalDotMatrix();
        }

        private void physicoChemicalGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).Checked = !((ToolStripMenuItem)sender).Checked;
            // The letter string is rebuilt from every checked item in menu order, so each item's
            // text must be its group's letters.
            selectedSimilarAminoAcids = "";
            for (int ind = 0; ind < physicoChemicalGroupsToolStripMenuItem.DropDownItems.Count; ind++)
            {
                selectedAminoAcidGroups[ind] = ((ToolStripMenuItem)physicoChemicalGroupsToolStripMenuItem.DropDownItems[ind]).Checked;
                if (selectedAminoAcidGroups[ind])
                {
                    selectedSimilarAminoAcids += physicoChemicalGroupsToolStripMenuItem.DropDownItems[ind].Text;
                }
            }
            recomputeOriginalDotMatrix();
        }

        private void sHAnalyserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The analyser gets the current window and threshold before it opens.
            shAnalyser.setParameters(currentWindowSize, currentIdentityThreshold);
            shAnalyser.ShowDialog();
        }

        private void reportCreatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mSHReportCreator subWnd = new mSHReportCreator(this, programDirectory, false);
            subWnd.ShowDialog();
        }

        private void registrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sent with errorInfo true, so the user sees a sending failure.
            sendRegistrationEMail(getEnvironment(false), ref sentRegistrationEMail, "dotPicker - registration", true);
        }

        private void displayAsTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string[] sequenceSpace = new string[maxSequenceNumber];
            string[] sequenceSpaceFileName = new string[maxSequenceNumber];
            // The selection decides the row and column letters, so it should still match the
            // sequences of the original matrix.
            setNewSelectedSequences(this, globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, sequenceSpace, sequenceSpaceFileName, selInputSequences);
            displayDotMatrixAsText(dotBitmap, sequenceSpace[0], sequenceSpace[1], "dotMatrix_original.txt");
        }

        private void displayAsTextToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            string[] sequenceSpace = new string[maxSequenceNumber];
            string[] sequenceSpaceFileName = new string[maxSequenceNumber];
            // The result is shown only if nothing has changed since the last run.
            if (!isRecomputedResultDotMatrix)
            {
                MessageBox.Show(this, "Please recompute the semihomology Dot Matrix", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            setNewSelectedSequences(this, globalDimension, globalSequenceSpace, globalSequenceSpaceFileName, sequenceSpace, sequenceSpaceFileName, selInputSequences);
            // After a two-sequence run, pictureBox2 holds the final result matrix.
            displayDotMatrixAsText((Bitmap)pictureBox2.Image, sequenceSpace[0], sequenceSpace[1], "dotMatrix_result.txt");
        }

        #endregion

        #region Main frame events

        private void MainWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without the prompt the form closes directly, and isExit stays false.
            if (promptExit == true)
            {
                DialogResult doYouReallyWantToExit;

                doYouReallyWantToExit = MessageBox.Show(this, "Do you really want to exit?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Both No and Cancel keep the form open.
                if (doYouReallyWantToExit != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                 
                    // For an unregistered or out-of-licence user who has written a report and has
                    // not yet sent the registration e-mail, the environment with work time is
                    // sent, with send errors hidden.
                    if (!isRegistered || isOutOfLicence)
                    {
                        if (!sentRegistrationEMail)
                        {
                            if (legendWasWritten)
                            {
                                sendRegistrationEMail(this.getEnvironment(true), ref sentRegistrationEMail, "dotPicker - unregistered user information", false);
                            }
                        }
                    }

                    // Stops any cleaning loop that is still running at its next check.
                    isExit = true;
                }
            }
        }
        #endregion
    }
}
