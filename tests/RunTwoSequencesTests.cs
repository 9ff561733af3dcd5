/*
 * Runs the main window over sequence files in a Workspace, firing menu handlers by name and
 * checking the 2D report, the dot-matrix images and the window's private fields. Several tests
 * also call the fragment, noise-cleaning, colour and Pan helpers directly. Workspace.Cells turns
 * an image into one string per row, with W for a white cell. Each row stands for a letter of the
 * second sequence and each column for a letter of the first. Every Workspace is disposed when its
 * using block ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class RunTwoSequencesTests
    {
        /// <summary>
        /// Keeps only report lines that start with '#' and a digit, the numbered fragment rows, so
        /// headers and sequence lists are dropped.
        /// </summary>
        static string[] Fragments(string report)
        {
            return File.ReadAllLines(report).Where(line => Regex.IsMatch(line, @"^#\d")).ToArray();
        }

        [Fact]
        public void RunOnTwoDemoSequencesReportsTheLongFragmentAndNoNoise()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II))
            {
                ws.Click("runToolStripMenuItem_Click");

                string[] fragments = Fragments(Path.Combine(ws.Dir, "Reports_2D", "report_2D.txt"));
                // Pan is computed from the fragment's length and its non-yellow count: 27 cells
                // from (2 1) to (28 27), and R+G+B = 20+1+3 = 24.
                Assert.Equal(new[] { "#1\t( 2 1 )\t( 28 27 )\tCPRILM-CK$DSDCLA#CVC--$G$CG\tR=20 G=1 B=3 Y=3\tPan=" + ws.Wnd.shAnalyser.compute_Pan(0.05, 27, 24) }, fragments);
                Assert.Contains("1\tCMTI-I.seq", ws.Read("Reports_2D", "report_2D.txt"));
                // Every dot-matrix name the window lists in reportDotMatrices must also exist as a
                // file next to the report.
                foreach (string matrix in ws.Wnd.reportDotMatrices)
                {
                    Assert.True(File.Exists(Path.Combine(ws.Dir, "Reports_2D", matrix)), matrix);
                }
                string[] cells = Workspace.Cells(ws.Get<PictureBox>("pictureBox2").Image);
                // Only the fragment's cells, on upper diagonal 1 from (2 1) to (28 27), are not white.
                Assert.Equal(27, cells.Sum(row => row.Count(c => c != 'W')));
                // Row y, column y+1 walks upper diagonal 1 for y = 1..27, so report point (2 1) is
                // column 2, row 1 of the zero-based cells. The 27 letters hold the 20 R, 1 G, 3 B
                // and 3 Y that the report counts.
                Assert.Equal("RRRRRRYRRBRRRRRRGRRRYYBRBRR", string.Concat(Enumerable.Range(1, 27).Select(y => cells[y][y + 1])));
                // The list box is read out of the window's diagonalParameters object: exactly one
                // diagonal row, whose second tab field is "2".
                ListBox diagonals = Workspace.Get<ListBox>(ws.Get<object>("diagonalParameters"), "listBox1");
                Assert.Equal("2", diagonals.Items.Cast<string>().Single().Split('\t')[1]);
                // After a finished run the result flags are set, the menu and toolbar are enabled
                // again and isProcessRunning is cleared.
                Assert.True(ws.Get<bool>("isRecomputedResultDotMatrix"));
                Assert.True(ws.Get<bool>("justFinishedCalculation"));
                Assert.True(ws.Get<ToolStripMenuItem>("displayAsTextToolStripMenuItem2").Available);
                Assert.True(ws.Get<MenuStrip>("menuStrip1").Enabled && ws.Get<ToolStrip>("toolStrip1").Enabled);
                Assert.False(ws.Get<bool>("isProcessRunning"));
            }
        }

        [Fact]
        public void RunRefusesFewerThanTwoChosenSequences()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                // Unchecking the first of the two sequences leaves only one chosen, which is below
                // the run's minimum.
                ws.Get<bool[]>("selInputSequences")[0] = false;
                ws.Click("runToolStripMenuItem_Click");
                Assert.Equal(new[] { "Please choose at least two sequences" }, ws.Messages);
                // A refused run writes no report and leaves the recomputed flag false.
                Assert.False(File.Exists(Path.Combine(ws.Dir, "Reports_2D", "report_2D.txt")));
                Assert.False(ws.Get<bool>("isRecomputedResultDotMatrix"));
            }
        }
        [Fact]
        public void PhysicoChemicalAndRGBModesChangeTheMatricesByTheirRules()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II))
            {
                string report = Path.Combine(ws.Dir, "Reports_2D", "report_2D.txt");
                // Physico-chemical groups AVLIM and FWY: only Y/F is a similar pair inside the fragment.
                ws.Click("geneticSimilarityToolStripMenuItem_Click");
                // Choosing group2 through the shared handler sets the similar set to AVLIMFWY,
                // which the report header repeats.
                ws.Call("physicoChemicalGroupToolStripMenuItem_Click", ws.Get<ToolStripMenuItem>("group2ToolStripMenuItem"), EventArgs.Empty);
                Assert.Equal("AVLIMFWY", ws.Get<string>("selectedSimilarAminoAcids"));
                ws.Click("runToolStripMenuItem_Click");
                // 27 cells again, but now with 20+0+1 = 21 non-yellow points, so Pan uses 21
                // instead of 24.
                Assert.Equal(new[] { "#1\t( 2 1 )\t( 28 27 )\tCPRILM-CK-DSDCLA-CVC---G%CG\tR=20 G=0 B=1 Y=6\tPan=" + ws.Wnd.shAnalyser.compute_Pan(0.05, 27, 21) }, Fragments(report));
                Assert.Contains("Similarity: physico-chemical (AVLIMFWY)", File.ReadAllLines(report));

                // Genetic similarity with R, G and B permanent: K/Q (AAA -> CAA) is blue, E/G (GAA -> GGA) green.
                ws.Click("geneticSimilarityToolStripMenuItem_Click");
                // Before permanent points are switched on, cell (11 10) on the same diagonal is
                // white; with R, G and B permanent it turns blue.
                Assert.Equal('W', Workspace.Cells(ws.Get<PictureBox>("pictureBox1").Image)[10][11]);
                ws.Call("permanentPointsToolStripMenuItem_Click", ws.Get<ToolStripMenuItem>("rgbToolStripMenuItem"), EventArgs.Empty);
                string[] original = Workspace.Cells(ws.Get<PictureBox>("pictureBox1").Image);
                Assert.Equal('B', original[10][11]);
                Assert.Equal('G', original[17][18]);
                // RGB mode stores 3 and checks only the RGB item, not the R-only one.
                Assert.Equal(3, ws.Get<int>("rgbPointsAsPermanent"));
                Assert.True(ws.Get<ToolStripMenuItem>("rgbToolStripMenuItem").Checked && !ws.Get<ToolStripMenuItem>("rToolStripMenuItem").Checked);
                ws.Click("runToolStripMenuItem_Click");
                // With blue also permanent, the fragment reaches one cell further back to (1 0):
                // 28 cells and 20+1+4 = 25 non-yellow points.
                Assert.Contains("#3\t( 1 0 )\t( 28 27 )\t$CPRILM-CK$DSDCLA#CVC--$G$CG\tR=20 G=1 B=4 Y=3\tPan=" + ws.Wnd.shAnalyser.compute_Pan(0.05, 28, 25), Fragments(report));
                // The run with permanent R, G and B reports 55 numbered fragments in all.
                Assert.Equal(55, Fragments(report).Length);
                Assert.Contains("Permanent points: R+G+B", File.ReadAllLines(report));
            }
        }

        [Fact]
        public void PanIsTheBinomialUpperTailAndStaysFiniteForLongSpans()
        {
            // The analyser is built with null and an empty string, so the Pan helpers are tested
            // without a window.
            mSHAnalyser analyser = new mSHAnalyser(null, "");
            // With k = 0 every outcome counts, giving 1; with k = 11 > 10 no outcome can, giving
            // 0.
            Assert.Equal(1.0, analyser.compute_Pan(0.05, 10, 0));
            Assert.Equal(0.0, analyser.compute_Pan(0.05, 10, 11));
            // Binomial tail P(X ≥ 2) for 4 trials at 0.05: 1 − 0.95^4 − 4·0.05·0.95^3 = 1 −
            // 0.81450625 − 0.171475 = 0.01401875.
            Assert.Equal(0.01401875, analyser.compute_Pan(0.05, 4, 2), 12);
            Assert.Equal(0.5, analyser.compute_Pan(0.5, 3, 2), 12);
            // At least one success in 30 trials is the complement of thirty failures.
            Assert.Equal(1 - Math.Pow(0.95, 30), analyser.compute_Pan(0.05, 30, 1), 12);
            Assert.Equal(Math.Pow(0.05, 3), analyser.computeDiagonal_Pan(0.05, 3, 3, 3, 0, 0, 0, 0), 15);
            // Both tails of a span of 3000 cells against a sum of the terms in logarithms.
            foreach (int n in new[] { 120, 150, 200 })
            {
                // Sum of log 2..3000, which is log(3000!).
                double logFactorial3000 = Enumerable.Range(2, 2999).Sum(i => Math.Log(i));
                double tail = 0;
                for (int k = n; k <= 3000; k++)
                {
                    // Each term is C(3000,k)·0.05^k·0.95^(3000−k) in logarithms. Range(2, k−1)
                    // sums log 2..k and Range(2, 2999−k) sums log 2..(3000−k). Math.Max keeps the
                    // count at zero for k = 3000, where log 0! is 0.
                    tail += Math.Exp(logFactorial3000 - Enumerable.Range(2, Math.Max(0, k - 1)).Sum(i => Math.Log(i)) - Enumerable.Range(2, Math.Max(0, 2999 - k)).Sum(i => Math.Log(i)) + k * Math.Log(0.05) + (3000 - k) * Math.Log(0.95));
                }
                // The tolerance is 1e-9 absolute plus 1e-9 relative to the tail, so tiny tails for
                // n = 200 are still compared tightly.
                Assert.Equal(tail, analyser.compute_Pan(0.05, 3000, n), 1e-9 + tail * 1e-9);
            }
        }

        [Fact]
        public void FragmentsAreTrimmedToPermanentPointsSplitAtLongGapsAndCut()
        {
            MainWnd wnd = new MainWnd();
            // Cells before the first R and after the last R are whitened, and the white cells
            // between the two Rs become Y.
            Assert.Equal("WWRYYRWW", Workspace.Invoke(wnd, "setOneFragment", "WYRWWRYW", 0));
            // With 2, the B before the first R is kept, while the G after the last R is still
            // whitened.
            Assert.Equal("WBRYYRWW", Workspace.Invoke(wnd, "setOneFragment", "WBRWWRGW", 2));
            // Without any R there is nothing to anchor the fragment, so every cell turns white.
            Assert.Equal("WWWWW", Workspace.Invoke(wnd, "setOneFragment", "WYGYW", 0));
            // Window 10, threshold 7: a gap of 3 stays, one of 4 is whitened.
            Assert.Equal("RYYYRWWWWR", Workspace.Invoke(wnd, "splitDiagonal", "RYYYRYYYYR", 10, 7));
            // Lowering the threshold to 6 keeps the gap of 4 that threshold 7 whitened.
            Assert.Equal("RYYYYR", Workspace.Invoke(wnd, "splitDiagonal", "RYYYYR", 10, 6));

            string[] letters = new string[8], colors = new string[8];
            int[] begins = new int[8], ends = new int[8];
            // In mode 0 the B at index 5 splits the diagonal into cells 1..4 and cell 6. The
            // letters take the shared amino acid where the two sequences agree and '-' at the
            // yellow E/X cell.
            Assert.Equal(2, Workspace.Invoke(wnd, "getDiagonalIdentityFragments", "WRRYRBRW", "ACDEFGHI", "ACDXFXHI", letters, colors, begins, ends, 0));
            Assert.Equal(new[] { 1, 6 }, begins.Take(2));
            Assert.Equal(new[] { 4, 6 }, ends.Take(2));
            Assert.Equal(new[] { "CD-F", "H" }, letters.Take(2));
            Assert.Equal(new[] { "RRYR", "R" }, colors.Take(2));
            // In mode 2 the B joins its neighbours, so one fragment runs from 1 to 6. No letters
            // are needed when null sequences and arrays are passed.
            Assert.Equal(1, Workspace.Invoke(wnd, "getDiagonalIdentityFragments", "WRRYRBRW", null, null, null, null, begins, ends, 2));
            Assert.Equal(6, ends[0]);
        }

        [Fact]
        public void NoiseCleaningRemovesShortAndProbableFragments()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                // A fragment of 3 cells is short, one of 4 is kept; "RYYR" is too probable (Pan 0.014).
                Assert.Equal("WWWWRRRRW", ws.Call("cleanDiagonalFromNoicesIdentityFragments", "RRRWRRRRW", true, 0, 0, false));
                Assert.Equal("WWWWWRRRRR", ws.Call("cleanDiagonalFromNoicesIdentityFragments", "RYYRWRRRRR", true, 0, 0, false));
                // With the last flag true, the same RYYR fragment is left in place.
                Assert.Equal("RYYRWRRRRR", ws.Call("cleanDiagonalFromNoicesIdentityFragments", "RYYRWRRRRR", true, 0, 0, true));
                // In mode 3 green and blue cells are points of the fragment; in mode 0 they split it.
                Assert.Equal("RGBRW", ws.Call("cleanDiagonalFromNoicesIdentityFragments", "RGBRW", true, 0, 3, false));
                Assert.Equal("WGBWW", ws.Call("cleanDiagonalFromNoicesIdentityFragments", "RGBRW", true, 0, 0, false));
            }
        }

        [Fact]
        public void CellColoursFollowTheGeneticCodeOrThePhysicoChemicalGroups()
        {
            MainWnd wnd = new MainWnd();
            // The last argument is 1 for every call made through this helper. Passed as 2 below,
            // it changes the result for '_'.
            Func<char, char, bool, string> color = (a, b, genetic) => wnd.chkTwoAminoAcidsSemihomological_Physicochemical_Similarity(a, b, genetic, 1);
            Assert.Equal("red", color('C', 'C', true));
            Assert.Equal("green", color('E', 'G', true));
            Assert.Equal("blue", color('K', 'Q', true));
            Assert.Equal("yellow", color('L', 'G', true));
            // Gaps, '*' and X pairs fall to yellow in genetic mode.
            Assert.Equal("yellow", color('-', '-', true));
            Assert.Equal("yellow", color('*', 'C', true));
            Assert.Equal("yellow", color('X', 'A', true));
            // With genetic false the physico-chemical groups decide: A/V are blue, A/F and K/R are
            // yellow, and an identical pair is still red.
            Assert.Equal("blue", color('A', 'V', false));
            Assert.Equal("yellow", color('A', 'F', false));
            Assert.Equal("yellow", color('K', 'R', false));
            Assert.Equal("red", color('K', 'K', false));
            // With 2 instead of 1, '_' against L is red rather than yellow.
            Assert.Equal("red", wnd.chkTwoAminoAcidsSemihomological_Physicochemical_Similarity('_', 'L', true, 2));
            Assert.Equal("yellow", color('_', 'L', true));
        }
    }
}
