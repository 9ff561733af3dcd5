namespace ns_dotPicker
{
    partial class MainWnd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Choice sequences");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Sequences", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Diagonal parameters");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Reports");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("2D report");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("2D space", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("nD report");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("nD space", new System.Windows.Forms.TreeNode[] {
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Full nD report");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Report creator", new System.Windows.Forms.TreeNode[] {
            treeNode9});
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadSequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanWorkDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.choiceSequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geneticSimilarityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.permanentPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rgbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.physicoChemicalGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.group1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.group2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.group3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.group4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.group5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.group6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleaningProcessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanedmatricesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sHAnalyserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportCreatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayAsTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.displayAsTextToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sequencesToolStripMenuItem,
            this.parametersToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadSequencesToolStripMenuItem,
            this.cleanWorkDirectoryToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // reloadSequencesToolStripMenuItem
            // 
            this.reloadSequencesToolStripMenuItem.Name = "reloadSequencesToolStripMenuItem";
            this.reloadSequencesToolStripMenuItem.Text = "Reload sequences";
            this.reloadSequencesToolStripMenuItem.Click += new System.EventHandler(this.reloadSequencesToolStripMenuItem_Click);
            // 
            // cleanWorkDirectoryToolStripMenuItem
            // 
            this.cleanWorkDirectoryToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.cleanWorkDirectoryToolStripMenuItem.Name = "cleanWorkDirectoryToolStripMenuItem";
            this.cleanWorkDirectoryToolStripMenuItem.Text = "Clean work directory";
            this.cleanWorkDirectoryToolStripMenuItem.Click += new System.EventHandler(this.cleanWorkDirectoryToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // sequencesToolStripMenuItem
            // 
            this.sequencesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.choiceSequencesToolStripMenuItem,
            this.runToolStripMenuItem});
            this.sequencesToolStripMenuItem.Name = "sequencesToolStripMenuItem";
            this.sequencesToolStripMenuItem.Text = "Sequences";
            // 
            // choiceSequencesToolStripMenuItem
            // 
            this.choiceSequencesToolStripMenuItem.Name = "choiceSequencesToolStripMenuItem";
            this.choiceSequencesToolStripMenuItem.Text = "Choice sequences";
            this.choiceSequencesToolStripMenuItem.Click += new System.EventHandler(this.choiceSequencesToolStripMenuItem_Click);
            // 
            // runToolStripMenuItem
            // 
            this.runToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.runToolStripMenuItem.Name = "runToolStripMenuItem";
            this.runToolStripMenuItem.Text = "Run";
            this.runToolStripMenuItem.Click += new System.EventHandler(this.runToolStripMenuItem_Click);
            // 
            // parametersToolStripMenuItem
            // 
            this.parametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.geneticSimilarityToolStripMenuItem,
            this.permanentPointsToolStripMenuItem,
            this.physicoChemicalGroupsToolStripMenuItem,
            this.cleaningProcessToolStripMenuItem,
            this.cleanedmatricesToolStripMenuItem});
            this.parametersToolStripMenuItem.Name = "parametersToolStripMenuItem";
            this.parametersToolStripMenuItem.Text = "Parameters";
            // 
            // geneticSimilarityToolStripMenuItem
            // 
            this.geneticSimilarityToolStripMenuItem.Checked = true;
            this.geneticSimilarityToolStripMenuItem.Name = "geneticSimilarityToolStripMenuItem";
            this.geneticSimilarityToolStripMenuItem.Text = "Genetic similarity";
            this.geneticSimilarityToolStripMenuItem.Click += new System.EventHandler(this.geneticSimilarityToolStripMenuItem_Click);
            // 
            // permanentPointsToolStripMenuItem
            // 
            this.permanentPointsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rToolStripMenuItem,
            this.rgToolStripMenuItem,
            this.rbToolStripMenuItem,
            this.rgbToolStripMenuItem});
            this.permanentPointsToolStripMenuItem.Name = "permanentPointsToolStripMenuItem";
            this.permanentPointsToolStripMenuItem.Text = "Permanent points";
            // 
            // rToolStripMenuItem
            // 
            this.rToolStripMenuItem.Checked = true;
            this.rToolStripMenuItem.Name = "rToolStripMenuItem";
            this.rToolStripMenuItem.Text = "R";
            this.rToolStripMenuItem.Click += new System.EventHandler(this.permanentPointsToolStripMenuItem_Click);
            // 
            // rgToolStripMenuItem
            // 
            this.rgToolStripMenuItem.Name = "rgToolStripMenuItem";
            this.rgToolStripMenuItem.Text = "R+G";
            this.rgToolStripMenuItem.Click += new System.EventHandler(this.permanentPointsToolStripMenuItem_Click);
            // 
            // rbToolStripMenuItem
            // 
            this.rbToolStripMenuItem.Name = "rbToolStripMenuItem";
            this.rbToolStripMenuItem.Text = "R+B";
            this.rbToolStripMenuItem.Click += new System.EventHandler(this.permanentPointsToolStripMenuItem_Click);
            // 
            // rgbToolStripMenuItem
            // 
            this.rgbToolStripMenuItem.Name = "rgbToolStripMenuItem";
            this.rgbToolStripMenuItem.Text = "R+G+B";
            this.rgbToolStripMenuItem.Click += new System.EventHandler(this.permanentPointsToolStripMenuItem_Click);
            // 
            // physicoChemicalGroupsToolStripMenuItem
            // 
            this.physicoChemicalGroupsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.group1ToolStripMenuItem,
            this.group2ToolStripMenuItem,
            this.group3ToolStripMenuItem,
            this.group4ToolStripMenuItem,
            this.group5ToolStripMenuItem,
            this.group6ToolStripMenuItem});
            this.physicoChemicalGroupsToolStripMenuItem.Name = "physicoChemicalGroupsToolStripMenuItem";
            this.physicoChemicalGroupsToolStripMenuItem.Text = "Physico-chemical groups";
            // 
            // group1ToolStripMenuItem
            // 
            this.group1ToolStripMenuItem.Checked = true;
            this.group1ToolStripMenuItem.Name = "group1ToolStripMenuItem";
            this.group1ToolStripMenuItem.Text = "AVLIM";
            this.group1ToolStripMenuItem.Click += new System.EventHandler(this.physicoChemicalGroupToolStripMenuItem_Click);
            // 
            // group2ToolStripMenuItem
            // 
            this.group2ToolStripMenuItem.Name = "group2ToolStripMenuItem";
            this.group2ToolStripMenuItem.Text = "FWY";
            this.group2ToolStripMenuItem.Click += new System.EventHandler(this.physicoChemicalGroupToolStripMenuItem_Click);
            // 
            // group3ToolStripMenuItem
            // 
            this.group3ToolStripMenuItem.Name = "group3ToolStripMenuItem";
            this.group3ToolStripMenuItem.Text = "KRH";
            this.group3ToolStripMenuItem.Click += new System.EventHandler(this.physicoChemicalGroupToolStripMenuItem_Click);
            // 
            // group4ToolStripMenuItem
            // 
            this.group4ToolStripMenuItem.Name = "group4ToolStripMenuItem";
            this.group4ToolStripMenuItem.Text = "DE";
            this.group4ToolStripMenuItem.Click += new System.EventHandler(this.physicoChemicalGroupToolStripMenuItem_Click);
            // 
            // group5ToolStripMenuItem
            // 
            this.group5ToolStripMenuItem.Name = "group5ToolStripMenuItem";
            this.group5ToolStripMenuItem.Text = "STNQ";
            this.group5ToolStripMenuItem.Click += new System.EventHandler(this.physicoChemicalGroupToolStripMenuItem_Click);
            // 
            // group6ToolStripMenuItem
            // 
            this.group6ToolStripMenuItem.Name = "group6ToolStripMenuItem";
            this.group6ToolStripMenuItem.Text = "GPC";
            this.group6ToolStripMenuItem.Click += new System.EventHandler(this.physicoChemicalGroupToolStripMenuItem_Click);
            // 
            // cleaningProcessToolStripMenuItem
            // 
            this.cleaningProcessToolStripMenuItem.Checked = true;
            this.cleaningProcessToolStripMenuItem.Name = "cleaningProcessToolStripMenuItem";
            this.cleaningProcessToolStripMenuItem.Text = "Cleaning process";
            this.cleaningProcessToolStripMenuItem.Click += new System.EventHandler(this.cleaningProcessToolStripMenuItem_Click);
            // 
            // cleanedmatricesToolStripMenuItem
            // 
            this.cleanedmatricesToolStripMenuItem.CheckOnClick = true;
            this.cleanedmatricesToolStripMenuItem.Name = "cleanedmatricesToolStripMenuItem";
            this.cleanedmatricesToolStripMenuItem.Text = "Cleaned matrices";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sHAnalyserToolStripMenuItem,
            this.reportCreatorToolStripMenuItem,
            this.registrationToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // sHAnalyserToolStripMenuItem
            // 
            this.sHAnalyserToolStripMenuItem.Name = "sHAnalyserToolStripMenuItem";
            this.sHAnalyserToolStripMenuItem.Text = "SH Analyser";
            this.sHAnalyserToolStripMenuItem.Click += new System.EventHandler(this.sHAnalyserToolStripMenuItem_Click);
            // 
            // reportCreatorToolStripMenuItem
            // 
            this.reportCreatorToolStripMenuItem.Name = "reportCreatorToolStripMenuItem";
            this.reportCreatorToolStripMenuItem.Text = "Report creator";
            this.reportCreatorToolStripMenuItem.Click += new System.EventHandler(this.reportCreatorToolStripMenuItem_Click);
            // 
            // registrationToolStripMenuItem
            // 
            this.registrationToolStripMenuItem.Name = "registrationToolStripMenuItem";
            this.registrationToolStripMenuItem.Text = "Registration";
            this.registrationToolStripMenuItem.Click += new System.EventHandler(this.registrationToolStripMenuItem_Click);
            // 
            // displayAsTextToolStripMenuItem1
            // 
            this.displayAsTextToolStripMenuItem1.Visible = false;
            this.displayAsTextToolStripMenuItem1.Name = "displayAsTextToolStripMenuItem1";
            this.displayAsTextToolStripMenuItem1.Text = "Display as text";
            this.displayAsTextToolStripMenuItem1.Click += new System.EventHandler(this.displayAsTextToolStripMenuItem1_Click);
            // 
            // displayAsTextToolStripMenuItem2
            // 
            this.displayAsTextToolStripMenuItem2.Visible = false;
            this.displayAsTextToolStripMenuItem2.Name = "displayAsTextToolStripMenuItem2";
            this.displayAsTextToolStripMenuItem2.Text = "Display as text";
            this.displayAsTextToolStripMenuItem2.Click += new System.EventHandler(this.displayAsTextToolStripMenuItem2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Choose sequences";
            this.toolStripButton1.Click += new System.EventHandler(this.choiceSequencesToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Reload sequences";
            this.toolStripButton2.Click += new System.EventHandler(this.reloadSequencesToolStripMenuItem_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Run";
            this.toolStripButton3.Click += new System.EventHandler(this.runToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(784, 512);
            this.splitContainer1.SplitterDistance = 180;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "NodeA1";
            treeNode1.Text = "Choice sequences";
            treeNode2.Name = "NodeA";
            treeNode2.Text = "Sequences";
            treeNode3.Name = "NodeB1";
            treeNode3.Text = "Diagonal parameters";
            treeNode4.Name = "NodeB2";
            treeNode4.Text = "Reports";
            treeNode5.Name = "NodeB3";
            treeNode5.Text = "2D report";
            treeNode6.Name = "NodeB";
            treeNode6.Text = "2D space";
            treeNode7.Name = "NodeC1";
            treeNode7.Text = "nD report";
            treeNode8.Name = "NodeC";
            treeNode8.Text = "nD space";
            treeNode9.Name = "NodeD1";
            treeNode9.Text = "Full nD report";
            treeNode10.Name = "NodeD";
            treeNode10.Text = "Report creator";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode6,
            treeNode8,
            treeNode10});
            this.treeView1.Size = new System.Drawing.Size(180, 512);
            this.treeView1.TabIndex = 0;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pictureBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.pictureBox2);
            this.splitContainer2.Size = new System.Drawing.Size(600, 512);
            this.splitContainer2.SplitterDistance = 298;
            this.splitContainer2.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(298, 512);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayAsTextToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.ContextMenuStrip = this.contextMenuStrip2;
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(298, 512);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayAsTextToolStripMenuItem2});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // MainWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dotPicker";
            this.Load += new System.EventHandler(this.MainWnd_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWnd_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadSequencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanWorkDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sequencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem choiceSequencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geneticSimilarityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem permanentPointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rbToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rgbToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem physicoChemicalGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem group1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem group2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem group3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem group4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem group5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem group6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleaningProcessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanedmatricesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sHAnalyserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportCreatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayAsTextToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem displayAsTextToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
    }
}
