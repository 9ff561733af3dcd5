using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ns_dotPicker {
	/// <summary>
	/// The two sequences of the last run and its dot matrices, one at a time.
	/// </summary>
	public partial class mReports : Form {
		private string programDirectory=null;
		private string reportsDir=null;

		/// <summary>
		/// Creates a new mReports object.
		/// </summary>
		/// <param name="mainWnd">the parent MainWnd object.</param>
		public mReports(MainWnd mainWnd, string programDirectory, string reportsDir, string sequenceX, string sequenceY) {

			InitializeComponent();

			this.programDirectory=programDirectory;
			this.reportsDir=reportsDir;
			textBox1.Text=sequenceX+"\r\n"+sequenceY;
			listBox1.Items.AddRange(mainWnd.reportDotMatrices);
			// The final matrix is shown first.
			listBox1.SelectedIndex=listBox1.Items.Count-1;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				using(FileStream diskFile=new FileStream(Path.Combine(programDirectory, reportsDir, (string)listBox1.SelectedItem), FileMode.Open, FileAccess.Read)) {
					pictureBox1.Image=new Bitmap(new Bitmap(diskFile));
				}
			}
			catch {
				pictureBox1.Image=null;
			}
		}
	}
}
