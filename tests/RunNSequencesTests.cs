/*
 * Checks the nD run on the four demo sequences and the steps it is built from. These steps are:
 * adding identity fragments found on a dot matrix together with coordinates in each sequence,
 * judging fragments random, and locating fragments in each sequence. Coordinates are kept in
 * arrays indexed by sequence, then 0 for begin or 1 for end, then fragment. In a fragment string,
 * '-' marks a column whose residue is not kept.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class RunNSequencesTests
    {
        [Fact]
        public void RunOnTheFourDemoSequencesListsFragmentsLocatedInEachOfThem()
        {
            // The parameterless Workspace loads the four demo sequences named in the report_add
            // line below.
            using (Workspace ws = new Workspace())
            {
                ws.Click("runToolStripMenuItem_Click");
                string report = ws.Read("Reports_nD", "report_nD.txt");
                // report_nD.txt and report_nD#1.txt must hold the same text.
                Assert.Equal(report, ws.Read("Reports_nD", "report_nD#1.txt"));
                string[] sequences = { Workspace.CMTI_I, Workspace.CMTI_III, Workspace.EETI_II, Workspace.MCoTI_II };
                // The groups of each fragment line give the begins, the ends and the fragment
                // string.
                Match[] fragments = Regex.Matches(report, @"^#\d+\t\( ([\d ]+) \)\t\( ([\d ]+) \)\t(\S+)$", RegexOptions.Multiline).Cast<Match>().ToArray();
                Assert.Contains(fragments, f => f.Groups[3].Value == "CP-IL--C--DSDC---C-C---G-CG");
                foreach (Match fragment in fragments)
                {
                    int[] begins = fragment.Groups[1].Value.Split(' ').Select(int.Parse).ToArray();
                    int[] ends = fragment.Groups[2].Value.Split(' ').Select(int.Parse).ToArray();
                    string letters = fragment.Groups[3].Value;
                    for (int d = 0; d < 4; d++)
                    {
                        // Ends are inclusive, so each piece is end - begin + 1 long and must match
                        // the fragment letter by letter, with '-' matching anything.
                        string piece = sequences[d].Substring(begins[d], ends[d] - begins[d] + 1);
                        Assert.Equal(letters.Length, piece.Length);
                        Assert.All(Enumerable.Range(0, letters.Length), i => Assert.True(letters[i] == '-' || letters[i] == piece[i]));
                    }
                }
                // The last line of report_add.txt joins the names with " ; " and gives the number
                // of fragments.
                Assert.Equal("CMTI-I.seq ; CMTI-III.seq ; EETI-II.seq ; MCoTI-II.seq  \t=  \t" + fragments.Length, File.ReadAllLines(Path.Combine(ws.Dir, "Reports_nD", "report_add.txt")).Last());
                Assert.True(ws.Get<bool>("isRecomputedResultDotMatrix"));
                // With cleaned matrices unchecked, no images starting with 3_ are written.
                Assert.Empty(Directory.GetFiles(Path.Combine(ws.Dir, "Reports_nD"), "3_*"));

                ws.ClickNode("NodeC1");
                Assert.Equal(report, ws.Viewed);

                // Checking cleaned matrices makes the next run also save images such as these two.
                ws.Get<ToolStripMenuItem>("cleanedmatricesToolStripMenuItem").Checked = true;
                ws.Click("runToolStripMenuItem_Click");
                Assert.True(File.Exists(Path.Combine(ws.Dir, "Reports_nD", "3_1_dotMatrix_5_final.png")));
                Assert.True(File.Exists(Path.Combine(ws.Dir, "Reports_nD", "4_1_dotMatrix_2_identityFragments.png")));
            }
        }

        /// <summary>
        /// Draws a white bitmap with a red diagonal of length pixels starting at (x, y). SetPixel
        /// throws past the edge, so x + length must not exceed width and y + length must not exceed
        /// height.
        /// </summary>
        static Bitmap Diagonal(int width, int height, int x, int y, int length)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            for (int i = 0; i < length; i++)
            {
                bitmap.SetPixel(x + i, y + i, Color.Red);
            }
            return bitmap;
        }

        [Fact]
        public void NewFragmentsInheritTheParentsCoordinatesInTheUpperAndLowerPasses()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                // The parent fragment ACDEF lies at 5..9 in sequence 1 and at 7..11 in sequence 2.
                int[,,] parent = new int[3, 2, 1000];
                parent[0, 0, 0] = 5; parent[0, 1, 0] = 9; parent[1, 0, 0] = 7; parent[1, 1, 0] = 11;
                int[,,] found = new int[3, 2, 1000];
                string[] fragments = new string[1000];

                // Upper pass: ACDEF starts at 2 in the third sequence WWACDEF.
                Assert.Equal(1, ws.Call("AddIdentityFragments", Diagonal(7, 5, 2, 0, 5), "WWACDEF", "ACDEF", fragments, parent, found, 0, 0, 3, 0));
                Assert.Equal("ACDEF", fragments[0]);
                // The diagonal covers all of ACDEF, so the parent's begins and ends are copied
                // unchanged, and the third sequence gets 2..6 from x.
                Assert.Equal(new[] { 5, 9, 7, 11, 2, 6 }, new[] { found[0, 0, 0], found[0, 1, 0], found[1, 0, 0], found[1, 1, 0], found[2, 0, 0], found[2, 1, 0] });

                // Lower pass: CDEF, 1..4 of the parent, starts at 0 in CDEFG; that begin is taken from y (1) and
                // the ends are pulled back by 5 - 4.
                Assert.Equal(2, ws.Call("AddIdentityFragments", Diagonal(5, 5, 0, 1, 4), "CDEFG", "ACDEF", fragments, parent, found, 1, 0, 3, 0));
                Assert.Equal("CDEF", fragments[1]);
                // Begins 5 and 7 become 6 and 8, and ends 9 and 11 become 8 and 10.
                Assert.Equal(new[] { 6, 8, 8, 10, 1, 4 }, new[] { found[0, 0, 1], found[0, 1, 1], found[1, 0, 1], found[1, 1, 1], found[2, 0, 1], found[2, 1, 1] });

                // A fragment of fewer than three residues is random and not added.
                Assert.Equal(0, ws.Call("AddIdentityFragments", Diagonal(5, 5, 0, 0, 2), "ACGGG", "ACWWW", fragments, parent, found, 0, 0, 3, 0));
                Assert.True((bool)ws.Call("randomIdentityFragment", "A---------C-D"));
                Assert.False((bool)ws.Call("randomIdentityFragment", "A-CD"));
            }
        }

        [Fact]
        public void LocatingFragmentsSearchesLeftwardAndMarksEachMiss()
        {
            using (Workspace ws = new Workspace("a.seq", "ACDE", "b.seq", "ACD"))
            {
                string[] sequences = { "GGGGGGCDEFGG", "GGGGGGGGCDEFG", "CDEFG" };
                string[] fragments = { "C-EF", "A-D" };
                int[,,] coordinates = new int[3, 2, 2];
                // The loop fills only the begins, for sequence i % 3 of fragment i / 3: fragment 0
                // starts at 6, 8 and 1, and fragment 1 at 0, 0 and 3.
                int[] begins = { 6, 8, 1, 0, 0, 3 };
                for (int i = 0; i < 6; i++)
                {
                    coordinates[i % 3, 0, i / 3] = begins[i];
                }
                // C-EF is found at its given begins in the first two sequences. In CDEFG it is
                // found one place left of the given 1, at 0. Each end is begin + 3, for its four
                // letters.
                ws.Call("chkIdentityFragments", coordinates, fragments, 2, sequences, 3);
                Assert.Equal(new[] { 6, 9, 8, 11, 0, 3 }, new[] { coordinates[0, 0, 0], coordinates[0, 1, 0], coordinates[1, 0, 0], coordinates[1, 1, 0], coordinates[2, 0, 0], coordinates[2, 1, 0] });
                // A-D is found in none of the three sequences, so one '$' is added for each.
                Assert.Equal(new[] { "C-EF", "A-D$$$" }, fragments);
                // chkIdentityFragment holds for fragment 0 while all its coordinates are set, and
                // fails once an end is -1.
                Assert.True((bool)ws.Call("chkIdentityFragment", 0, coordinates, 3));
                coordinates[2, 1, 0] = -1;
                Assert.False((bool)ws.Call("chkIdentityFragment", 0, coordinates, 3));
            }
        }
    }
}
