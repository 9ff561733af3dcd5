/*
 * Starts the main window on prepared sequence folders and checks how it loads them. The title
 * counts the sequences loaded, as 2D, 3D or 4D. With no sequences, four demo files are written and
 * loaded. Reload reads the folder again, and cleaning the folder or exiting only acts when the
 * confirmation is answered Yes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsTheSequenceFilesAndDrawsTheMatrixOfTheFirstTwo()
        {
            // Letters are upper-cased; spaces and line breaks are dropped.
            using (Workspace ws = new Workspace("a.seq", "acd a\n", "b.seq", "CADCW"))
            {
                Assert.Equal("dotPicker (2D Sequence Space)", ws.Wnd.Text);
                Assert.Empty(ws.Messages);
                // Start creates every working subfolder, even those this test does not use.
                foreach (string dir in new[] { "Sequences", "Reports_2D", "Reports_nD", "Col_Params", "Rot_Params" })
                {
                    Assert.True(Directory.Exists(Path.Combine(ws.Dir, dir)), dir);
                }
                // "acd a\n" becomes ACDA, the 4 columns, and CADCW gives the 5 rows. Row A is red
                // at columns 0 and 3, and the W row has no match at all.
                Assert.Equal(new[] { "WRWW", "RWWR", "WWRW", "WRWW", "WWWW" }, Workspace.Cells(ws.Get<PictureBox>("pictureBox1").Image));
                Assert.True(ws.Get<ToolStripMenuItem>("displayAsTextToolStripMenuItem1").Available);
            }
        }

        [Fact]
        public void StartInAnEmptyFolderWritesAndLoadsTheDemoSequences()
        {
            using (Workspace ws = new Workspace())
            {
                Assert.Equal(new[] { "The squash seed sequences have been loaded" }, ws.Messages);
                Assert.Equal("dotPicker (4D Sequence Space)", ws.Wnd.Text);
                Assert.Equal(Workspace.MCoTI_II, ws.Read("Sequences", "MCoTI-II.seq"));
                // Ordinal order fixes the expected list whatever order the file system returns.
                Assert.Equal(new[] { "CMTI-I.seq", "CMTI-III.seq", "EETI-II.seq", "MCoTI-II.seq" }, Directory.GetFiles(Path.Combine(ws.Dir, "Sequences")).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));
                // The first two demo files by name, CMTI-I and CMTI-III, set the width and height.
                Assert.Equal(Workspace.CMTI_I.Length, ws.Get<PictureBox>("pictureBox1").Image.Width);
                Assert.Equal(Workspace.CMTI_III.Length, ws.Get<PictureBox>("pictureBox1").Image.Height);
            }
        }

        [Fact]
        public void ReloadReadsTheFolderAgainAndCleaningItLoadsTheDemo()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                // "0.seq" sorts before a.seq, so after the reload it becomes the first sequence
                // and the image is 2 wide.
                File.WriteAllText(Path.Combine(ws.Dir, "Sequences", "0.seq"), "WY");
                ws.Click("reloadSequencesToolStripMenuItem_Click");
                Assert.Equal("dotPicker (3D Sequence Space)", ws.Wnd.Text);
                Assert.Equal(2, ws.Get<PictureBox>("pictureBox1").Image.Width);

                // Answering No leaves the folder untouched. Yes deletes the sequences and loads
                // the demo set as a fresh start would.
                ws.Answer = DialogResult.No;
                ws.Click("cleanWorkDirectoryToolStripMenuItem_Click");
                Assert.True(File.Exists(Path.Combine(ws.Dir, "Sequences", "a.seq")));

                ws.Answer = DialogResult.Yes;
                ws.Click("cleanWorkDirectoryToolStripMenuItem_Click");
                Assert.False(File.Exists(Path.Combine(ws.Dir, "Sequences", "a.seq")));
                Assert.Equal("dotPicker (4D Sequence Space)", ws.Wnd.Text);
                Assert.Equal("The squash seed sequences have been loaded", ws.Messages.Last());
                Assert.Equal(Keys.F8, ws.Get<ToolStripMenuItem>("cleanWorkDirectoryToolStripMenuItem").ShortcutKeys);
            }
        }

        [Fact]
        public void ExitClosesOnlyWhenTheUserAnswersYes()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                // No only shows the question: isExit stays false and the window stays open.
                ws.Answer = DialogResult.No;
                ws.Click("exitToolStripMenuItem_Click");
                Assert.Equal("Do you really want to exit?", ws.Messages.Last());
                Assert.False(ws.Get<bool>("isExit"));
                Assert.False(ws.Wnd.IsDisposed);

                ws.Answer = DialogResult.Yes;
                ws.Click("exitToolStripMenuItem_Click");
                Assert.True(ws.Get<bool>("isExit"));
            }
        }
    }
}
