/*
 * Pairs an integer type value with its display name; both are plain stored values, defaulting to 0
 * and null.
 */
namespace Entity
{
    public class DepthTypeInfo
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
