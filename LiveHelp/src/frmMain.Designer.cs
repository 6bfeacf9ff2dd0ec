namespace LiveHelp
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.JOINFLAG = new System.Windows.Forms.Label();
            this.txtSessionKey = new System.Windows.Forms.TextBox();
            this.WB = new System.Windows.Forms.WebBrowser();
            this.WBTIMER = new System.Windows.Forms.Timer(this.components);
            this.drpIssues = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnInstructions = new System.Windows.Forms.PictureBox();
            this.btnConnect = new System.Windows.Forms.PictureBox();
            this.btnJoin = new System.Windows.Forms.PictureBox();
            this.btnMinimize = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.RightWorkarea = new System.Windows.Forms.PictureBox();
            this.LeftWorkareaTop = new System.Windows.Forms.PictureBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.LeftWorkareaBottom = new System.Windows.Forms.PictureBox();
            this.btnConnectRemote = new System.Windows.Forms.PictureBox();
            this.btnJoinRemote = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightWorkarea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWorkareaTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWorkareaBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnectRemote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinRemote)).BeginInit();
            this.SuspendLayout();
            // 
            // JOINFLAG
            // 
            this.JOINFLAG.AutoSize = true;
            this.JOINFLAG.Location = new System.Drawing.Point(969, 21);
            this.JOINFLAG.Name = "JOINFLAG";
            this.JOINFLAG.Size = new System.Drawing.Size(58, 13);
            this.JOINFLAG.TabIndex = 5;
            this.JOINFLAG.Text = "JOINFLAG";
            // 
            // txtSessionKey
            // 
            this.txtSessionKey.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSessionKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSessionKey.Location = new System.Drawing.Point(355, 162);
            this.txtSessionKey.Name = "txtSessionKey";
            this.txtSessionKey.Size = new System.Drawing.Size(109, 14);
            this.txtSessionKey.TabIndex = 8;
            // 
            // WB
            // 
            this.WB.Location = new System.Drawing.Point(756, 254);
            this.WB.Margin = new System.Windows.Forms.Padding(5);
            this.WB.MinimumSize = new System.Drawing.Size(20, 20);
            this.WB.Name = "WB";
            this.WB.ScriptErrorsSuppressed = true;
            this.WB.ScrollBarsEnabled = false;
            this.WB.Size = new System.Drawing.Size(372, 197);
            this.WB.TabIndex = 10;
            this.WB.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WB_DocumentCompleted);
            this.WB.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.WB_Navigated);
            // 
            // drpIssues
            // 
            this.drpIssues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpIssues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.drpIssues.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drpIssues.FormattingEnabled = true;
            this.drpIssues.Location = new System.Drawing.Point(364, 159);
            this.drpIssues.Name = "drpIssues";
            this.drpIssues.Size = new System.Drawing.Size(230, 21);
            this.drpIssues.TabIndex = 12;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(863, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 13;
            // 
            // btnInstructions
            // 
            this.btnInstructions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstructions.Image = global::LiveHelp.Properties.Resources.lnkInstructions;
            this.btnInstructions.Location = new System.Drawing.Point(262, 195);
            this.btnInstructions.Name = "btnInstructions";
            this.btnInstructions.Size = new System.Drawing.Size(191, 20);
            this.btnInstructions.TabIndex = 15;
            this.btnInstructions.TabStop = false;
            this.btnInstructions.MouseLeave += new System.EventHandler(this.btnInstructions_MouseLeave);
            this.btnInstructions.MouseHover += new System.EventHandler(this.btnInstructions_MouseHover);
            // 
            // btnConnect
            // 
            this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConnect.Image = global::LiveHelp.Properties.Resources.btnConnect;
            this.btnConnect.Location = new System.Drawing.Point(805, 5);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(52, 29);
            this.btnConnect.TabIndex = 14;
            this.btnConnect.TabStop = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnJoin
            // 
            this.btnJoin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJoin.Image = ((System.Drawing.Image)(resources.GetObject("btnJoin.Image")));
            this.btnJoin.Location = new System.Drawing.Point(747, 5);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size(52, 29);
            this.btnJoin.TabIndex = 9;
            this.btnJoin.TabStop = false;
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMinimize.BackgroundImage")));
            this.btnMinimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMinimize.Location = new System.Drawing.Point(654, 5);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(26, 18);
            this.btnMinimize.TabIndex = 7;
            this.btnMinimize.TabStop = false;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            this.btnMinimize.MouseEnter += new System.EventHandler(this.btnMinimize_MouseEnter);
            this.btnMinimize.MouseLeave += new System.EventHandler(this.btnMinimize_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnClose.Location = new System.Drawing.Point(680, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(43, 18);
            this.btnClose.TabIndex = 6;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            // 
            // RightWorkarea
            // 
            this.RightWorkarea.BackgroundImage = global::LiveHelp.Properties.Resources.JoinaRemoteTechSupportSession1;
            this.RightWorkarea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.RightWorkarea.Location = new System.Drawing.Point(230, 0);
            this.RightWorkarea.Name = "RightWorkarea";
            this.RightWorkarea.Size = new System.Drawing.Size(511, 412);
            this.RightWorkarea.TabIndex = 4;
            this.RightWorkarea.TabStop = false;
            this.RightWorkarea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RightWorkarea_MouseDown);
            // 
            // LeftWorkareaTop
            // 
            this.LeftWorkareaTop.BackgroundImage = global::LiveHelp.Properties.Resources.GetHelpHeading;
            this.LeftWorkareaTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LeftWorkareaTop.Location = new System.Drawing.Point(0, 0);
            this.LeftWorkareaTop.Name = "LeftWorkareaTop";
            this.LeftWorkareaTop.Size = new System.Drawing.Size(231, 82);
            this.LeftWorkareaTop.TabIndex = 0;
            this.LeftWorkareaTop.TabStop = false;
            this.LeftWorkareaTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftWorkareaTop_MouseDown);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(654, 82);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(28, 24);
            this.btnHelp.TabIndex = 17;
            this.btnHelp.Text = "?";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.MouseLeave += new System.EventHandler(this.btnHelp_MouseLeave);
            this.btnHelp.MouseHover += new System.EventHandler(this.btnHelp_MouseHover);
            // 
            // LeftWorkareaBottom
            // 
            this.LeftWorkareaBottom.BackgroundImage = global::LiveHelp.Properties.Resources.selriTecTextGoodTechSupport;
            this.LeftWorkareaBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LeftWorkareaBottom.Image = global::LiveHelp.Properties.Resources.LeftBottomImage;
            this.LeftWorkareaBottom.Location = new System.Drawing.Point(-1, 147);
            this.LeftWorkareaBottom.Name = "LeftWorkareaBottom";
            this.LeftWorkareaBottom.Size = new System.Drawing.Size(231, 265);
            this.LeftWorkareaBottom.TabIndex = 3;
            this.LeftWorkareaBottom.TabStop = false;
            this.LeftWorkareaBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftWorkareaBottom_MouseDown);
            // 
            // btnConnectRemote
            // 
            this.btnConnectRemote.BackgroundImage = global::LiveHelp.Properties.Resources.ConnectToiYogi_GS;
            this.btnConnectRemote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnConnectRemote.Location = new System.Drawing.Point(0, 82);
            this.btnConnectRemote.Name = "btnConnectRemote";
            this.btnConnectRemote.Size = new System.Drawing.Size(231, 33);
            this.btnConnectRemote.TabIndex = 2;
            this.btnConnectRemote.TabStop = false;
            this.btnConnectRemote.Click += new System.EventHandler(this.btnConnectRemote_Click);
            this.btnConnectRemote.MouseEnter += new System.EventHandler(this.btnConnectRemote_MouseEnter);
            this.btnConnectRemote.MouseLeave += new System.EventHandler(this.btnConnectRemote_MouseLeave);
            // 
            // btnJoinRemote
            // 
            this.btnJoinRemote.BackgroundImage = global::LiveHelp.Properties.Resources.JoinRemoteSession_gs;
            this.btnJoinRemote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnJoinRemote.Location = new System.Drawing.Point(-1, 115);
            this.btnJoinRemote.Name = "btnJoinRemote";
            this.btnJoinRemote.Size = new System.Drawing.Size(231, 32);
            this.btnJoinRemote.TabIndex = 1;
            this.btnJoinRemote.TabStop = false;
            this.btnJoinRemote.Click += new System.EventHandler(this.btnJoinRemote_Click);
            this.btnJoinRemote.MouseEnter += new System.EventHandler(this.btnJoinRemote_MouseEnter);
            this.btnJoinRemote.MouseLeave += new System.EventHandler(this.btnJoinRemote_MouseLeave);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1140, 460);
            this.ControlBox = false;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnInstructions);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.drpIssues);
            this.Controls.Add(this.WB);
            this.Controls.Add(this.btnJoin);
            this.Controls.Add(this.txtSessionKey);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.JOINFLAG);
            this.Controls.Add(this.RightWorkarea);
            this.Controls.Add(this.LeftWorkareaBottom);
            this.Controls.Add(this.btnConnectRemote);
            this.Controls.Add(this.btnJoinRemote);
            this.Controls.Add(this.LeftWorkareaTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "selriTec LiveHelp";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightWorkarea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWorkareaTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWorkareaBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnectRemote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinRemote)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox LeftWorkareaTop;
        private System.Windows.Forms.PictureBox RightWorkarea;
        private System.Windows.Forms.Label JOINFLAG;
        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.PictureBox btnMinimize;
        private System.Windows.Forms.TextBox txtSessionKey;
        private System.Windows.Forms.PictureBox btnJoin;
        private System.Windows.Forms.WebBrowser WB;
        private System.Windows.Forms.Timer WBTIMER;
        private System.Windows.Forms.ComboBox drpIssues;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox btnConnect;
        private System.Windows.Forms.PictureBox btnInstructions;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.PictureBox LeftWorkareaBottom;
        private System.Windows.Forms.PictureBox btnConnectRemote;
        private System.Windows.Forms.PictureBox btnJoinRemote;
    }
}
