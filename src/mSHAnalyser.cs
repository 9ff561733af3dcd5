using System;
using System.Windows.Forms;

namespace ns_dotPicker {
	/// <summary>
	/// Semihomology analyser: the chance probability of identities in a window.
	/// </summary>
	public partial class mSHAnalyser : Form {
		private MainWnd mainWnd=null;

		/// <summary>
		/// Creates a new mSHAnalyser object.
		/// </summary>
		/// <param name="mainWnd">the parent MainWnd object.</param>
		public mSHAnalyser(MainWnd mainWnd, string programDirectory) {

			InitializeComponent();

			this.mainWnd=mainWnd;
		}

		/// <summary>
		/// Shows the given window size and identity threshold with their probability.
		/// </summary>
		public void setParameters(int windowSize, int identityThreshold) {
			numericUpDown1.Value=windowSize;
			numericUpDown2.Value=Math.Min(identityThreshold, windowSize);
			showProbability();
		}

		/// <summary>
		/// The chance that at least n of length cells match when each matches with probability x
		/// (the binomial upper tail). It is 1 for n of 0 or less and 0 for n above length. The terms
		/// are summed from the tail that lies away from the mean, so each next term is smaller and
		/// long lengths neither overflow nor underflow.
		/// </summary>
		public double compute_Pan(double x, int length, int n) {
			if(n<=0) {
				return 1.0;
			}
			if(n>length) {
				return 0.0;
			}
			bool upperTail=(n>length*x);
			int k=upperTail ? n : n-1;
			double logFirstTerm=logFactorial(length)-logFactorial(k)-logFactorial(length-k)+k*Math.Log(x)+(length-k)*Math.Log(1.0-x);
			double sum=0.0;
			double term=1.0;
			if(upperTail) {
				for(int i=k;i<=length;i++) {
					sum+=term;
					term*=(double)(length-i)/(i+1)*x/(1.0-x);
				}
			}
			else {
				for(int i=k;i>=0;i--) {
					sum+=term;
					term*=(double)i/(length-i+1)*(1.0-x)/x;
				}
			}
			double tail=Math.Exp(logFirstTerm+Math.Log(sum));
			return upperTail ? tail : 1.0-tail;
		}

		/// <summary>
		/// The chance probability of a diagonal span of n cells holding the given points.
		/// </summary>
		public double computeDiagonal_Pan(double x, int n, int points, int pointsR, int pointsW, int pointsY, int pointsG, int pointsB) {
			return compute_Pan(x, n, points);
		}

		private static double logFactorial(int n) {
			double ret=0.0;
			for(int i=2;i<=n;i++) {
				ret+=Math.Log(i);
			}
			return ret;
		}

		/// <summary>
		/// The threshold is kept not above the window.
		/// </summary>
		private void showProbability() {
			numericUpDown2.Maximum=numericUpDown1.Value;
			label3.Text="Pan = "+Convert.ToString(compute_Pan(mainWnd.xValue, (int)numericUpDown1.Value, (int)numericUpDown2.Value));
		}

		private void numericUpDown_ValueChanged(object sender, EventArgs e) {
			showProbability();
		}

		private void button1_Click(object sender, EventArgs e) {
			mainWnd.setCorrectedParameters((int)numericUpDown1.Value, (int)numericUpDown2.Value);
		}
	}
}
