/*
 * Drives the SH analyser form opened from the main menu. A callback assigned to OnForm before the
 * click sets the window and threshold controls, records the Pan label after each change, applies
 * the values and closes the form. The test then checks that the next run's report uses the applied
 * values and that the form shows them when it opens again.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ns_dotPicker.Tests
{
    public class SHAnalyserTests
    {
        [Fact]
        public void AnalyserShowsThePanOfItsInputsAndApplyChangesTheNextRun()
        {
            using (Workspace ws = new Workspace("CMTI-I.seq", Workspace.CMTI_I, "EETI-II.seq", Workspace.EETI_II))
            {
                mSHAnalyser analyser = ws.Wnd.shAnalyser;
                string[] shown = new string[4];
                decimal clampedThreshold = 0;
                // Assigned before the click so it runs on the form that click opens, while that
                // form is still live.
                ws.OnForm = form =>
                {
                    NumericUpDown window = Workspace.Get<NumericUpDown>(form, "numericUpDown1");
                    NumericUpDown threshold = Workspace.Get<NumericUpDown>(form, "numericUpDown2");
                    Label pan = Workspace.Get<Label>(form, "label3");
                    shown[0] = pan.Text;
                    window.Value = 12;
                    shown[1] = pan.Text;
                    threshold.Value = 8;
                    shown[2] = pan.Text;
                    // Shrinking the window to 6 pulls the threshold of 8 down to 6, because the
                    // threshold never exceeds the window; the label then shows Pan(0.05, 6, 6).
                    window.Value = 6;
                    clampedThreshold = threshold.Value;
                    shown[3] = pan.Text;
                    // The values are restored to 12 and 8 before button1 applies them, so the
                    // clamp does not leak into the run.
                    window.Value = 12;
                    threshold.Value = 8;
                    Workspace.Get<Button>(form, "button1").PerformClick();
                    form.Close();
                };
                ws.Click("sHAnalyserToolStripMenuItem_Click");
                // The first label shows the defaults, window 10 and threshold 7.
                Assert.Equal(new[] { "Pan = " + analyser.compute_Pan(0.05, 10, 7), "Pan = " + analyser.compute_Pan(0.05, 12, 7), "Pan = " + analyser.compute_Pan(0.05, 12, 8), "Pan = " + analyser.compute_Pan(0.05, 6, 6) }, shown);
                Assert.Equal(6, clampedThreshold);

                ws.Click("runToolStripMenuItem_Click");
                string report = ws.Read("Reports_2D", "report_2D.txt");
                Assert.Contains("Window size: 12\n", report);
                Assert.Contains("Identity threshold: 8\n", report);

                // The analyser opens again with the values in use.
                ws.OnForm = form =>
                {
                    shown[0] = Workspace.Get<Label>(form, "label3").Text;
                    form.Close();
                };
                ws.Click("sHAnalyserToolStripMenuItem_Click");
                Assert.Equal("Pan = " + analyser.compute_Pan(0.05, 12, 8), shown[0]);
            }
        }
    }
}
