/*
 * Pairs an integer type value with its display name; both are plain properties with no validation.
 */
namespace Entity
{
    public class CancelPartialTypeInfo
    {
        private int _TypeValue;
        public int TypeValue
        {
            get { return _TypeValue; }
            set { _TypeValue = value; }
        }

        private string _TypeName;
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
    }
}
