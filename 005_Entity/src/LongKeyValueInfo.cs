/*
 * Same value-and-name pair as the integer versions, but the value is a 64-bit long.
 */
namespace Entity
{
    public class LongKeyValueInfo
    {
        private long _TypeValue;
        private string _TypeName;
        public long TypeValue
        {
            get { return _TypeValue; }
            set { _TypeValue = value; }
        }
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
    }
}
