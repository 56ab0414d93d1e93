namespace NortaLix
{
    partial class MatchStudyForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchStudyForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtDicomFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabPageLocal = new System.Windows.Forms.TabPage();
            this.tabPagePacs = new System.Windows.Forms.TabPage();
            this.browserPacs = new System.Windows.Forms.WebBrowser();
            this.tabPagePrintStation = new System.Windows.Forms.TabPage();
            this.browserPrint = new System.Windows.Forms.WebBrowser();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblHuiZhenId = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tab.SuspendLayout();
            this.tabPageLocal.SuspendLayout();
            this.tabPagePacs.SuspendLayout();
            this.tabPagePrintStation.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择影像所在的文件夹：";
            // 
            // txtDicomFilePath
            // 
            this.txtDicomFilePath.Location = new System.Drawing.Point(24, 70);
            this.txtDicomFilePath.Name = "txtDicomFilePath";
            this.txtDicomFilePath.Size = new System.Drawing.Size(428, 26);
            this.txtDicomFilePath.TabIndex = 1;
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Location = new System.Drawing.Point(458, 67);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(75, 33);
            this.btnBrowseFolder.TabIndex = 2;
            this.btnBrowseFolder.Text = "浏览";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabPageLocal);
            this.tab.Controls.Add(this.tabPagePacs);
            this.tab.Controls.Add(this.tabPagePrintStation);
            this.tab.Dock = System.Windows.Forms.DockStyle.Top;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(566, 300);
            this.tab.TabIndex = 3;
            // 
            // tabPageLocal
            // 
            this.tabPageLocal.Controls.Add(this.txtDicomFilePath);
            this.tabPageLocal.Controls.Add(this.btnBrowseFolder);
            this.tabPageLocal.Controls.Add(this.label1);
            this.tabPageLocal.Location = new System.Drawing.Point(4, 29);
            this.tabPageLocal.Name = "tabPageLocal";
            this.tabPageLocal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLocal.Size = new System.Drawing.Size(558, 267);
            this.tabPageLocal.TabIndex = 0;
            this.tabPageLocal.Text = "本地";
            this.tabPageLocal.UseVisualStyleBackColor = true;
            // 
            // tabPagePacs
            // 
            this.tabPagePacs.Controls.Add(this.browserPacs);
            this.tabPagePacs.Location = new System.Drawing.Point(4, 29);
            this.tabPagePacs.Name = "tabPagePacs";
            this.tabPagePacs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePacs.Size = new System.Drawing.Size(558, 267);
            this.tabPagePacs.TabIndex = 1;
            this.tabPagePacs.Text = "PACS接收的影像";
            this.tabPagePacs.UseVisualStyleBackColor = true;
            // 
            // browserPacs
            // 
            this.browserPacs.Location = new System.Drawing.Point(0, 0);
            this.browserPacs.MinimumSize = new System.Drawing.Size(20, 20);
            this.browserPacs.Name = "browserPacs";
            this.browserPacs.Size = new System.Drawing.Size(558, 246);
            this.browserPacs.TabIndex = 5;
            this.browserPacs.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browserPacs_DocumentCompleted);
            // 
            // tabPagePrintStation
            // 
            this.tabPagePrintStation.Controls.Add(this.browserPrint);
            this.tabPagePrintStation.Location = new System.Drawing.Point(4, 29);
            this.tabPagePrintStation.Name = "tabPagePrintStation";
            this.tabPagePrintStation.Size = new System.Drawing.Size(558, 267);
            this.tabPagePrintStation.TabIndex = 2;
            this.tabPagePrintStation.Text = "打印机接收的影像";
            this.tabPagePrintStation.UseVisualStyleBackColor = true;
            // 
            // browserPrint
            // 
            this.browserPrint.Location = new System.Drawing.Point(-4, 0);
            this.browserPrint.MinimumSize = new System.Drawing.Size(20, 20);
            this.browserPrint.Name = "browserPrint";
            this.browserPrint.Size = new System.Drawing.Size(562, 252);
            this.browserPrint.TabIndex = 5;
            this.browserPrint.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browserPrint_DocumentCompleted);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(213, 306);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(116, 49);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "确 定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblHuiZhenId
            // 
            this.lblHuiZhenId.AutoSize = true;
            this.lblHuiZhenId.Location = new System.Drawing.Point(468, 322);
            this.lblHuiZhenId.Name = "lblHuiZhenId";
            this.lblHuiZhenId.Size = new System.Drawing.Size(98, 20);
            this.lblHuiZhenId.TabIndex = 4;
            this.lblHuiZhenId.Text = "lblHuiZhenId";
            // 
            // MatchStudyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(566, 361);
            this.Controls.Add(this.lblHuiZhenId);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tab);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MatchStudyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关联影像";
            this.Load += new System.EventHandler(this.MatchStudyForm_Load);
            this.tab.ResumeLayout(false);
            this.tabPageLocal.ResumeLayout(false);
            this.tabPageLocal.PerformLayout();
            this.tabPagePacs.ResumeLayout(false);
            this.tabPagePrintStation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDicomFilePath;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabPageLocal;
        private System.Windows.Forms.TabPage tabPagePacs;
        private System.Windows.Forms.TabPage tabPagePrintStation;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.WebBrowser browserPrint;
        private System.Windows.Forms.WebBrowser browserPacs;
        private System.Windows.Forms.Label lblHuiZhenId;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
