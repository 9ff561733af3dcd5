/*
 * Exercises the report creator and the helpers behind it: the column rules that turn aligned
 * identity fragments into semihomology strings, the merging of such strings, and the nD run over
 * CMTI-I, EETI-II and MCoTI-II. The run writes report_nD_full.txt under Reports_nD with one block
 * per ordering of the sequences that adds something, each block followed by a time line. The
 * report creator form then reruns from an opened report file and can be broken part way. It
 * reports each outcome through message boxes, which the Workspace harness records in Messages.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class ReportCreatorTests
    {
        [Fact]
        public void OrderedSemihomologyHelpersFollowTheirRules()
        {
            // Each identityFragment2semihomologyFragment call passes the aligned fragments, their
            // count and an all-dash template. Through its ref arguments it returns the
            // semihomology string, one colour letter per column, and the begin, end, offset and
            // alignment that getCalculatedR then turns into a value and a length.
            MainWnd wnd = new MainWnd();
            int begin = 0, end = 0, offset = 0, alignment = 0, length = 0;
            string semihomology = "", characters = "";
            // C C C equal; K Q K blue pairs; E G G green and red; L G A has an unrelated pair.
            wnd.identityFragment2semihomologyFragment(new[] { "CKEL", "CQGG", "CKGA" }, 3, "----", ref begin, ref end, ref offset, ref alignment, ref semihomology, ref characters);
            Assert.Equal(new object[] { "C$#-", "RBGY", 0, 0, 0, 0 }, new object[] { semihomology, characters, begin, end, offset, alignment });
            // With begin and end both 0, the span is the single C column, so the length is 1.
            Assert.Equal(1, wnd.getCalculatedR(begin, end, offset, alignment, ref length));
            Assert.Equal(1, length);

            // The second fragment is one residue shorter, so only three colour letters come back;
            // the C columns 0 and 2 give begin 0 and end 2, and therefore a length of 3 with the
            // value 2.
            wnd.identityFragment2semihomologyFragment(new[] { "CKCA", "CQC" }, 2, "----", ref begin, ref end, ref offset, ref alignment, ref semihomology, ref characters);
            Assert.Equal(new object[] { "C$C-", "RBR", 0, 2, 1 }, new object[] { semihomology, characters, begin, end, alignment });
            Assert.Equal(2, wnd.getCalculatedR(begin, end, offset, alignment, ref length));
            Assert.Equal(3, length);

            // geneticAminoAcidSimilarity is private, so reflection is used to switch it off before
            // the next call.
            typeof(MainWnd).GetField("geneticAminoAcidSimilarity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(wnd, false);
            wnd.identityFragment2semihomologyFragment(new[] { "AK", "VQ" }, 2, "--", ref begin, ref end, ref offset, ref alignment, ref semihomology, ref characters);
            // With no identity column, begin and end come back as -1, and both the value and the
            // length are then 0.
            Assert.Equal(new object[] { "%-", "BY", -1, -1 }, new object[] { semihomology, characters, begin, end });
            Assert.Equal(0, wnd.getCalculatedR(begin, end, offset, alignment, ref length));
            Assert.Equal(0, length);

            // addMargedIdentityFragment overlays a fragment pair on merged, starting here from an
            // empty array. On the first accepted call, pan drops from its starting 1.0 to the 0.5
            // passed in.
            string[] merged = new string[3];
            int representative = 0;
            double pan = 1.0;
            Assert.True(wnd.addMargedIdentityFragment(new[] { "C$-", "A--" }, 2, ref merged, ref representative, 0.5, ref pan));
            Assert.Equal(new object[] { "C$-", "A--", 3, 0.5 }, new object[] { merged[0], merged[1], representative, pan });
            // C-- and A-- bring nothing that merged lacks, so the call returns false and pan keeps
            // 0.5 even though 0.1 is passed.
            Assert.False(wnd.addMargedIdentityFragment(new[] { "C--", "A--" }, 2, ref merged, ref representative, 0.1, ref pan));
            Assert.Equal(0.5, pan);
            // The third call fills the dashes of C$- and A-- to give C$% and AB#, representative
            // rises from 3 to 6, and pan stays 0.5 although 0.7 is passed.
            Assert.True(wnd.addMargedIdentityFragment(new[] { "C-%", "AB#" }, 2, ref merged, ref representative, 0.7, ref pan));
            Assert.Equal(new object[] { "C$%", "AB#", 6, 0.5 }, new object[] { merged[0], merged[1], representative, pan });
        }

        [Fact]
        public void RunOnThreeSequencesWritesTheFullReportOfTheOrderingsThatAdd()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II, "MCoTI-II.seq", Workspace.MCoTI_II))
            {
                ws.Click("runToolStripMenuItem_Click");
                string full = ws.Read("Reports_nD", "report_nD_full.txt");
                // Splitting on the time marker and dropping the text before the first marker
                // leaves one string per reported ordering.
                string[] blocks = full.Split(new[] { "=> Time: " }, System.StringSplitOptions.None).Skip(1).ToArray();
                // The second ordering adds the G in column 6 (E/K/R); the others add nothing.
                Assert.Equal(2, blocks.Length);
                // Each block lists its ordering as numbered file names; the second block swaps the
                // last two.
                Assert.Contains("1\tCMTI-I.seq\n2\tEETI-II.seq\n3\tMCoTI-II.seq\n", blocks[0].Replace("\r", ""));
                Assert.Contains("1\tCMTI-I.seq\n2\tMCoTI-II.seq\n3\tEETI-II.seq\n", blocks[1].Replace("\r", ""));
                // A fragment line holds the begins and ends per sequence in padded columns, then
                // the semihomology string and its colour letters.
                Assert.Contains("#1\t( 2 1 7 )        \t( 28 27 33 )        \tCP#IL$-C#$DSDC#$$C#C--$G$CG\tRRGRRBYRGBRRRRGBBRGRYYBRBRR", blocks[0]);
                // Every block must show the averaged pan that compute_Pan gives for 0.05, 27 and
                // 14.
                Assert.All(blocks, block => Assert.Contains("=>\tAveraged Pan: " + ws.Wnd.shAnalyser.compute_Pan(0.05, 27, 14) + "\n", block.Replace("\r", "")));
                // Window size 10 matches the default of the window-size box in the SH Analyser
                // form.
                Assert.Contains("- Parameters -\nWindow size: 10\n", full.Replace("\r", ""));

                // NodeD1 shows the full report in the viewer unchanged.
                ws.ClickNode("NodeD1");
                Assert.Equal(full, ws.Viewed);
            }
        }

        [Fact]
        public void TheFormRunsShowsAndOpensReportsAndRefusesOneWithoutLegend()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II, "MCoTI-II.seq", Workspace.MCoTI_II))
            {
                ws.Click("runToolStripMenuItem_Click");
                // The files made here are: no full report, a file without a legend, and a copy of
                // report_nD#1.txt whose second name is changed.
                File.Delete(Path.Combine(ws.Dir, "Reports_nD", "report_nD_full.txt"));
                File.WriteAllText(Path.Combine(ws.Dir, "Reports_nD", "nolegend.txt"), "no legend\n");
                File.WriteAllText(Path.Combine(ws.Dir, "Reports_nD", "other_report_nD#1.txt"), ws.Read("Reports_nD", "report_nD#1.txt").Replace("2\tEETI-II.seq", "2\tOTHER.seq"));
                // The open-file dialogs take these names in turn: the renamed copy first, then the
                // file without a legend.
                Queue<string> names = new Queue<string>(new[] { "other_report_nD#1.txt", "nolegend.txt" });
                string fragments = null;
                List<string> runs = new List<string>();
                // OnForm receives the report creator; inside it, OnForm is reset so that the next
                // form shown, the open-file dialog, is driven by the inner handler.
                ws.OnForm = creator =>
                {
                    fragments = Workspace.Get<TextBox>(creator, "textBox2").Text;
                    ws.OnForm = dialog =>
                    {
                        // The file name box is found by its default text ending in
                        // report_nD#1.txt, then replaced with the next queued name and confirmed
                        // with Open.
                        ComboBox fileName = dialog.Controls.OfType<ComboBox>().Single(box => box.Text.EndsWith("report_nD#1.txt"));
                        fileName.Text = names.Dequeue();
                        dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
                    };
                    // Each run strips the time lines, which differ between runs, so that whole
                    // reports can be compared.
                    System.Action run = () =>
                    {
                        Workspace.Invoke(creator, "button1_Click", null, System.EventArgs.Empty);
                        runs.Add(Regex.Replace(ws.Read("Reports_nD", "report_nD_full.txt"), "=> Time: .*", ""));
                    };
                    // A full report that can't be written is told, and Run stays usable.
                    Directory.CreateDirectory(Path.Combine(ws.Dir, "Reports_nD", "report_nD_full.txt"));
                    // The directory standing at the report's path makes this run fail to write the
                    // full report.
                    Workspace.Invoke(creator, "button1_Click", null, System.EventArgs.Empty);
                    Directory.Delete(Path.Combine(ws.Dir, "Reports_nD", "report_nD_full.txt"));
                    run();
                    // displayReportToolStripMenuItem_Click puts the full report in the viewer,
                    // which is compared with runs[0] below.
                    Workspace.Invoke(creator, "displayReportToolStripMenuItem_Click", null, System.EventArgs.Empty);
                    // Pointing the dialog at Reports_nD lets the bare queued names be opened.
                    Workspace.Get<OpenFileDialog>(creator, "openFileDialog1").InitialDirectory = Path.Combine(ws.Dir, "Reports_nD");
                    // Each Run in the same window writes its blocks anew, under the report last opened.
                    Workspace.Invoke(creator, "openReportToolStripMenuItem_Click", null, System.EventArgs.Empty);
                    run();
                    run();
                    Workspace.Invoke(creator, "openReportToolStripMenuItem_Click", null, System.EventArgs.Empty);
                    // This Run follows the refused file without a legend.
                    Workspace.Invoke(creator, "button1_Click", null, System.EventArgs.Empty);
                    creator.Close();
                };
                ws.Click("reportCreatorToolStripMenuItem_Click");
                // textBox2 lists the fragments read from the report, with their begins, ends and
                // residue text.
                Assert.StartsWith("#1      ((2 1 7) (28 27 33) CPRILMECKKDSD", fragments);
                // The write failure names the exception type after a fixed prefix; that message is
                // removed so the rest can be matched as one list.
                Assert.StartsWith("The full report error: \nUnauthorizedAccessException: ", ws.Messages[0]);
                ws.Messages.RemoveAt(0);
                // Only the three good runs report Completed; the refusals follow them.
                Assert.Equal(new[] { "Completed", "Completed", "Completed", "Probably wrong file\n(If so, please open the report_nD#1.txt file)", "The Report format error (*)", "Please open the input report" }, ws.Messages);
                Assert.Equal(Regex.Replace(ws.Viewed, "=> Time: .*", ""), runs[0]);
                Assert.Equal(2, Regex.Matches(runs[0], "Averaged Pan").Count);
                // The run after opening the renamed copy names OTHER.seq in place of EETI-II.seq,
                // and the next run in the same window repeats that report exactly instead of
                // adding to it.
                Assert.Equal(new[] { runs[0].Replace("EETI-II.seq", "OTHER.seq"), runs[1] }, runs.Skip(1));
            }
        }

        [Fact]
        public void WithTenSequencesTheFirstOrderingIsReportedFirst()
        {
            // Only two sequences are loaded; the ten come from the report written below.
            using (Workspace ws = new Workspace("a.seq", "CGCG", "b.seq", "CGCG"))
            {
                int[] ten = Enumerable.Range(0, 10).ToArray();
                // The report holds a legend, a parameters section, a rule of 85 hash signs, ten
                // file names numbered from 0, their residues, and one fragment line with begin 0
                // and end 3 in every sequence.
                File.WriteAllText(Path.Combine(ws.Dir, "Reports_nD", "report_nD#1.txt"), "--- Legend ---\n" + new string('\n', 8) + "- Parameters -\n" + new string('\n', 9)
                    + new string('#', 85) + "\n=>\n" + string.Concat(ten.Select(i => i + "\ts" + i + ".seq\n")) + "\n>\n" + string.Concat(ten.Select(i => i + "\tCGCG\n"))
                    + "\n#1\t(" + string.Concat(ten.Select(i => " 0")) + " )\t(" + string.Concat(ten.Select(i => " 3")) + " )\tx\n\n");
                string full = "";
                // Answer makes the confirmation box return Yes, so the break goes ahead.
                ws.Answer = DialogResult.Yes;
                ws.OnForm = creator =>
                {
                    // Breaks the run once its first block is written.
                    Timer timer = new Timer { Interval = 100, Enabled = true };
                    timer.Tick += (sender, e) =>
                    {
                        // FileShare.ReadWrite lets this read open the full report while the run
                        // may still have it open for writing.
                        using (StreamReader reader = new StreamReader(new FileStream(Path.Combine(ws.Dir, "Reports_nD", "report_nD_full.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            full = reader.ReadToEnd();
                        }
                        if (full.Contains("=> Time: "))
                        {
                            timer.Stop();
                            // button2_Click asks to break the run.
                            Workspace.Invoke(creator, "button2_Click", null, System.EventArgs.Empty);
                        }
                    };
                    Workspace.Invoke(creator, "button1_Click", null, System.EventArgs.Empty);
                    creator.Close();
                };
                ws.Click("reportCreatorToolStripMenuItem_Click");
                // The first block numbers the names 1 to 10 in the report's own order, so the
                // identity ordering is reported first.
                Assert.Contains(string.Concat(ten.Select(i => (i + 1) + "\ts" + i + ".seq\n")), full.Replace("\r", ""));
                // Breaking asks for confirmation once and still ends with Completed.
                Assert.Equal(new[] { "Do you really want to break?", "Completed" }, ws.Messages);
            }
        }
    }
}
