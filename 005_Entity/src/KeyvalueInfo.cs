/*
 * Holds a pair of an integer value and a text name; the properties only store what is set, with 0
 * and null by default.
 */
namespace Entity
{
    public class KeyvalueInfo
    {
        private int _TypeValue;
        private string _TypeName;
        /// <summary>
        /// 类型值
        /// </summary>
        public int TypeValue
        {
            get { return _TypeValue; }
            set { _TypeValue = value; }
        }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }

    }
}
