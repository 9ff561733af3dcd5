namespace ns_dotPicker {
	partial class mReports {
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
			this.textBox1=new System.Windows.Forms.TextBox();
			this.splitContainer1=new System.Windows.Forms.SplitContainer();
			this.listBox1=new System.Windows.Forms.ListBox();
			this.pictureBox1=new System.Windows.Forms.PictureBox();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Dock=System.Windows.Forms.DockStyle.Top;
			this.textBox1.Font=new System.Drawing.Font("Courier New", 9F);
			this.textBox1.Multiline=true;
			this.textBox1.Name="textBox1";
			this.textBox1.ReadOnly=true;
			this.textBox1.ScrollBars=System.Windows.Forms.ScrollBars.Horizontal;
			this.textBox1.Size=new System.Drawing.Size(600, 50);
			this.textBox1.TabIndex=0;
			this.textBox1.TabStop=false;
			this.textBox1.WordWrap=false;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Name="splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listBox1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
			this.splitContainer1.Size=new System.Drawing.Size(600, 350);
			this.splitContainer1.SplitterDistance=220;
			this.splitContainer1.TabIndex=1;
			// 
			// listBox1
			// 
			this.listBox1.Dock=System.Windows.Forms.DockStyle.Fill;
			this.listBox1.Name="listBox1";
			this.listBox1.TabIndex=0;
			this.listBox1.SelectedIndexChanged+=new System.EventHandler(this.listBox1_SelectedIndexChanged);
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
			// mReports
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(600, 400);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.textBox1);
			this.Name="mReports";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text="Reports";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
