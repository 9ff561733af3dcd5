namespace ns_dotPicker {
	partial class mSHReportCreator {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(mSHReportCreator));
			this.openFileDialog1=new System.Windows.Forms.OpenFileDialog();
			this.splitContainer2=new System.Windows.Forms.SplitContainer();
			this.label2=new System.Windows.Forms.Label();
			this.textBox2=new System.Windows.Forms.TextBox();
			this.button2=new System.Windows.Forms.Button();
			this.button1=new System.Windows.Forms.Button();
			this.radioButton1=new System.Windows.Forms.RadioButton();
			this.menuStrip1=new System.Windows.Forms.MenuStrip();
			this.textBox1=new System.Windows.Forms.TextBox();
			this.label1=new System.Windows.Forms.Label();
			this.splitContainer1=new System.Windows.Forms.SplitContainer();
			this.menuStrip2=new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.displayReportToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.openReportToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.menuStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName="report_nD#1.txt";
			this.openFileDialog1.Filter="report files|*.txt";
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock=System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location=new System.Drawing.Point(0, 0);
			this.splitContainer2.Name="splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.label2);
			this.splitContainer2.Panel1.Controls.Add(this.textBox2);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.button2);
			this.splitContainer2.Panel2.Controls.Add(this.button1);
			this.splitContainer2.Panel2.Controls.Add(this.radioButton1);
			this.splitContainer2.Panel2.DoubleClick+=new System.EventHandler(this.splitContainer2_Panel2_DoubleClick);
			this.splitContainer2.Size=new System.Drawing.Size(600, 185);
			this.splitContainer2.SplitterDistance=405;
			this.splitContainer2.TabIndex=0;
			// 
			// label2
			// 
			this.label2.AutoSize=true;
			this.label2.Location=new System.Drawing.Point(13, 14);
			this.label2.Name="label2";
			this.label2.Size=new System.Drawing.Size(90, 13);
			this.label2.TabIndex=1;
			this.label2.Text="Identity fragments";
			// 
			// textBox2
			// 
			this.textBox2.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
				|System.Windows.Forms.AnchorStyles.Left)
				|System.Windows.Forms.AnchorStyles.Right)));
			this.textBox2.Location=new System.Drawing.Point(16, 30);
			this.textBox2.Multiline=true;
			this.textBox2.Name="textBox2";
			this.textBox2.ReadOnly=true;
			this.textBox2.ScrollBars=System.Windows.Forms.ScrollBars.Both;
			this.textBox2.Size=new System.Drawing.Size(372, 143);
			this.textBox2.TabIndex=0;
			this.textBox2.WordWrap=false;
			// 
			// button2
			// 
			this.button2.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location=new System.Drawing.Point(62, 135);
			this.button2.Name="button2";
			this.button2.Size=new System.Drawing.Size(75, 23);
			this.button2.TabIndex=3;
			this.button2.Text="Break";
			this.button2.UseVisualStyleBackColor=true;
			this.button2.Visible=false;
			this.button2.Click+=new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Location=new System.Drawing.Point(62, 106);
			this.button1.Name="button1";
			this.button1.Size=new System.Drawing.Size(75, 23);
			this.button1.TabIndex=2;
			this.button1.Text="Run";
			this.button1.UseVisualStyleBackColor=true;
			this.button1.Click+=new System.EventHandler(this.button1_Click);
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize=true;
			this.radioButton1.Checked=true;
			this.radioButton1.Location=new System.Drawing.Point(11, 31);
			this.radioButton1.Name="radioButton1";
			this.radioButton1.Size=new System.Drawing.Size(168, 17);
			this.radioButton1.TabIndex=0;
			this.radioButton1.TabStop=true;
			this.radioButton1.Text="Generate all Identity fragments";
			this.radioButton1.UseVisualStyleBackColor=true;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Location=new System.Drawing.Point(0, 0);
			this.menuStrip1.Name="menuStrip1";
			this.menuStrip1.Size=new System.Drawing.Size(600, 24);
			this.menuStrip1.TabIndex=2;
			this.menuStrip1.Text="menuStrip1";
			// 
			// textBox1
			// 
			this.textBox1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
				|System.Windows.Forms.AnchorStyles.Left)
				|System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location=new System.Drawing.Point(13, 26);
			this.textBox1.Multiline=true;
			this.textBox1.Name="textBox1";
			this.textBox1.ReadOnly=true;
			this.textBox1.ScrollBars=System.Windows.Forms.ScrollBars.Both;
			this.textBox1.Size=new System.Drawing.Size(575, 126);
			this.textBox1.TabIndex=0;
			this.textBox1.WordWrap=false;
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Location=new System.Drawing.Point(13, 10);
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(61, 13);
			this.label1.TabIndex=1;
			this.label1.Text="Sequences";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
				|System.Windows.Forms.AnchorStyles.Left)
				|System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location=new System.Drawing.Point(0, 27);
			this.splitContainer1.Name="splitContainer1";
			this.splitContainer1.Orientation=System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1.Controls.Add(this.textBox1);
			this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size=new System.Drawing.Size(600, 355);
			this.splitContainer1.SplitterDistance=166;
			this.splitContainer1.TabIndex=0;
			// 
			// menuStrip2
			// 
			this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem});
			this.menuStrip2.Location=new System.Drawing.Point(0, 0);
			this.menuStrip2.Name="menuStrip2";
			this.menuStrip2.Size=new System.Drawing.Size(600, 24);
			this.menuStrip2.TabIndex=1;
			this.menuStrip2.Text="menuStrip2";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.openReportToolStripMenuItem,
				this.displayReportToolStripMenuItem});
			this.fileToolStripMenuItem.Name="fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size=new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text="File";
			// 
			// displayReportToolStripMenuItem
			// 
			this.displayReportToolStripMenuItem.Name="displayReportToolStripMenuItem";
			this.displayReportToolStripMenuItem.Size=new System.Drawing.Size(147, 22);
			this.displayReportToolStripMenuItem.Text="Display report";
			this.displayReportToolStripMenuItem.Click+=new System.EventHandler(this.displayReportToolStripMenuItem_Click);
			// 
			// openReportToolStripMenuItem
			// 
			this.openReportToolStripMenuItem.Name="openReportToolStripMenuItem";
			this.openReportToolStripMenuItem.Size=new System.Drawing.Size(147, 22);
			this.openReportToolStripMenuItem.Text="Open report";
			this.openReportToolStripMenuItem.Click+=new System.EventHandler(this.openReportToolStripMenuItem_Click);
			// 
			// mSHReportCreator
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton=this.button2;
			this.ClientSize=new System.Drawing.Size(600, 382);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip2);
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name="mSHReportCreator";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text="Report Creator";
			this.Load+=new System.EventHandler(this.mSHReportCreator_Load);
			this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(this.mSHReportCreator_FormClosing);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.menuStrip2.ResumeLayout(false);
			this.menuStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.MenuStrip menuStrip2;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem displayReportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openReportToolStripMenuItem;
		private System.Windows.Forms.Button button2;
	}
}
