/*
 * Checks the choice-sequences dialog opened from the main window. It lists each loaded sequence as
 * its file name, a tab and its residues. Cancel leaves the selection and the matrix as they were,
 * while OK with the first sequence unchecked makes the next two chosen sequences the axes of the
 * redrawn matrix.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class ChooseSequencesTests
    {
        [Fact]
        public void CancelKeepsTheChoiceAndOkRedrawsTheMatrixOfTheFirstTwoChosen()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDEF", "b.seq", "GHI", "c.seq", "KLMNPQ"))
            {
                string[] items = null;
                ws.OnForm = form =>
                {
                    CheckedListBox list = Workspace.Get<CheckedListBox>(form, "checkedListBox1");
                    items = list.Items.Cast<string>().ToArray();
                    list.SetItemChecked(0, false);
                    Workspace.Get<Button>(form, "button2").PerformClick();
                };
                ws.Click("choiceSequencesToolStripMenuItem_Click");
                Assert.Equal(new[] { "a.seq\tACDEF", "b.seq\tGHI", "c.seq\tKLMNPQ" }, items);
                Assert.True(ws.Get<bool[]>("selInputSequences")[0]);
                // Width 5 is the length of ACDEF, so the first sequence is still on the horizontal
                // axis.
                Assert.Equal(5, ws.Get<PictureBox>("pictureBox1").Image.Width);

                ws.OnForm = form =>
                {
                    Workspace.Get<CheckedListBox>(form, "checkedListBox1").SetItemChecked(0, false);
                    Workspace.Get<Button>(form, "button1").PerformClick();
                };
                ws.ClickNode("NodeA1");
                Assert.Equal(new[] { false, true, true }, ws.Get<bool[]>("selInputSequences").Take(3));
                // The matrix takes its width from GHI (3) and its height from KLMNPQ (6), and
                // currentDimension is expected to be 2 for the two chosen sequences.
                Assert.Equal(new System.Drawing.Size(3, 6), ws.Get<PictureBox>("pictureBox1").Image.Size);
                Assert.Equal(2, ws.Get<int>("currentDimension"));
            }
        }
    }
}
