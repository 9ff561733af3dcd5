namespace ns_dotPicker {
	partial class mSHAnalyser {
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
			this.label1=new System.Windows.Forms.Label();
			this.numericUpDown1=new System.Windows.Forms.NumericUpDown();
			this.label2=new System.Windows.Forms.Label();
			this.numericUpDown2=new System.Windows.Forms.NumericUpDown();
			this.label3=new System.Windows.Forms.Label();
			this.button1=new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.Location=new System.Drawing.Point(13, 15);
			this.label1.Name="label1";
			this.label1.TabIndex=0;
			this.label1.Text="Window size";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location=new System.Drawing.Point(130, 13);
			this.numericUpDown1.Maximum=new decimal(new int[] {1000, 0, 0, 0});
			this.numericUpDown1.Minimum=new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDown1.Name="numericUpDown1";
			this.numericUpDown1.Size=new System.Drawing.Size(80, 20);
			this.numericUpDown1.TabIndex=1;
			this.numericUpDown1.Value=new decimal(new int[] {10, 0, 0, 0});
			this.numericUpDown1.ValueChanged+=new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize=true;
			this.label2.Location=new System.Drawing.Point(13, 45);
			this.label2.Name="label2";
			this.label2.TabIndex=2;
			this.label2.Text="Identity threshold";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location=new System.Drawing.Point(130, 43);
			this.numericUpDown2.Maximum=new decimal(new int[] {10, 0, 0, 0});
			this.numericUpDown2.Name="numericUpDown2";
			this.numericUpDown2.Size=new System.Drawing.Size(80, 20);
			this.numericUpDown2.TabIndex=3;
			this.numericUpDown2.Value=new decimal(new int[] {7, 0, 0, 0});
			this.numericUpDown2.ValueChanged+=new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize=true;
			this.label3.Location=new System.Drawing.Point(13, 78);
			this.label3.Name="label3";
			this.label3.TabIndex=4;
			this.label3.Text="Pan =";
			// 
			// button1
			// 
			this.button1.Location=new System.Drawing.Point(135, 105);
			this.button1.Name="button1";
			this.button1.Size=new System.Drawing.Size(75, 23);
			this.button1.TabIndex=5;
			this.button1.Text="Apply";
			this.button1.UseVisualStyleBackColor=true;
			this.button1.Click+=new System.EventHandler(this.button1_Click);
			// 
			// mSHAnalyser
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(230, 140);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button1);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="mSHAnalyser";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text="SH Analyser";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button1;
	}
}
