/*
 * Holds one coin's balance for an account and API code, split into free and locked amounts. It
 * also carries USDT, ETH and BTC amounts as separate decimal fields. Every member is a plain
 * get/set property with no validation or rounding.
 */
namespace Entity
{
    public class CoinsBalanceInfo
    {
        private string _ApiCode;
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }

        private long _AccountID;
        public long AccountID
        {
            get { return _AccountID; }
            set { _AccountID = value; }
        }

        private string _CoinName;
        public string CoinName
        {
            get { return _CoinName; }
            set { _CoinName = value; }
        }

        private decimal _FreeBalance;
        public decimal FreeBalance
        {
            get { return _FreeBalance; }
            set { _FreeBalance = value; }
        }

        private decimal _LockedBalance;
        public decimal LockedBalance
        {
            get { return _LockedBalance; }
            set { _LockedBalance = value; }
        }

        /// <summary>
        /// USDTBalance, ETHBalance and BTCBalance are independent stored values; none is computed
        /// here from FreeBalance or LockedBalance.
        /// </summary>
        private decimal _USDTBalance;
        public decimal USDTBalance
        {
            get { return _USDTBalance; }
            set { _USDTBalance = value; }
        }

        private decimal _ETHBalance;
        public decimal ETHBalance
        {
            get { return _ETHBalance; }
            set { _ETHBalance = value; }
        }

        private decimal _BTCBalance;
        public decimal BTCBalance
        {
            get { return _BTCBalance; }
            set { _BTCBalance = value; }
        }
    }
}
