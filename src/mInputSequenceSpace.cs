using System;
using System.Windows.Forms;

namespace ns_dotPicker {
	/// <summary>
	/// The choice of the sequences to compare: one check box per loaded sequence.
	/// </summary>
	public partial class mInputSequenceSpace : Form {
		private bool[] selected=null;

		/// <summary>
		/// Creates a new mInputSequenceSpace object. OK writes the choice into selected in place;
		/// Cancel leaves it as it was.
		/// </summary>
		/// <param name="mainWnd">the parent MainWnd object.</param>
		public mInputSequenceSpace(MainWnd mainWnd, string[] fileNames, string[] sequences, bool[] selected, int dimension, int maxSequenceNumber) {

			InitializeComponent();

			this.selected=selected;
			for(int i=0;i<dimension;i++) {
				checkedListBox1.Items.Add(fileNames[i]+"\t"+sequences[i], selected[i]);
			}
		}

		private void button1_Click(object sender, EventArgs e) {
			for(int i=0;i<checkedListBox1.Items.Count;i++) {
				selected[i]=checkedListBox1.GetItemChecked(i);
			}
		}
	}
}
