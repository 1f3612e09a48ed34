namespace BackUpDB
{
    partial class FrmBackupDB
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBackupDB));
            this.tabControlEx1 = new System.Windows.Forms.TabControl();
            this.tpBackup = new System.Windows.Forms.TabPage();
            this.labelEx1 = new System.Windows.Forms.Label();
            this.btnBackupCancel = new System.Windows.Forms.Button();
            this.btnBackupExecute = new System.Windows.Forms.Button();
            this.btnSelectBackupPath = new System.Windows.Forms.Button();
            this.txtBackupPath = new System.Windows.Forms.TextBox();
            this.tpRestore = new System.Windows.Forms.TabPage();
            this.labelEx2 = new System.Windows.Forms.Label();
            this.btnRestoreCancel = new System.Windows.Forms.Button();
            this.btnRestoreExecute = new System.Windows.Forms.Button();
            this.btnRestoreBackupPath = new System.Windows.Forms.Button();
            this.txtRestorePath = new System.Windows.Forms.TextBox();
            this.sfdBackup = new System.Windows.Forms.SaveFileDialog();
            this.ofdRestore = new System.Windows.Forms.OpenFileDialog();
            this.tabControlEx1.SuspendLayout();
            this.tpBackup.SuspendLayout();
            this.tpRestore.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.Controls.Add(this.tpBackup);
            this.tabControlEx1.Controls.Add(this.tpRestore);
            this.tabControlEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEx1.Location = new System.Drawing.Point(0, 0);
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.SelectedIndex = 0;
            this.tabControlEx1.Size = new System.Drawing.Size(769, 334);
            this.tabControlEx1.TabIndex = 0;
            // 
            // tpBackup
            // 
            this.tpBackup.Controls.Add(this.labelEx1);
            this.tpBackup.Controls.Add(this.btnBackupCancel);
            this.tpBackup.Controls.Add(this.btnBackupExecute);
            this.tpBackup.Controls.Add(this.btnSelectBackupPath);
            this.tpBackup.Controls.Add(this.txtBackupPath);
            this.tpBackup.Location = new System.Drawing.Point(8, 39);
            this.tpBackup.Name = "tpBackup";
            this.tpBackup.Padding = new System.Windows.Forms.Padding(3);
            this.tpBackup.Size = new System.Drawing.Size(753, 287);
            this.tpBackup.TabIndex = 0;
            this.tpBackup.Text = "数据库备份";
            this.tpBackup.UseVisualStyleBackColor = true;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.Location = new System.Drawing.Point(32, 93);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(346, 24);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "请确保您当前的软件是最新版本";
            // 
            // btnBackupCancel
            // 
            this.btnBackupCancel.Location = new System.Drawing.Point(434, 189);
            this.btnBackupCancel.Name = "btnBackupCancel";
            this.btnBackupCancel.Size = new System.Drawing.Size(196, 65);
            this.btnBackupCancel.TabIndex = 3;
            this.btnBackupCancel.Text = "取消";
            this.btnBackupCancel.UseVisualStyleBackColor = true;
            this.btnBackupCancel.Click += new System.EventHandler(this.btnBackupCancel_Click);
            // 
            // btnBackupExecute
            // 
            this.btnBackupExecute.Location = new System.Drawing.Point(106, 189);
            this.btnBackupExecute.Name = "btnBackupExecute";
            this.btnBackupExecute.Size = new System.Drawing.Size(196, 65);
            this.btnBackupExecute.TabIndex = 2;
            this.btnBackupExecute.Text = "备份数据";
            this.btnBackupExecute.UseVisualStyleBackColor = true;
            this.btnBackupExecute.Click += new System.EventHandler(this.btnBackupExecute_Click);
            // 
            // btnSelectBackupPath
            // 
            this.btnSelectBackupPath.Location = new System.Drawing.Point(586, 21);
            this.btnSelectBackupPath.Name = "btnSelectBackupPath";
            this.btnSelectBackupPath.Size = new System.Drawing.Size(157, 45);
            this.btnSelectBackupPath.TabIndex = 1;
            this.btnSelectBackupPath.Text = "浏览...";
            this.btnSelectBackupPath.UseVisualStyleBackColor = true;
            this.btnSelectBackupPath.Click += new System.EventHandler(this.btnSelectBackupPath_Click);
            // 
            // txtBackupPath
            // 
            this.txtBackupPath.Location = new System.Drawing.Point(19, 25);
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.ReadOnly = true;
            this.txtBackupPath.Size = new System.Drawing.Size(561, 35);
            this.txtBackupPath.TabIndex = 0;
            // 
            // tpRestore
            // 
            this.tpRestore.Controls.Add(this.labelEx2);
            this.tpRestore.Controls.Add(this.btnRestoreCancel);
            this.tpRestore.Controls.Add(this.btnRestoreExecute);
            this.tpRestore.Controls.Add(this.btnRestoreBackupPath);
            this.tpRestore.Controls.Add(this.txtRestorePath);
            this.tpRestore.Location = new System.Drawing.Point(8, 39);
            this.tpRestore.Name = "tpRestore";
            this.tpRestore.Padding = new System.Windows.Forms.Padding(3);
            this.tpRestore.Size = new System.Drawing.Size(753, 287);
            this.tpRestore.TabIndex = 1;
            this.tpRestore.Text = "数据库还原";
            this.tpRestore.UseVisualStyleBackColor = true;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.ForeColor = System.Drawing.Color.Red;
            this.labelEx2.Location = new System.Drawing.Point(32, 93);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(298, 24);
            this.labelEx2.TabIndex = 9;
            this.labelEx2.Text = "请确保您的备份是最新版本";
            // 
            // btnRestoreCancel
            // 
            this.btnRestoreCancel.Location = new System.Drawing.Point(434, 189);
            this.btnRestoreCancel.Name = "btnRestoreCancel";
            this.btnRestoreCancel.Size = new System.Drawing.Size(196, 65);
            this.btnRestoreCancel.TabIndex = 8;
            this.btnRestoreCancel.Text = "取消";
            this.btnRestoreCancel.UseVisualStyleBackColor = true;
            this.btnRestoreCancel.Click += new System.EventHandler(this.btnRestoreCancel_Click);
            // 
            // btnRestoreExecute
            // 
            this.btnRestoreExecute.Location = new System.Drawing.Point(106, 189);
            this.btnRestoreExecute.Name = "btnRestoreExecute";
            this.btnRestoreExecute.Size = new System.Drawing.Size(196, 65);
            this.btnRestoreExecute.TabIndex = 7;
            this.btnRestoreExecute.Text = "还原数据";
            this.btnRestoreExecute.UseVisualStyleBackColor = true;
            this.btnRestoreExecute.Click += new System.EventHandler(this.btnRestoreExecute_Click);
            // 
            // btnRestoreBackupPath
            // 
            this.btnRestoreBackupPath.Location = new System.Drawing.Point(586, 21);
            this.btnRestoreBackupPath.Name = "btnRestoreBackupPath";
            this.btnRestoreBackupPath.Size = new System.Drawing.Size(157, 45);
            this.btnRestoreBackupPath.TabIndex = 6;
            this.btnRestoreBackupPath.Text = "浏览...";
            this.btnRestoreBackupPath.UseVisualStyleBackColor = true;
            this.btnRestoreBackupPath.Click += new System.EventHandler(this.btnRestoreBackupPath_Click);
            // 
            // txtRestorePath
            // 
            this.txtRestorePath.Location = new System.Drawing.Point(19, 25);
            this.txtRestorePath.Name = "txtRestorePath";
            this.txtRestorePath.ReadOnly = true;
            this.txtRestorePath.Size = new System.Drawing.Size(561, 35);
            this.txtRestorePath.TabIndex = 5;
            // 
            // sfdBackup
            // 
            this.sfdBackup.DefaultExt = "db";
            this.sfdBackup.Filter = "DB Files (*.db)|*.db";
            // 
            // ofdRestore
            // 
            this.ofdRestore.DefaultExt = "db";
            this.ofdRestore.Filter = "DB Files (*.db)|*.db";
            // 
            // FrmBackupDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 334);
            this.Controls.Add(this.tabControlEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBackupDB";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据库备份和还原";
            this.Load += new System.EventHandler(this.FrmBackupDB_Load);
            this.tabControlEx1.ResumeLayout(false);
            this.tpBackup.ResumeLayout(false);
            this.tpBackup.PerformLayout();
            this.tpRestore.ResumeLayout(false);
            this.tpRestore.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControlEx1;
        private System.Windows.Forms.TabPage tpBackup;
        private System.Windows.Forms.TabPage tpRestore;
        private System.Windows.Forms.Button btnSelectBackupPath;
        private System.Windows.Forms.TextBox txtBackupPath;
        private System.Windows.Forms.Button btnBackupCancel;
        private System.Windows.Forms.Button btnBackupExecute;
        private System.Windows.Forms.Label labelEx1;
        private System.Windows.Forms.Label labelEx2;
        private System.Windows.Forms.Button btnRestoreCancel;
        private System.Windows.Forms.Button btnRestoreExecute;
        private System.Windows.Forms.Button btnRestoreBackupPath;
        private System.Windows.Forms.TextBox txtRestorePath;
        private System.Windows.Forms.SaveFileDialog sfdBackup;
        private System.Windows.Forms.OpenFileDialog ofdRestore;
    }
}
