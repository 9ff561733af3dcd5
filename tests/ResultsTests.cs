/*
 * Checks the result nodes and text exports of the main window. Before a run, the nodes ask for one
 * or name the current dimension. After a run on CMTI-I and EETI-II, they open the diagonal list,
 * the dot matrices and the 2D report. Pictures are compared through Workspace.Cells.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class ResultsTests
    {
        [Fact]
        public void ResultNodesAskForARunAndNameTheDimension()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                // B1, B2, B3 and the result text export each ask for a recompute; C1 names the 2D
                // space and D1 finds no full report.
                ws.ClickNode("NodeB1");
                ws.ClickNode("NodeB2");
                ws.ClickNode("NodeB3");
                ws.Click("displayAsTextToolStripMenuItem2_Click");
                ws.ClickNode("NodeC1");
                ws.ClickNode("NodeD1");
                // Adding a third sequence file and reloading turns NodeB3's answer into the 3D
                // space.
                File.WriteAllText(Path.Combine(ws.Dir, "Sequences", "c.seq"), "CD");
                ws.Click("reloadSequencesToolStripMenuItem_Click");
                ws.ClickNode("NodeB3");
                Assert.Equal(new[] { "Please recompute the semihomology Dot Matrix", "Please recompute the semihomology Dot Matrix", "Please recompute the semihomology Dot Matrix",
                    "Please recompute the semihomology Dot Matrix", "You are working in the 2D space", "The full report has not been created", "You are working in the 3D space" }, ws.Messages);
                // None of these clicks puts text in the viewer.
                Assert.Equal("", ws.Viewed);
            }
        }

        [Fact]
        public void AfterARunTheNodesShowItsDiagonalsMatricesAndReport()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II))
            {
                ws.Click("runToolStripMenuItem_Click");
                // final is the result matrix drawn in pictureBox2 by the run.
                string[] final = Workspace.Cells(ws.Get<PictureBox>("pictureBox2").Image);
                string[] rows = null, matrices = null, shown = null, original = null;
                string sequences = null;
                ws.OnForm = form =>
                {
                    // NodeB1 opens the diagonal parameters form; NodeB2 opens the form with the
                    // sequences, the list of matrices and a picture.
                    if (form is mDiagonalParameters)
                    {
                        rows = Workspace.Get<ListBox>(form, "listBox1").Items.Cast<string>().ToArray();
                        shown = Workspace.Cells(Workspace.Get<PictureBox>(form, "pictureBox1").Image);
                    }
                    else
                    {
                        sequences = Workspace.Get<TextBox>(form, "textBox1").Text;
                        ListBox list = Workspace.Get<ListBox>(form, "listBox1");
                        matrices = list.Items.Cast<string>().ToArray();
                        shown = Workspace.Cells(Workspace.Get<PictureBox>(form, "pictureBox1").Image);
                        // The form opens on the final matrix; selecting the first entry shows the
                        // original matrix of pictureBox1.
                        list.SelectedIndex = 0;
                        original = Workspace.Cells(Workspace.Get<PictureBox>(form, "pictureBox1").Image);
                    }
                    form.Close();
                };

                ws.ClickNode("NodeB1");
                // The first field of the single row is dropped; the rest must match, ending in the
                // colour letters.
                Assert.Equal("2\t27\t24\t20\t1\t3\t3\tWRRRRRRYRRBRRRRRRGRRRYYBRBRR", rows.Single().Substring(rows.Single().IndexOf('\t') + 1));
                Assert.Equal(final, shown);

                ws.ClickNode("NodeB2");
                Assert.Equal(Workspace.CMTI_I + "\r\n" + Workspace.EETI_II, sequences);
                Assert.Equal(ws.Wnd.reportDotMatrices, matrices);
                Assert.Equal(final, shown);
                Assert.Equal(Workspace.Cells(ws.Get<PictureBox>("pictureBox1").Image), original);

                ws.ClickNode("NodeB3");
                // NodeB3 shows report_2D.txt as the run wrote it, with no message.
                Assert.Equal(ws.Read("Reports_2D", "report_2D.txt"), ws.Viewed);
                Assert.Empty(ws.Messages);
            }
        }

        [Fact]
        public void DisplayAsTextWritesTheOriginalAndTheResultMatrix()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II))
            {
                string[] cells = Workspace.Cells(ws.Get<PictureBox>("pictureBox1").Image);
                ws.Click("displayAsTextToolStripMenuItem1_Click");
                string[] original = File.ReadAllLines(Path.Combine(ws.Dir, "Reports_2D", "dotMatrix_original.txt"));
                // The original matrix file starts with two spaces and CMTI-I, then has one line
                // per EETI-II residue: that residue, a space and its cell row.
                Assert.Equal(new[] { "  " + Workspace.CMTI_I }.Concat(cells.Select((row, y) => Workspace.EETI_II[y] + " " + row)), original);

                ws.Click("runToolStripMenuItem_Click");
                ws.Click("displayAsTextToolStripMenuItem2_Click");
                string[] result = File.ReadAllLines(Path.Combine(ws.Dir, "Reports_2D", "dotMatrix_result.txt"));
                // The 29 lines are that header plus one row for each of the 28 EETI-II residues.
                Assert.Equal(29, result.Length);
                // Row 2 has R in its third cell, and the last row has R only in its final cell;
                // every other cell is W.
                Assert.Equal("C WWRWWWWWWWWWWWWWWWWWWWWWWWWWW", result[2]);
                Assert.Equal("G " + new string('W', 28) + "R", result[28]);
                // The viewer shows both files, joined by newlines with one newline at the end.
                Assert.Equal(string.Join("\n", original.Concat(result)) + "\n", ws.Viewed);
                // The current directory is expected to be the workspace folder afterwards.
                Assert.Equal(ws.Dir, Directory.GetCurrentDirectory());
            }
        }
    }
}
