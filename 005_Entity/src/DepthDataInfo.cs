/*
 * Carries one order-book snapshot for a symbol from one API source. The ask and bid sides and the
 * close, history, maximum and minimum prices are all kept as text. Nothing in this class parses,
 * validates or converts them.
 */
namespace Entity
{
    public class DepthDataInfo
    {
        private string _ApiCode;
        private string _Symbol;
        /// <summary>
        /// DataTime and CurrentTime are raw long values; this class fixes no unit for them.
        /// </summary>
        private long _DataTime;
        private long _CurrentTime;
        private string _Asks;
        private string _Bids;
        private string _ClosePrice;
        private string _HistoryPrice;
        private string _MaxPrice;
        private string _MinPrice;

        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        public long DataTime
        {
            get { return _DataTime; }
            set { _DataTime = value; }
        }
        public long CurrentTime
        {
            get { return _CurrentTime; }
            set { _CurrentTime = value; }
        }
        public string Asks
        {
            get { return _Asks; }
            set { _Asks = value; }
        }
        public string Bids
        {
            get { return _Bids; }
            set { _Bids = value; }
        }
        public string ClosePrice
        {
            get { return _ClosePrice; }
            set { _ClosePrice = value; }
        }
        public string HistoryPrice
        {
            get { return _HistoryPrice; }
            set { _HistoryPrice = value; }
        }
        public string MaxPrice
        {
            get { return _MaxPrice; }
            set { _MaxPrice = value; }
        }
        public string MinPrice
        {
            get { return _MinPrice; }
            set { _MinPrice = value; }
        }
    }
}
