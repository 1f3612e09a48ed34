using System;

namespace ControlLibs.DataGridViewEx
{
    /// <summary>
    /// 表格的一列的用户设置
    /// </summary>
    [Serializable]
    public class DataGridCoustomerConfigInfo
    {
        private string _ColumnName;
        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        private string _ColumnText;
        public string ColumnText
        {
            get { return _ColumnText; }
            set { _ColumnText = value; }
        }

        /// <summary>
        /// 1 shows the column, 0 hides it.
        /// </summary>
        private int _CoustomerShow;
        public int CoustomerShow
        {
            get { return _CoustomerShow; }
            set { _CoustomerShow = value; }
        }

        /// <summary>
        /// 1 marks a column the program always hides, such as the key.
        /// </summary>
        private int _SysHidden;
        public int SysHidden
        {
            get { return _SysHidden; }
            set { _SysHidden = value; }
        }
    }

    /// <summary>
    /// 表格设置: every column's setting for one grid, named by SerialCode.
    /// </summary>
    [Serializable]
    public class DataGridCoustomerConfigCollectionInfo
    {
        private DataGridCoustomerConfigInfo[] _Configs = new DataGridCoustomerConfigInfo[0];
        public DataGridCoustomerConfigInfo[] Configs
        {
            get { return _Configs; }
            set { _Configs = value; }
        }

        private string _SerialCode;
        public string SerialCode
        {
            get { return _SerialCode; }
            set { _SerialCode = value; }
        }
    }
}
