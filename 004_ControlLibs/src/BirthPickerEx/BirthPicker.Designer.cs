namespace ControlLibs.BirthPickerEx
{
    partial class BirthPicker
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cboBirthDay = new ControlLibs.ComboBoxEx.ComboBoxEx();
            this.cboBirthMonth = new ControlLibs.ComboBoxEx.ComboBoxEx();
            this.cboBirthYear = new ControlLibs.ComboBoxEx.ComboBoxEx();
            this.rdoLunarBirth = new ControlLibs.RadioButtonEx.RadioButtonEx();
            this.rdoSolarBirth = new ControlLibs.RadioButtonEx.RadioButtonEx();
            this.lblBirth = new ControlLibs.LabelEx.LabelEx();
            this.SuspendLayout();
            // 
            // cboBirthDay
            // 
            this.cboBirthDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBirthDay.FormattingEnabled = true;
            this.cboBirthDay.Location = new System.Drawing.Point(177, 21);
            this.cboBirthDay.Name = "cboBirthDay";
            this.cboBirthDay.Size = new System.Drawing.Size(60, 20);
            this.cboBirthDay.TabIndex = 5;
            this.cboBirthDay.SelectedIndexChanged += new System.EventHandler(this.cboBirthDay_SelectedIndexChanged);
            // 
            // cboBirthMonth
            // 
            this.cboBirthMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBirthMonth.FormattingEnabled = true;
            this.cboBirthMonth.Location = new System.Drawing.Point(111, 21);
            this.cboBirthMonth.Name = "cboBirthMonth";
            this.cboBirthMonth.Size = new System.Drawing.Size(60, 20);
            this.cboBirthMonth.TabIndex = 4;
            this.cboBirthMonth.SelectedIndexChanged += new System.EventHandler(this.cboBirthMonth_SelectedIndexChanged);
            // 
            // cboBirthYear
            // 
            this.cboBirthYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBirthYear.FormattingEnabled = true;
            this.cboBirthYear.Location = new System.Drawing.Point(6, 21);
            this.cboBirthYear.Name = "cboBirthYear";
            this.cboBirthYear.Size = new System.Drawing.Size(100, 20);
            this.cboBirthYear.TabIndex = 3;
            this.cboBirthYear.SelectedIndexChanged += new System.EventHandler(this.cboBirthYear_SelectedIndexChanged);
            // 
            // rdoLunarBirth
            // 
            this.rdoLunarBirth.AutoSize = true;
            this.rdoLunarBirth.Checked = true;
            this.rdoLunarBirth.Location = new System.Drawing.Point(166, 4);
            this.rdoLunarBirth.Name = "rdoLunarBirth";
            this.rdoLunarBirth.Size = new System.Drawing.Size(71, 16);
            this.rdoLunarBirth.TabIndex = 2;
            this.rdoLunarBirth.TabStop = true;
            this.rdoLunarBirth.Text = "农历生日";
            this.rdoLunarBirth.UseVisualStyleBackColor = true;
            this.rdoLunarBirth.CheckedChanged += new System.EventHandler(this.rdoLunarBirth_CheckedChanged);
            // 
            // rdoSolarBirth
            // 
            this.rdoSolarBirth.AutoSize = true;
            this.rdoSolarBirth.Location = new System.Drawing.Point(89, 3);
            this.rdoSolarBirth.Name = "rdoSolarBirth";
            this.rdoSolarBirth.Size = new System.Drawing.Size(71, 16);
            this.rdoSolarBirth.TabIndex = 1;
            this.rdoSolarBirth.Text = "公历生日";
            this.rdoSolarBirth.UseVisualStyleBackColor = true;
            // 
            // lblBirth
            // 
            this.lblBirth.AutoSize = true;
            this.lblBirth.Location = new System.Drawing.Point(4, 4);
            this.lblBirth.Name = "lblBirth";
            this.lblBirth.Size = new System.Drawing.Size(29, 12);
            this.lblBirth.TabIndex = 0;
            this.lblBirth.Text = "生日";
            // 
            // BirthPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboBirthDay);
            this.Controls.Add(this.cboBirthMonth);
            this.Controls.Add(this.cboBirthYear);
            this.Controls.Add(this.rdoLunarBirth);
            this.Controls.Add(this.rdoSolarBirth);
            this.Controls.Add(this.lblBirth);
            this.Name = "BirthPicker";
            this.Size = new System.Drawing.Size(242, 44);
            this.Load += new System.EventHandler(this.BirthPicker_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlLibs.LabelEx.LabelEx lblBirth;
        private ControlLibs.RadioButtonEx.RadioButtonEx rdoSolarBirth;
        private ControlLibs.RadioButtonEx.RadioButtonEx rdoLunarBirth;
        private ControlLibs.ComboBoxEx.ComboBoxEx cboBirthYear;
        private ControlLibs.ComboBoxEx.ComboBoxEx cboBirthMonth;
        private ControlLibs.ComboBoxEx.ComboBoxEx cboBirthDay;
    }
}
