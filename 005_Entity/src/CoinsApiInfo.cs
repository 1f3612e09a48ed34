/*
 * Describes one API entry: an ID, a display name, a code, a module configuration string, a bill
 * type number and a trade fee. All are plain get/set properties.
 */
namespace Entity
{
    public class CoinsApiInfo
    {
        private long _ID;
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _ApiName;
        public string ApiName
        {
            get { return _ApiName; }
            set { _ApiName = value; }
        }

        private string _ApiCode;
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }

        private string _ModuleConfig;
        public string ModuleConfig
        {
            get { return _ModuleConfig; }
            set { _ModuleConfig = value; }
        }

        private int _BillType;
        public int BillType
        {
            get { return _BillType; }
            set { _BillType = value; }
        }

        /// <summary>
        /// The fee is held as a string rather than a decimal, so no numeric check happens on
        /// assignment.
        /// </summary>
        private string _TradeFee;
        public string TradeFee
        {
            get { return _TradeFee; }
            set { _TradeFee = value; }
        }
    }
}
