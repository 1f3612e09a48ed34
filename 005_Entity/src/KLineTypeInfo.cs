/*
 * Pairs an integer K-line type value with its name as plain stored properties, with no checks or
 * defaults beyond 0 and null.
 */
namespace Entity
{
    public class KLineTypeInfo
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
