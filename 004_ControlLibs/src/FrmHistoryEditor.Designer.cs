namespace ControlLibs
{
    partial class FrmHistoryEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHistoryEditor));
            this.dgvHistoryList = new ControlLibs.DataGridViewEx.DataGridViewEx();
            this.HistoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new ControlLibs.PanelEx.PanelEx();
            this.btnCancel = new ControlLibs.ButtonEx.ButtonEx();
            this.btnSave = new ControlLibs.ButtonEx.ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoryList)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvHistoryList
            // 
            this.dgvHistoryList.AllowUserToResizeRows = false;
            this.dgvHistoryList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistoryList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HistoryName});
            this.dgvHistoryList.DisplaySumRowHeader = false;
            this.dgvHistoryList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHistoryList.Location = new System.Drawing.Point(0, 0);
            this.dgvHistoryList.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.dgvHistoryList.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvHistoryList.MergeColumnNames")));
            this.dgvHistoryList.MultiSelect = false;
            this.dgvHistoryList.Name = "dgvHistoryList";
            this.dgvHistoryList.RowTemplate.Height = 23;
            this.dgvHistoryList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistoryList.Size = new System.Drawing.Size(472, 476);
            this.dgvHistoryList.SummaryColumns = new string[0];
            this.dgvHistoryList.SummaryRowBackColor = System.Drawing.Color.White;
            this.dgvHistoryList.SummaryRowSpace = 0;
            this.dgvHistoryList.SummaryRowVisible = false;
            this.dgvHistoryList.SumRowHeaderText = "合计";
            this.dgvHistoryList.SumRowHeaderTextBold = true;
            this.dgvHistoryList.TabIndex = 1;
            // 
            // HistoryName
            // 
            this.HistoryName.HeaderText = "记录名称";
            this.HistoryName.Name = "HistoryName";
            this.HistoryName.Width = 150;
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.btnSave);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 476);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(472, 60);
            this.panelEx1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(322, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 46);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消&E";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(212, 8);
            this.btnSave.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(98, 46);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存&S";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmHistoryEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 536);
            this.Controls.Add(this.dgvHistoryList);
            this.Controls.Add(this.panelEx1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHistoryEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "历史记录编辑器";
            this.Load += new System.EventHandler(this.FrmHistoryEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistoryList)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ControlLibs.DataGridViewEx.DataGridViewEx dgvHistoryList;
        private System.Windows.Forms.DataGridViewTextBoxColumn HistoryName;
        private ControlLibs.PanelEx.PanelEx panelEx1;
        private ControlLibs.ButtonEx.ButtonEx btnCancel;
        private ControlLibs.ButtonEx.ButtonEx btnSave;
    }
}
