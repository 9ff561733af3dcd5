namespace ns_dotPicker {
	partial class mInputSequenceSpace {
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
			this.checkedListBox1=new System.Windows.Forms.CheckedListBox();
			this.button1=new System.Windows.Forms.Button();
			this.button2=new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
				|System.Windows.Forms.AnchorStyles.Left)
				|System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBox1.CheckOnClick=true;
			this.checkedListBox1.Font=new System.Drawing.Font("Courier New", 9F);
			this.checkedListBox1.HorizontalScrollbar=true;
			this.checkedListBox1.Location=new System.Drawing.Point(12, 12);
			this.checkedListBox1.Name="checkedListBox1";
			this.checkedListBox1.Size=new System.Drawing.Size(576, 304);
			this.checkedListBox1.TabIndex=0;
			// 
			// button1
			// 
			this.button1.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.button1.DialogResult=System.Windows.Forms.DialogResult.OK;
			this.button1.Location=new System.Drawing.Point(432, 330);
			this.button1.Name="button1";
			this.button1.Size=new System.Drawing.Size(75, 23);
			this.button1.TabIndex=1;
			this.button1.Text="OK";
			this.button1.UseVisualStyleBackColor=true;
			this.button1.Click+=new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location=new System.Drawing.Point(513, 330);
			this.button2.Name="button2";
			this.button2.Size=new System.Drawing.Size(75, 23);
			this.button2.TabIndex=2;
			this.button2.Text="Cancel";
			this.button2.UseVisualStyleBackColor=true;
			// 
			// mInputSequenceSpace
			// 
			this.AcceptButton=this.button1;
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton=this.button2;
			this.ClientSize=new System.Drawing.Size(600, 365);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Name="mInputSequenceSpace";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text="Choice sequences";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
	}
}
