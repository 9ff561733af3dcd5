using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ns_dotPicker {
	/// <summary>
	/// The per-diagonal rows of the last two-sequence run beside its final dot matrix.
	/// </summary>
	public partial class mDiagonalParameters : Form {

		/// <summary>
		/// Creates a new mDiagonalParameters object.
		/// </summary>
		public mDiagonalParameters() {

			InitializeComponent();
		}

		/// <summary>
		/// Shows the matrix read from the file, or the picture box's image when the file can't be
		/// read.
		/// </summary>
		public void setDotMatrix(PictureBox pictureBox, string programDirectory, string reportsDir, string fileName) {
			try {
				using(FileStream diskFile=new FileStream(Path.Combine(programDirectory, reportsDir, fileName), FileMode.Open, FileAccess.Read)) {
					pictureBox1.Image=new Bitmap(new Bitmap(diskFile));
				}
			}
			catch {
				pictureBox1.Image=pictureBox.Image;
			}
		}
	}
}
