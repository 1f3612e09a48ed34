/*
 * Lets the user copy the database file garneren.db, found in the application base directory, to a
 * new file, or replace it with a chosen backup. On load, the form flattens its control tree with
 * GetAllChildControls and passes each control's Text through LocalizeString. LocalizeString loads
 * a translation dictionary from LangUtils once per process and fills in placeholders. The
 * read-only path boxes are filled only by the file dialogs. The execute handlers validate those
 * paths, copy the files and exit the application on success.
 */
using System;
using System.Windows.Forms;
using System.IO;
using LocalizeUtils;

namespace BackUpDB
{
    public partial class FrmBackupDB : Form
    {
        /// <summary>
        /// Static, so the dictionary is loaded at most once per process; it is set even when
        /// GetDict returns null, so a null result is not retried.
        /// </summary>
        private static bool IsInitLang = false;
        /// <summary>
        /// Maps source strings to translations; while null, texts are only formatted, not
        /// translated.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> LngDict = null;
        public FrmBackupDB()
        {
            InitializeComponent();
        }

        private void FrmBackupDB_Load(object sender, EventArgs e)
        {
            if (this.DesignMode == false)
            {
                //主窗体
                System.Collections.ArrayList barlist = new System.Collections.ArrayList();
                ControlItem ci = new ControlItem();
                ci.Ctrl = this;
                ci.ControlName = this.Name;
                ci.FullName = this.FindForm().GetType().FullName;
                barlist.Add(ci);
                // The list starts with the form and then holds every descendant in depth-first
                // order, so the caption, tab pages, labels and buttons are all translated.
                GetAllChildControls(ci, ref barlist);
                for (int i = 0; i < barlist.Count; i++)
                {
                    // A failure on one control is swallowed so the rest are still translated, for
                    // example a Text with stray braces that string.Format rejects.
                    try
                    {
                        ControlItem c = (ControlItem)barlist[i];
                        if (c != null)
                        {
                            if (c.Ctrl != null)
                            {
                                if (c.Ctrl.Text != null)
                                {
                                    c.Ctrl.Text = LocalizeString(c.Ctrl.Text);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }      

        private void btnSelectBackupPath_Click(object sender, EventArgs e)
        {
            // Prefixes a 14-digit local timestamp, year through second, so successive backups get
            // distinct, time-sortable names.
            sfdBackup.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "garneren.db";
            if (sfdBackup.ShowDialog() == DialogResult.OK)
            {
                this.txtBackupPath.Text = sfdBackup.FileName;
            }
        }

        private void btnBackupExecute_Click(object sender, EventArgs e)
        {
            // The live database is always this file beside the executable; restore writes to the
            // same path.
            string dstFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"garneren.db");
            if (!File.Exists(dstFilePath))
            {
                MessageBox.Show(LocalizeString("没有找到数据库文件"));
                return;
            }

            if (txtBackupPath.Text == "")
            {
                MessageBox.Show(LocalizeString("请选择备份保存路径"));
                btnSelectBackupPath.Focus();
                return;
            }

            // Refuses an existing target even if overwriting was confirmed in the save dialog;
            // File.Copy without overwrite would throw there anyway.
            if (File.Exists(txtBackupPath.Text))
            {
                MessageBox.Show(LocalizeString("文件已经存在，请重新选择"));
                btnSelectBackupPath.Focus();
                return;
            }

            try
            {
                File.Copy(dstFilePath, txtBackupPath.Text);
                MessageBox.Show(LocalizeString("备份成功至：{0}", txtBackupPath.Text));
                // Exits after success, so each run performs at most one backup or restore.
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizeString("备份文件时发生错误：{0}", ex.Message));
                return;
            }
        }

        private void btnBackupCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnRestoreBackupPath_Click(object sender, EventArgs e)
        {
            if (ofdRestore.ShowDialog() == DialogResult.OK)
            {
                this.txtRestorePath.Text = ofdRestore.FileName;
            }
        }

        private void btnRestoreExecute_Click(object sender, EventArgs e)
        {
            if (txtRestorePath.Text == "")
            {
                MessageBox.Show(LocalizeString("请选择数据库备份的路径"));
                btnRestoreBackupPath.Focus();
                return;
            }

            // Checked again because the picked file may have been moved or deleted since it was
            // chosen.
            if (!File.Exists(txtRestorePath.Text))
            {
                MessageBox.Show(LocalizeString("数据库备份文件不存在"));
                btnRestoreBackupPath.Focus();
                return;
            }

            string dstFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"garneren.db");
            try
            {
                if (MessageBox.Show(LocalizeString("确认执行还原吗？此操作将会覆盖原来的数据库！"), LocalizeString("确认"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The backup is copied beside the database first, so a copy that fails
                    // leaves the current database in place; only then is it replaced.
                    string tmpFilePath = dstFilePath + ".restore";
                    // Overwrite is true so a .restore file left by an earlier failed run does not
                    // block this one.
                    File.Copy(txtRestorePath.Text, tmpFilePath, true);
                    if (File.Exists(dstFilePath))
                    {
                        // File.Move does not overwrite, so the old database is removed first;
                        // between this delete and the move, no database file exists.
                        File.Delete(dstFilePath);
                    }

                    File.Move(tmpFilePath, dstFilePath);
                    MessageBox.Show(LocalizeString("数据库还原成功"));
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // If the failure came after the delete, the restored copy remains at the .restore
                // path.
                MessageBox.Show(LocalizeString("还原数据库时发生错误：{0}", ex.Message));
            }

        }

        private void btnRestoreCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// Uses the dictionary entry for orign if one exists, else orign itself, then always runs
        /// string.Format, so literal braces in a text throw FormatException even with no replaces.
        /// </summary>
        public static string LocalizeString(string orign, params object[] replaces)
        {
            if (IsInitLang == false)
            {
                LngDict = LangUtils.GetDict();
                IsInitLang = true;
            }

            if (LngDict != null)
            {
                string str = orign;//需要翻译

                if (LngDict.ContainsKey(orign))
                {
                    str = LngDict[orign];//翻译全局
                }

                return string.Format(str, replaces);
            }
            else
            {
                return string.Format(orign, replaces);
            }
        }
        /// <summary>
        /// Each child is appended before its own children are visited, giving depth-first order;
        /// the list is only appended to.
        /// </summary>
        private void GetAllChildControls(ControlItem ctrl, ref System.Collections.ArrayList list)
        {
            for (int i = 0; i < ctrl.Ctrl.Controls.Count; i++)
            {
                ControlItem childItem = new ControlItem();
                childItem.Ctrl = ctrl.Ctrl.Controls[i];
                childItem.ControlName = ctrl.Ctrl.Controls[i].Name;
                childItem.FullName = ctrl.FullName + "." + childItem.ControlName;
                list.Add(childItem);
                if (ctrl.Ctrl.Controls[i].Controls.Count > 0)
                {
                    GetAllChildControls(childItem, ref list);
                }
            }
        }

       
    }
}
