/*
 * Loads a multi-sequence report, by default Reports_nD\report_nD#1.txt, shows its sequences and
 * identity fragments, and on Run writes report_nD_full.txt by re-examining the fragments under
 * orderings of up to ten of the sequences. openReport parses the report in fixed sections and
 * fills the form's sequence and fragment arrays, which makeFullReport later reads.
 * openReportStatus records whether the last open succeeded and gates every run. makeFullReport
 * walks ten nested index loops, copies sequences and fragment coordinates into the work arrays in
 * each ordering, leaves conversion, Pan and merging to MainWnd, and appends a block for each
 * ordering MainWnd accepts. The run keeps the window alive with Application.DoEvents so the Break
 * button can set isBreak, and the current directory is switched to Reports_nD and back around the
 * dialog and the viewer.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ns_dotPicker {
	/// <summary>
	/// n-dimensional (ordered-sequences) semihomology report creator.
	/// </summary>
	public partial class mSHReportCreator : Form {
		/// <summary>
		/// The capacity taken from MainWnd sizes every sequence and fragment array; during parsing
		/// an index past this limit throws inside a section's try, and that section's read loop
		/// stops there, so further entries are dropped.
		/// </summary>
		static int maxMem=MainWnd.maxMem;
		static int maxSequencesNumber=maxMem;
		static int maxIdentityNumber=maxMem;

		private MainWnd mainWnd=null;

		private string programDirectory=null;
		private bool automatically=false;

		/// <summary>
		/// dimension is the number of sequences read from the report and
		/// reportIdentityFragmentsCount the number of fragments; both are reset to 0 at each
		/// accepted open.
		/// </summary>
		private int dimension=0;
		private int reportIdentityFragmentsCount=0;

		/// <summary>
		/// Parallel arrays indexed by sequence number 0..dimension-1, in the order the report lists
		/// them.
		/// </summary>
		private string[] reportSequencesSpace=new string[maxSequencesNumber];
		private string[] reportSequencesSpaceFileName=new string[maxSequencesNumber];

		/// <summary>
		/// Per-fragment arrays: begin and end hold space-separated character positions, one per
		/// sequence, and joint holds the matching substrings separated by single spaces.
		/// </summary>
		private string[] reportBeginIdentityFragments=new string[maxIdentityNumber];
		private string[] reportEndIdentityFragments=new string[maxIdentityNumber];
		private string[] reportJointIdentityFragments=new string[maxIdentityNumber];

		/// <summary>
		/// Work copies rewritten for each ordering in makeFullReport; slot l holds the data of
		/// sequence mainI[l].
		/// </summary>
		private string[] reportWorkSequencesSpace=new string[maxSequencesNumber];
		private string[] reportWorkSequencesSpaceFileName=new string[maxSequencesNumber];
		private string[] reportWorkBeginIdentityFragments=new string[maxIdentityNumber];
		private string[] reportWorkEndIdentityFragments=new string[maxIdentityNumber];
		private string[] reportWorkJointIdentityFragments=new string[maxIdentityNumber];

		private string[] reportIdentityFragments=new string[maxIdentityNumber];
		private string[] reportMergedIdentityFragments=new string[maxIdentityNumber];
		/// <summary>
		/// Semihomology fragments are refilled for every ordering, and the information array holds
		/// the text line per fragment that goes into the full report.
		/// </summary>
		private string[] reportSemihomologyIdentityFragments=new string[maxIdentityNumber];
		private string[] reportIdentityFragmentsInformation=new string[maxIdentityNumber];
		/// <summary>
		/// Receives the eight lines after "- Parameters -" in the report; they are passed to
		/// MainWnd.writeLegend when the full report is written.
		/// </summary>
		private string[] reportParametersInfo=new string[15];

		/// <summary>
		/// True only after the last openReport succeeded, or after a cancelled dialog that kept an
		/// earlier success; runs refuse to start otherwise.
		/// </summary>
		private bool openReportStatus=false;
		/// <summary>
		/// mainI is the current index tuple of the nested loops in makeFullReport and mainITo their
		/// exclusive upper bounds; only the first ten entries are used.
		/// </summary>
		private int[] mainI=new int[100];
		private int[] mainITo=new int[100];

		/// <summary>
		/// isBreak is set by the Break button and polled in the innermost loop; isProcessRunning is
		/// true while the full report file is open and decides whether a failure is logged to
		/// err.txt.
		/// </summary>
		private bool isBreak=false;
		private bool isProcessRunning=false;

		/// <summary>
		/// Creates a new mSHReportCreator object.
		/// </summary>
		/// <param name="mainWnd">the parent MainWnd object.</param>
		public mSHReportCreator(MainWnd mainWnd, string programDirectory, bool automatically) {
			
			InitializeComponent();

			this.mainWnd=mainWnd;
			this.programDirectory=programDirectory;
			// With automatically set, loading opens the default report, runs the full report
			// without completion or error boxes, and closes the form.
			this.automatically=automatically;
		}

		/// <summary>
		/// Entry point for Run and for automatic mode. The previous err.txt is deleted first so
		/// that a file left afterwards belongs to this run; a missing file or a failed delete is
		/// ignored.
		/// </summary>
		private void runMakeFullReport() {
			if(!openReportStatus) { 
				MessageBox.Show(this,"Please open the input report","Information", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			else {
				try {

					try {
						File.Delete(programDirectory+"\\Reports_nD\\err.txt");
					}
					catch {
					}

					makeFullReport();
				}
				catch(Exception err) {
					// The error is logged only if makeFullReport got as far as opening its output
					// file. The buttons are reset here because the reset at the end of
					// makeFullReport is skipped when it throws.
					if(isProcessRunning) {
						try {
							StreamWriter sw_Err=new StreamWriter(programDirectory+"\\Reports_nD\\err.txt");
							sw_Err.WriteLine(mainWnd.getError(err));
							sw_Err.Flush();
							sw_Err.Close();
						}
						catch {
						}
					}
					if(!automatically) {
						MessageBox.Show(this,"The full report error: "+mainWnd.getError(err),"Error",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					button2.Visible=false;
					button1.Text="Run";
					button1.Enabled=true;
					isProcessRunning=false;
				}
			}
		}

		private void mSHReportCreator_Load(object sender, EventArgs e) {

			// The form is shown and pumped before parsing so the window appears while the default
			// report is read; reading errors caught by openReport's outer handler are not shown on
			// this path, though its format checks still show message boxes.
			this.Visible=true;
			this.Activate();
			Application.DoEvents();

			openReportStatus=openReport(false);
			Application.DoEvents();

			if(automatically) {
				if(openReportStatus) {
					runMakeFullReport();
				}
				// In automatic mode the form closes even when the report failed to open;
				// FormClosing lets it through because its busy check is skipped in this mode.
				this.Close();
			}
		}

		/// <summary>
		/// For each of the first dimension sequences, copies the characters from its begin to its
		/// end position inclusive and joins the pieces with single spaces. Example: sequences
		/// "ACGT" and "TTGA" with begins "1 0" and ends "2 1" give "CG TT". An end below its begin
		/// gives an empty piece. Returns false, leaving the ref value untouched, when a coordinate
		/// is missing, not a number or outside its sequence.
		/// </summary>
		private bool cordinates2JointIdentityFragment(string[] reportSequencesSpace, string reportBeginIdentityFragment, string reportEndIdentityFragment, int dimension, ref string reportJointIdentityFragment) {
			StringBuilder jointIdentityFragment=new StringBuilder("");
			string[] reportBeginIdentityFragmentSpaceBased=reportBeginIdentityFragment.Split(new Char[]{' '});
			string[] reportEndIdentityFragmentSpaceBased=reportEndIdentityFragment.Split(new Char[]{' '});

			try {
				int beginPosition;
				int endPosition;
				string sequence;
				for(int dimensionStep=0; dimensionStep<dimension; dimensionStep++) { 
					if(dimensionStep>0) {
						jointIdentityFragment.Append(' ');
					}
					beginPosition=Convert.ToInt32(reportBeginIdentityFragmentSpaceBased[dimensionStep]);
					endPosition=Convert.ToInt32(reportEndIdentityFragmentSpaceBased[dimensionStep]);
					sequence=reportSequencesSpace[dimensionStep];
					for(int position=beginPosition; position<=endPosition; position++) {
						jointIdentityFragment.Append(sequence[position]);
					}
				}
				reportJointIdentityFragment=jointIdentityFragment.ToString();
			}
			catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Parses the report in order: the legend's parameter block, the "=&gt;" header after a
		/// line of '#', the file names up to a blank line, the '&gt;' ruler line, the sequences up
		/// to a blank line, and the fragment lines up to a blank or malformed line. A failed check
		/// shows an error, re-enables Run and returns false; on success both boxes are filled and
		/// the joint fragments are built. Arrays are overwritten in place, so entries past the new
		/// counts can still hold an earlier report's data.
		/// </summary>
		private bool openReport(bool askForFileName) {
			string[] reportIdentityFragmentsInformation=new string[maxIdentityNumber];

			StreamReader sr=null;

			string ln;
			string fileName;
			int nn;
			bool infoExists=false;
			char[] separator={'(',' ',')'};

			// Reports_nD is the current directory while the dialog is shown. It is set back to
			// programDirectory on cancel and before the file is read. A cancel keeps the report
			// already open.
			System.IO.Directory.SetCurrentDirectory(programDirectory+"\\Reports_nD");
			if(askForFileName) {
				DialogResult result=openFileDialog1.ShowDialog();
				if(result.Equals(DialogResult.Cancel)) {
					System.IO.Directory.SetCurrentDirectory(programDirectory);
					return openReportStatus;
				}
			}

			// Clearing and zeroing happen only once the dialog is accepted; Run stays disabled
			// while parsing, which also blocks an interactive close.
			textBox1.Clear();
			textBox2.Clear();
			dimension=0;
			reportIdentityFragmentsCount=0;
			button1.Enabled=false;

			try {
				System.IO.Directory.SetCurrentDirectory(programDirectory);

				if(askForFileName) {
					fileName=openFileDialog1.FileName;
				}
				else {
					fileName=programDirectory+"\\Reports_nD\\report_nD#1.txt";
				}
				// The name check only warns; parsing goes on with whatever file was chosen.
				if(!fileName.EndsWith("report_nD#1.txt")) {
					MessageBox.Show(this,"Probably wrong file\n(If so, please open the report_nD#1.txt file)","Warning",
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}

				sr=new StreamReader(fileName);

				while(!sr.EndOfStream) {
					ln=sr.ReadLine();

					// The parameter block is expected as the ninth line after the legend marker;
					// if that line is something else the scan goes on looking for another marker.
					// If the file ends first, ReadLine returns null and the Length check throws
					// into the outer handler.
					if(ln.Length>0 && ln.Equals("--- Legend ---")) {
						try {
							for(nn=0;nn<9;nn++) {
								ln=sr.ReadLine();
							}
						}
						catch {
							break;
						}

						if(ln.Length>0 && ln.Equals("- Parameters -")) {
							try {
								for(nn=0;nn<8;nn++) {
									reportParametersInfo[nn]=sr.ReadLine();
								}
								// The line after the eight parameters is read and discarded.
								ln=sr.ReadLine();
							}
							catch {
								break;
							}

							
							infoExists=true;
							break;
						}
					}
				}

				if(!infoExists) {
					MessageBox.Show(this,"The Report format error (*)","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}

				infoExists=false;
				while(!sr.EndOfStream) {
					ln=sr.ReadLine();

					// The first line of '#' must be followed at once by a line starting with "=>";
					// otherwise the scan stops and format error (**) follows.
					if(ln.Length>0 && ln.Equals("#####################################################################################")) {
						if(sr.EndOfStream) {
							break;
						}
						ln=sr.ReadLine();
						if(ln.Length<=1) {
							break;
						}
						if(!ln[0].Equals('=')) {
							break;
						}
						if(!ln[1].Equals('>')) {
							break;
						}

						infoExists=true;
						break;
					}
				}

				if(!infoExists) {
					MessageBox.Show(this,"The Report format error (**)","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}

				// Each file-name line is tab-separated with the name in its second field; a line
				// without a tab ends the list, and the number of names read becomes the dimension.
				while(!sr.EndOfStream) {
					ln=sr.ReadLine();
					if(ln.Length==0) {
						break;
					}
					string[] ss=ln.Split(new Char[]{'\t'});
					try {
						reportSequencesSpaceFileName[dimension]=ss[1];
						dimension=dimension+1;
					}
					catch {
						break;
					}
				
				}
				if(dimension==0) {
					MessageBox.Show(this,"The sequences file names reading error","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}

				infoExists=false;
				// Skips ahead to the ruler line starting with '>', after which the sequences
				// follow.
				while(!sr.EndOfStream) {
					ln=sr.ReadLine();
					if(ln.Length>0) {
						if(ln[0].Equals('>')) {
							infoExists=true;
							break;
						}
					}
				}
				if(!infoExists) {
					MessageBox.Show(this,"The Report format error (***)","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}

				nn=0;
				// Sequence lines use the same tab layout, and their count must equal the file-name
				// count.
				while(!sr.EndOfStream) {
					ln=sr.ReadLine();
					if(ln.Length==0) {
						break;
					}
					string[] ss=ln.Split(new Char[]{'\t'});
					try {
						reportSequencesSpace[nn]=ss[1];
						nn=nn+1;
					}
					catch {
						break;
					}
				}
					
				if(nn==0) {
					MessageBox.Show(this,"The Sequences reading error","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}
				if(dimension!=nn) {
					MessageBox.Show(this,"File name count <> sequences count","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}

				nn=0;
				while(!sr.EndOfStream) {
					ln=sr.ReadLine();
					if(ln.Length==0) {
						break;
					}
					// A fragment line needs four tab fields: label, begin coordinates, end
					// coordinates and fragment text. Coordinates such as "(3 7 12)" are split on
					// parentheses and spaces and only tokens that parse as integers are kept, so
					// the empty tokens drop out and "3 7 12" is stored. A line with fewer fields
					// ends the list.
					string[] ss=ln.Split(new Char[]{'\t'});
					try {
						string[] beginTokens=ss[1].Split(separator);
						string[] endTokens=ss[2].Split(separator);
						string[] fragmentTokens=ss[3].Split(separator);

						reportBeginIdentityFragments[reportIdentityFragmentsCount]="";
						bool must=false;
						for(int i=0;i<beginTokens.Length;i++) {
							try {
								int bi=Convert.ToInt32(beginTokens[i]);
								if(must) {
									reportBeginIdentityFragments[reportIdentityFragmentsCount]+=" ";
								}
								reportBeginIdentityFragments[reportIdentityFragmentsCount]+=bi.ToString();
								must=true;
							}
							catch {
							}
						}

						reportEndIdentityFragments[reportIdentityFragmentsCount]="";
						must=false;
						for(int i=0;i<endTokens.Length;i++) {
							try {
								int ei=Convert.ToInt32(endTokens[i]);
								if(must) {
									reportEndIdentityFragments[reportIdentityFragmentsCount]+=" ";
								}
								reportEndIdentityFragments[reportIdentityFragmentsCount]+=ei.ToString();
								must=true;
							}
							catch {
							}
						}
						
						reportIdentityFragmentsInformation[reportIdentityFragmentsCount]=fragmentTokens[0];
						reportIdentityFragmentsCount=reportIdentityFragmentsCount+1;

					}
					catch {
						break;
					}
				}
				if(reportIdentityFragmentsCount==0) {
					MessageBox.Show(this,"The Identity fragments have not been found","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					sr.Close();
					button1.Enabled=true;
					return false;
				}

				sr.Close();

			}
			catch(Exception err) {
				textBox1.Clear();
				textBox2.Clear();
				if(askForFileName) {
					MessageBox.Show(this,"The Report reading error: "+ mainWnd.getError(err),"Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				try { 
					sr.Close();
				}
				catch {
				}
				button1.Enabled=true;
				return false;
			}
			// After parsing, textBox1 shows one sequence per line.
			for(int i=0;i<dimension;i++) {
				if(i>0) {
					textBox1.Text+="\r\n";
				}
				textBox1.Text+=reportSequencesSpace[i];

			}
				

				
			for(int k=0;k<reportIdentityFragmentsCount;k++) {
				string jointIdentityFragment="";
				// A single fragment whose coordinates do not fit its sequences rejects the whole
				// report.
				if(!cordinates2JointIdentityFragment(reportSequencesSpace, reportBeginIdentityFragments[k], reportEndIdentityFragments[k], dimension, ref jointIdentityFragment)) {
					textBox1.Clear();
					textBox2.Clear();
					MessageBox.Show(this,"The coordinates to joint Identity fragment conversion error","Error",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					button1.Enabled=true;
					return false;
				}
				reportJointIdentityFragments[k]=jointIdentityFragment;
			}

			label2.Text="Identity fragments (" + reportIdentityFragmentsCount.ToString() + ")";
			for(int k=0;k<reportIdentityFragmentsCount;k++) {
				if(k>0) {
					textBox2.Text+="\r\n";
				}

				// The label "#n" is padded with spaces to seven characters, so the coordinate
				// columns line up for fragment numbers up to 99999.
				string compilat=("#" + (k + 1).ToString());
				while(compilat.Length<7) {
					compilat+=" ";
				}
				textBox2.Text+=compilat + " (";
				textBox2.Text+="("; 
				textBox2.Text+=reportBeginIdentityFragments[k];
				textBox2.Text+=")"; 
				textBox2.Text+=" ("; 
				textBox2.Text+=reportEndIdentityFragments[k];
				textBox2.Text+=") ";
				textBox2.Text+=reportJointIdentityFragments[k];
			}

			button1.Enabled=true;
			return true;
		}

		private void openReportToolStripMenuItem_Click(object sender, EventArgs e) {
			openReportStatus=openReport(true);
		}

		/// <summary>
		/// While Run is disabled, during a parse or a run, an interactive close is cancelled; every
		/// close that goes ahead restores the current directory.
		/// </summary>
		private void mSHReportCreator_FormClosing(object sender, FormClosingEventArgs e) {
			if(!automatically) {
				if(!button1.Enabled) {
					e.Cancel=true;
					return;
				}
			}
			System.IO.Directory.SetCurrentDirectory(programDirectory);
		}//->mSHReportCreator_FormClosing

		/// <summary>
		/// Returns true when the first workDimension entries are pairwise distinct, that is when
		/// the tuple is an ordering of distinct sequences; for example (2,0,1) passes and (2,0,2)
		/// fails. With workDimension 1 or less no pair is compared and the result is true.
		/// </summary>
		private bool chkIterator(int[] iterator, int workDimension) {
			for(int i=0, ii=(workDimension-1); i<ii; i++) {
				for(int j=i+1;j<workDimension;j++) {
					if(iterator[i].Equals(iterator[j])) {
						return false;
					}					
				}
			}
			return true;
		}

		/// <summary>
		/// Writes report_nD_full.txt, replacing any earlier one, beginning with a separator and the
		/// legend. For each ordering it rebuilds every fragment in that order and writes a block
		/// only when MainWnd.addMargedIdentityFragment accepts the ordering's semihomology
		/// fragments.
		/// </summary>
		private void makeFullReport() {
			int representativeOfCurrentMainSemihomologyLength=0;
			int sequenceMaximalLength=0;
			int beginPositionCommon=0;
			int endPositionCommon=0;
			int offsetCommon=0;
			int alignmentOffset=0;
			int semihomologyLength;
			int calculatedR;	
			long lastTicks=DateTime.Now.Ticks;
			double panAveraged=1.0;
			double mergedPan=1.0;
			// Ten equals the number of nested loops below; with more sequences only the first ten
			// are reordered and the rest keep their places.
			int maxOrderedSequences=10;
			int dimesion2Run;

			if(!openReportStatus) {
				MessageBox.Show(this,"Please open the input report","Information", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}

			StreamWriter sw_Full=new StreamWriter(programDirectory+"\\Reports_nD\\report_nD_full.txt");

			isProcessRunning=true;

			dimesion2Run=dimension;
			if(dimesion2Run>maxOrderedSequences) {
				dimesion2Run=maxOrderedSequences;
			}

			button1.Enabled=false;
			button1.Text="Please";
			isBreak=false;
			button2.Visible=true;
			Application.DoEvents();

			sw_Full.WriteLine();
			sw_Full.WriteLine("#####################################################################################");
			mainWnd.writeLegend(sw_Full, -1, -1, true, false, reportParametersInfo);

			// The work arrays start as a plain copy so that slots from ten upward keep their own
			// sequence; the longest sequence sets the ruler width.
			for(int k=0;k<dimension;k++) {
				reportWorkSequencesSpace[k]=reportSequencesSpace[k];
				reportWorkSequencesSpaceFileName[k]=reportSequencesSpaceFileName[k];
				if(reportSequencesSpace[k].Length>sequenceMaximalLength) {
					sequenceMaximalLength=reportSequencesSpace[k].Length;
				}
			}

			// Active levels loop over 0..dimesion2Run-1 and the others run once with index 0.
			// Example: three sequences give bounds {3,3,3,1,...}, that is 27 tuples, of which
			// chkIterator passes the 6 orderings.
			for(int cnt=0;cnt<maxOrderedSequences;cnt++) {
				if(cnt<dimesion2Run) {
					mainITo[cnt]=dimesion2Run;
				}
				else {
					mainITo[cnt]=1;
				}
			}
			mainI[0]=0;
			while(mainI[0]<mainITo[0]) {
				mainI[1]=0;
				while(mainI[1]<mainITo[1]) {
					mainI[2]=0;
					while(mainI[2]<mainITo[2]) {
						mainI[3]=0;
						while(mainI[3]<mainITo[3]) {
							mainI[4]=0;
							while(mainI[4]<mainITo[4]) {
								mainI[5]=0;
								while(mainI[5]<mainITo[5]) {
									mainI[6]=0;
									while(mainI[6]<mainITo[6]) {
										mainI[7]=0;
										while(mainI[7]<mainITo[7]) {
											mainI[8]=0;
											while(mainI[8]<mainITo[8]) {
												mainI[9]=0;
												while(mainI[9]<mainITo[9]) {

													if(isBreak) {
														goto fineBuclu;
													}
													// Ticks are 100 ns units, so dividing by 10000 gives
													// milliseconds; about once a second the button text
													// toggles and DoEvents lets the window repaint and a
													// Break click through.
													if( ((DateTime.Now.Ticks-lastTicks)/10000.0)>1000.0 ) {
														lastTicks=DateTime.Now.Ticks;
														if(button1.Text.Equals("Please")) {
															button1.Text="wait...";
														}
														else {
															button1.Text="Please";
														}
														Application.DoEvents();
													}

													// A tuple that repeats a sequence is skipped.
													if(!chkIterator(mainI,dimesion2Run)) {
														mainI[9]++;
														continue;
													}
													// Work slot l takes sequence mainI[l]; for example
													// the tuple (2,0,1) puts sequence 2 first.
													for(int l=0;l<dimesion2Run;l++) {
														reportWorkSequencesSpace[l]=reportSequencesSpace[mainI[l]];
														reportWorkSequencesSpaceFileName[l]=reportSequencesSpaceFileName[mainI[l]];
													}
				
													// panAveraged is a product over this ordering's
													// fragments, restarted at 1 for each ordering.
													panAveraged=1.0;
													if(reportIdentityFragmentsCount>0) { 
						
															
														for(int identityFragmentNo=0;identityFragmentNo<reportIdentityFragmentsCount;identityFragmentNo++) {
															// Each fragment's coordinates and joint pieces are
															// split per sequence and reordered by the same
															// tuple; slots from ten upward keep their own index.
															string[] tempBegins=reportBeginIdentityFragments[identityFragmentNo].Split(new Char[]{' '});
															string[] tempEnds=reportEndIdentityFragments[identityFragmentNo].Split(new Char[]{' '});
															string[] tempJoints=reportJointIdentityFragments[identityFragmentNo].Split(new Char[]{' '});
															for(int l=0;l<dimesion2Run;l++) {
																reportWorkBeginIdentityFragments[l]=tempBegins[mainI[l]];
																reportWorkEndIdentityFragments[l]=tempEnds[mainI[l]];
																reportWorkJointIdentityFragments[l]=tempJoints[mainI[l]];
															}
															for(int l=dimesion2Run;l<dimension;l++) {
																reportWorkBeginIdentityFragments[l]=tempBegins[l];
																reportWorkEndIdentityFragments[l]=tempEnds[l];
																reportWorkJointIdentityFragments[l]=tempJoints[l];
															}
		
															// The hyphen string is as long as the first work
															// piece of the joint fragment.
															string semihomologySequence="";
															string characters="";
															string hyphens="";
															for(int j=0;j<reportWorkJointIdentityFragments[0].Length;j++) {
																hyphens+="-";
															}

															// MainWnd returns the common begin and end
															// positions, the offsets, the semihomology sequence
															// and the characters through ref arguments; they
															// feed the Pan factor and the information line.
															mainWnd.identityFragment2semihomologyFragment(reportWorkJointIdentityFragments, dimension, hyphens, ref beginPositionCommon, ref endPositionCommon, ref offsetCommon, ref alignmentOffset, ref semihomologySequence, ref characters);
								
															// A Pan factor is multiplied in only when MainWnd's
															// averaged-Pan option is on; otherwise panAveraged
															// stays 1.
															if(mainWnd.getAveragedPanWriting()) {
																semihomologyLength=0;
																calculatedR=mainWnd.getCalculatedR(beginPositionCommon, endPositionCommon, offsetCommon, alignmentOffset, ref semihomologyLength);
																panAveraged*=mainWnd.shAnalyser.compute_Pan(mainWnd.xValue, semihomologyLength, calculatedR);
															}
															reportSemihomologyIdentityFragments[identityFragmentNo]=semihomologySequence;

															string commingFrom="( ";
															for(int i=0;i<dimension;i++) {
																commingFrom+=reportWorkBeginIdentityFragments[i];
																commingFrom+=" ";
															}
															commingFrom+=")";

															string commingTo="( ";
															for(int i=0;i<dimension;i++) {
																commingTo+=reportWorkEndIdentityFragments[i];
																commingTo+=" ";
															}
															commingTo+=")";

															// The information line holds "#n", the begin and end
															// tuples in the reordered sequence order, the
															// semihomology sequence and the characters,
															// separated by tabs.
															reportIdentityFragmentsInformation[identityFragmentNo]=
																"#" + Convert.ToString(identityFragmentNo+1) + "\t"+
																commingFrom + "        \t"+
																commingTo + "        \t"+
																semihomologySequence + "\t"+
																characters;
														}//->for
	
														// Only orderings accepted here produce output; the
														// merged fragments, their representative length and
														// mergedPan are carried from ordering to ordering by
														// ref.
														if(mainWnd.addMargedIdentityFragment(reportSemihomologyIdentityFragments, reportIdentityFragmentsCount, 
															ref reportMergedIdentityFragments, ref representativeOfCurrentMainSemihomologyLength,
															panAveraged, ref mergedPan)) {	
	
															sw_Full.WriteLine("#####################################################################################");
															sw_Full.WriteLine("=> Time: " + DateTime.Now.ToString());
															for(int i=0;i<dimension;i++) { 
																sw_Full.WriteLine(Convert.ToString(i+1) + "\t" + reportWorkSequencesSpaceFileName[i]);
															}
															sw_Full.WriteLine();

															// The ruler digits cycle 0 to 9, one per column of
															// the longest sequence; a length of 12 gives
															// "012345678901".
															sw_Full.Write(">\t");
															int cntClock=0;
															for(int i=0;i<sequenceMaximalLength;i++) {
																sw_Full.Write(Convert.ToString(cntClock++));
																if(cntClock>9) {
																	cntClock=0;
																}
															}
															sw_Full.WriteLine();
															
															for(int i=0;i<dimension;i++) { 
																sw_Full.WriteLine(Convert.ToString(i+1) + "\t" + reportWorkSequencesSpace[i]);
															}
															sw_Full.WriteLine();

															for(int i=0;i<reportIdentityFragmentsCount;i++) {
																sw_Full.WriteLine(reportIdentityFragmentsInformation[i]);
															}
																
															if(mainWnd.getAveragedPanWriting()) {
																sw_Full.WriteLine("=>\tAveraged Pan: " + Convert.ToString(panAveraged));
															}

															sw_Full.WriteLine("=>^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
															sw_Full.WriteLine();
															// Each block is flushed so the file holds every
															// block written so far even if the run is broken off
															// or fails.
															sw_Full.Flush();

															if(button1.Text.Equals("Please")) {
																button1.Text="wait...";
															}
															else {
																button1.Text="Please";
															}
															Application.DoEvents();

													}//->if(addMargedIdentityFragment)
												}//->if(reportIdentityFragmentsCount>0)
												mainI[9]++;
											}//->for(nn9)
											mainI[8]++;
										}//->for(nn8)
										mainI[7]++;
									}//->for(nn7)
									mainI[6]++;
								}//->for(nn6)
								mainI[5]++;
							}//->for(nn5)
							mainI[4]++;						
						}//->for(nn4)
						mainI[3]++;
					}//->for(nn3)
					mainI[2]++;
				}//->for(nn2)
				mainI[1]++;
			}//->for(nn1)
			mainI[0]++;
			}//->for(nn0)

// Reached both through Break and after the last tuple; the file is closed and the buttons are
// reset either way.
fineBuclu:

			sw_Full.Flush();
			sw_Full.Close();

			button2.Visible=false;
			button1.Text="done";
			Application.DoEvents();

			if(!automatically) { 
				MessageBox.Show(this,"Completed","Information", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			button1.Text="Run";
			button1.Enabled=true;
			
			isProcessRunning=false;

		}//->MakeFullReport

		private void button1_Click(object sender, EventArgs e) {
			runMakeFullReport();
		}

		/// <summary>
		/// Opens the full report in Notepad from Reports_nD and blocks until Notepad exits; any
		/// exception shows a hint to recompute the report.
		/// </summary>
		private void displayFullReport() {
			try {
				System.IO.Directory.SetCurrentDirectory(programDirectory+"\\Reports_nD");
				Process process=new Process();
				process.StartInfo.FileName="notepad.exe";
				process.StartInfo.Arguments="report_nD_full.txt";
				process.StartInfo.UseShellExecute=false;
				process.StartInfo.RedirectStandardOutput=false;
				process.Start();
				process.WaitForExit();
				System.IO.Directory.SetCurrentDirectory(programDirectory);
			}
			catch {
				MessageBox.Show(this,"Please recompute the full report","Information", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		private void displayReportToolStripMenuItem_Click(object sender, EventArgs e) {
			displayFullReport();
		}

		/// <summary>
		/// Double-clicking the button panel is a second way to view the full report.
		/// </summary>
		private void splitContainer2_Panel2_DoubleClick(object sender, EventArgs e) {
			displayFullReport();
		}

		/// <summary>
		/// Only Yes sets the flag, and the run stops at its next innermost iteration; No or Cancel
		/// lets it go on.
		/// </summary>
		private void button2_Click(object sender, EventArgs e) {
			if(MessageBox.Show(this,"Do you really want to break?","Confirmation", 
				MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question) == DialogResult.Yes) {
				isBreak=true;
			}
		}
	}//->mSHReportCreator
}
