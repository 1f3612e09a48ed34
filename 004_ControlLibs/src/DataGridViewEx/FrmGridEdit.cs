/*
 * A dialog that lets the user choose which columns of a DataGridViewEx are shown. On load it lists
 * each usable ColumnList entry except the main key, ticked unless the saved Configs mark it
 * hidden. On save it serializes the main-key entry plus one entry per listed row. It writes them
 * to an ".xt" file under the application startup folder, in a path built from the owning form's
 * type name and the grid's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using FuncUtility;

namespace ControlLibs.DataGridViewEx
{
    public class FrmGridEdit : BaseForm
    {       
        private DataGridViewEx dgv;
        /// <summary>
        /// May be null or empty; either way the load step treats it as a first edit and ticks every
        /// column.
        /// </summary>
        private DataGridCoustomerConfigCollectionInfo Configs;//表格设置
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each entry is split on ':' into the column name, the display text and further parts.
        /// Entries with fewer than three parts are ignored.
        /// </summary>
        private string[] ColumnList;
        /// <summary>
        /// This column never appears in the edit list but is written back as the first saved entry.
        /// </summary>
        private string MainKey = "";
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvedit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnText;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsVisi;

        public FrmGridEdit(DataGridViewEx _dgv, DataGridCoustomerConfigCollectionInfo _Configs, string[] _ColumnList, string _MainKey)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            //每个表格允许存储和编辑表格列表
            dgv = _dgv;
            Configs = _Configs;
            ColumnList = _ColumnList;
            MainKey = _MainKey;
        }


        private void FrmGridEdit_Load(object sender, System.EventArgs e)
        {
            dgvedit.Rows.Clear();
            // With no saved settings, every column starts as shown.
            if (Configs == null || Configs.Configs.Length == 0)
            {//新建

                for (int i = 0; i < ColumnList.Length; i++)
                {
                    string[] parts = ColumnList[i].Split(':');
                    if (parts.Length >= 3 && parts[0] != MainKey)
                    {
                        this.dgvedit.Rows.Add(parts[0], parts[1], true);
                    }
                }

            }
            else
            {//读取
                for (int i = 0; i < ColumnList.Length; i++)
                {
                    string[] parts = ColumnList[i].Split(':');
                    if (parts.Length >= 3 && parts[0] != MainKey)
                    {
                        bool ishidden = false;
                        // A column is unticked if any saved entry with its name has CoustomerShow
                        // 0. Columns missing from Configs default to shown. For example,
                        // "Qty:数量:int" with a saved Qty entry at 0 adds the row ("Qty", "数量",
                        // false).
                        for (int j = 0; j < Configs.Configs.Length; j++)
                        {
                            if (parts[0] == Configs.Configs[j].ColumnName && Configs.Configs[j].CoustomerShow == 0)
                            {
                                ishidden = true;
                            }
                        }
                        if (!ishidden)
                        {
                            this.dgvedit.Rows.Add(parts[0], parts[1], true);
                        }
                        else
                        {
                            this.dgvedit.Rows.Add(parts[0], parts[1], false);
                        }
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                #region 保存到文件
                System.Collections.ArrayList al = new System.Collections.ArrayList();

                //保存主键
              
                DataGridCoustomerConfigInfo keyConfig = null;
               
                // When Configs exists, the key entry is copied from it, and the last match wins.
                // If no entry has the MainKey name, including when the array is empty, no key
                // entry is saved.
                if (Configs != null)
                {
                    for (int i = 0; i < Configs.Configs.Length; i++)
                    {
                        if (Configs.Configs[i].ColumnName == this.MainKey)
                        {
                            keyConfig = Configs.Configs[i];
                        }
                        
                    }              
                    
                }
                else if(MainKey!=null&&MainKey!="")
                {                  
                    // A freshly made key entry is marked hidden by both the user flag and the
                    // system flag.
                    keyConfig = new DataGridCoustomerConfigInfo();
                    keyConfig.ColumnName = MainKey;
                    keyConfig.ColumnText = MainKey;
                    keyConfig.CoustomerShow = 0;
                    keyConfig.SysHidden = 1;                
                }

                if (keyConfig !=null)
                {
                    al.Add(keyConfig);
                }
               
                
                // This counts the ticked rows. If it stays at zero, the save is refused before any
                // file is touched.
                int IsVisCount = 0;


                for (int i = 0; i < dgvedit.Rows.Count; i++)
                {
                    DataGridCoustomerConfigInfo dc = new DataGridCoustomerConfigInfo();

                    // Load fills this column only with true or false, so the cast to bool holds.
                    if ((bool)dgvedit.Rows[i].Cells["IsVisi"].Value)
                    {
                        dc.CoustomerShow = 1;
                        IsVisCount ++;
                    }
                    else
                    {
                        dc.CoustomerShow = 0;
                    }
                    dc.ColumnName = dgvedit.Rows[i].Cells["ColumnName"].Value.ToString();
                    dc.ColumnText = dgvedit.Rows[i].Cells["ColumnText"].Value.ToString();
                    
                    al.Add(dc);
                }

                if (IsVisCount <= 0)
                {
                    MessageBox.Show("不允许全部不显示！");
                    return;
                }

                // SerialCode is the form's full type name plus the grid name, for example
                // "App.Forms.FrmOrder.dgvMain".
                byte[] bytes = FuncUtility.Utils.Serialize(new DataGridCoustomerConfigCollectionInfo()
                {
                    Configs = (DataGridCoustomerConfigInfo[])al.ToArray(typeof(DataGridCoustomerConfigInfo)),
                    SerialCode = dgv.FindForm().GetType().FullName + "." + dgv.Name
                });

                // Each namespace segment becomes a folder level, and empty segments are dropped.
                // "App.Forms.FrmOrder" gives "App\Forms\FrmOrder\", and the file then becomes
                // "App\Forms\FrmOrder\dgvMain.xt" under the startup path.
                string[] dirs = dgv.FindForm().GetType().FullName.Split('.');
                string dir = "";
                for (int i = 0; i < dirs.Length; i++)
                {
                    if (dirs[i].Trim() != "")
                    { 
                        dir += dirs[i].Trim() + "\\";
                    }
                }

                string formDir = Path.Combine(Application.StartupPath, dir);//窗体目录

                dir = dir + dgv.Name + ".xt";

                string filename = Path.Combine(Application.StartupPath, dir);

                // The folder must exist before the FileStream can create the file inside it.
                if (!System.IO.Directory.Exists(formDir))
                {
                    System.IO.Directory.CreateDirectory(formDir);
                }

                if (System.IO.File.Exists(filename))
                {
                    System.IO.File.Delete(filename);
                }

                FileStream fs = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
                fs.Dispose();

                // This is set only after the bytes are written, so the caller sees OK only when
                // the file was saved.
                this.DialogResult = DialogResult.OK;


                #endregion
            }
            catch
            {
                // Any exception in the block lands here, including serialization and IO errors.
                // The dialog stays open with no result set.
                MessageBox.Show("编辑表格失败，需要硬盘写权限！");
            }
        }



        /// <summary>
        /// Compares only the part before the first ':' of each entry and stops at the first match.
        /// It returns false for an empty list.
        /// </summary>
        private bool IsInColumnList(string ColumnName, string[] list)
        {
            bool isin = false;

            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].Split(':')[0] == ColumnName)
                {
                    isin = true;
                    break;
                }
            }

            return isin;
        }


        #region Component Designer generated code
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components container, if any, before the base form
            // disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGridEdit));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgvedit = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsVisi = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvedit)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(134, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(33, 189);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dgvedit
            // 
            this.dgvedit.AllowUserToAddRows = false;
            this.dgvedit.AllowUserToDeleteRows = false;
            this.dgvedit.AllowUserToResizeColumns = false;
            this.dgvedit.AllowUserToResizeRows = false;
            this.dgvedit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvedit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnText,
            this.IsVisi});
            this.dgvedit.Location = new System.Drawing.Point(2, 1);
            this.dgvedit.Name = "dgvedit";
            this.dgvedit.RowHeadersVisible = false;
            this.dgvedit.RowTemplate.Height = 23;
            this.dgvedit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvedit.Size = new System.Drawing.Size(235, 184);
            this.dgvedit.TabIndex = 3;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "ColumnName";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Visible = false;
            // 
            // ColumnText
            // 
            this.ColumnText.HeaderText = "列名";
            this.ColumnText.Name = "ColumnText";
            this.ColumnText.ReadOnly = true;
            this.ColumnText.Width = 120;
            // 
            // IsVisi
            // 
            this.IsVisi.HeaderText = "是否显示";
            this.IsVisi.Name = "IsVisi";
            this.IsVisi.Width = 90;
            // 
            // FrmGridEdit
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(237, 223);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvedit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGridEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表格列显示设置";
            this.Load += new System.EventHandler(this.FrmGridEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvedit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
