namespace ns_dotPicker {
	partial class mDiagonalParameters {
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
			this.splitContainer1=new System.Windows.Forms.SplitContainer();
			this.label1=new System.Windows.Forms.Label();
			this.listBox1=new System.Windows.Forms.ListBox();
			this.pictureBox1=new System.Windows.Forms.PictureBox();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location=new System.Drawing.Point(0, 0);
			this.splitContainer1.Name="splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listBox1);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
			this.splitContainer1.Size=new System.Drawing.Size(760, 400);
			this.splitContainer1.SplitterDistance=460;
			this.splitContainer1.TabIndex=0;
			// 
			// label1
			// 
			this.label1.Dock=System.Windows.Forms.DockStyle.Top;
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(460, 20);
			this.label1.TabIndex=0;
			this.label1.Text="Pan, diagonal, n, points, R, G, B, Y, cells";
			// 
			// listBox1
			// 
			this.listBox1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.listBox1.HorizontalScrollbar=true;
			this.listBox1.Name="listBox1";
			this.listBox1.TabIndex=1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor=System.Drawing.Color.White;
			this.pictureBox1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Name="pictureBox1";
			this.pictureBox1.SizeMode=System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex=0;
			this.pictureBox1.TabStop=false;
			// 
			// mDiagonalParameters
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(760, 400);
			this.Controls.Add(this.splitContainer1);
			this.Name="mDiagonalParameters";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text="Diagonal parameters";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
