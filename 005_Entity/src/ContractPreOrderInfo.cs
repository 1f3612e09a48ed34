/*
 * Holds one pending contract order: its ID, which starts as an empty string rather than null, its
 * price, an integer ticket count and an integer order type. No property checks or converts what is
 * set.
 */
namespace Entity
{
    public class ContractPreOrderInfo
    {
        private string _OrderID="";
        private decimal _OrderPrice;
        private int _TicketAmt;
        private int _OrderType;
        public string OrderID
        {
            get { return _OrderID; }
            set { _OrderID = value; }
        }
        public decimal OrderPrice
        {
            get { return _OrderPrice; }
            set { _OrderPrice = value; }
        }
        public int TicketAmt
        {
            get { return _TicketAmt; }
            set { _TicketAmt = value; }
        }
        public int OrderType
        {
            get { return _OrderType; }
            set { _OrderType = value; }
        }
    }
}
