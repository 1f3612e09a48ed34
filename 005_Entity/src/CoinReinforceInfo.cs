/*
 * Holds one level of the stepwise reinforcement settings, built by
 * CoinsContractInfo.ReinforceConfig from a colon-separated entry. It carries the fee type, rate,
 * percent, percent back, and the optional drop maximum, minimum and back values.
 */
namespace Entity
{
    public class CoinReinforceInfo
    {
        private int _ReinforceFeeType;
        public int ReinforceFeeType
        {
            get { return _ReinforceFeeType; }
            set { _ReinforceFeeType = value; }
        }

        private decimal _ReinforceRate;
        public decimal ReinforceRate
        {
            get { return _ReinforceRate; }
            set { _ReinforceRate = value; }
        }

        private decimal _ReinforcePercent;
        public decimal ReinforcePercent
        {
            get 
            {
                // A zero or negative stored value reads back as 0.01, so an unset or parsed 0
                // never reaches callers. For example, a stored -5 reads as 0.01 and a stored 0.3
                // reads as 0.3.
                if (_ReinforcePercent <= decimal.Zero)
                {
                    return 0.01M;
                }
                return _ReinforcePercent; 
            }
            set { _ReinforcePercent = value; }
        }

        private decimal _ReinforcePercentBack;
        public decimal ReinforcePercentBack
        {
            get { return _ReinforcePercentBack; }
            set { _ReinforcePercentBack = value; }
        }

        private decimal _DropMax;
        public decimal DropMax
        {
            get { return _DropMax; }
            set { _DropMax = value; }
        }

        private decimal _DropMin;
        public decimal DropMin
        {
            get { return _DropMin; }
            set { _DropMin = value; }
        }

        private decimal _DropBack;
        public decimal DropBack
        {
            get { return _DropBack; }
            set { _DropBack = value; }
        }
    }
}
