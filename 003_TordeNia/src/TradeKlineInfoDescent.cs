using System.Collections;

namespace TordeNia
{
    /// <summary>
    /// Sorts K-line bars newest first (largest ApiKID first).
    /// </summary>
    public class TradeKlineInfoDescent : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((TradeKlineInfo)y).ApiKID.CompareTo(((TradeKlineInfo)x).ApiKID);
        }
    }
}
