using System;

namespace TALLETOR2Pro
{
    /// <summary>
    /// 币种账户
    /// </summary>
    public class CoinsAccountInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        private long _ID;
        /// <summary>
        /// Database id, filled by GetAccountsList. AddAccount returns the new id but does not set
        /// it here.
        /// </summary>
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 新编号
        /// </summary>
        private long _NewID;
        public long NewID
        {
            get { return _NewID; }
            set { _NewID = value; }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        private string _AccountName;
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        /// <summary>
        /// 平台编号
        /// </summary>
        private string _ApiCode;
        /// <summary>
        /// Listing matches this against XT_CoinsApi.ApiCode to fill ApiName, which AddAccount never
        /// writes.
        /// </summary>
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }

        /// <summary>
        /// 平台名称
        /// </summary>
        private string _ApiName;
        public string ApiName
        {
            get { return _ApiName; }
            set { _ApiName = value; }
        }

        /// <summary>
        /// ApiKey
        /// </summary>
        private string _ApiKey;
        public string ApiKey
        {
            get { return _ApiKey; }
            set { _ApiKey = value; }
        }

        /// <summary>
        /// ApiSecret
        /// </summary>
        private string _ApiSecret;
        public string ApiSecret
        {
            get { return _ApiSecret; }
            set { _ApiSecret = value; }
        }

        /// <summary>
        /// 公钥
        /// </summary>
        private string _PublicKey;
        public string PublicKey
        {
            get { return _PublicKey; }
            set { _PublicKey = value; }
        }
        
        /// <summary>
        /// 私钥
        /// </summary>
        private string _PrivateKey;
        public string PrivateKey
        {
            get { return _PrivateKey; }
            set { _PrivateKey = value; }
        }

        /// <summary>
        /// Shows only the first four characters of the secret, followed by eight asterisks, so
        /// "abcdef" becomes "abcd********". Secrets of four characters or fewer are returned whole,
        /// and so is a null secret.
        /// </summary>
        public string DisplayApiSecret
        {
            get 
            {
                if (_ApiSecret != null && _ApiSecret.Length > 4)
                {
                    return _ApiSecret.Substring(0, 4) + "********";
                }
                return _ApiSecret;
            }
        }




        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _CreateTime;
        /// <summary>
        /// Filled only when read back by GetAccountsList, because AddAccount does not insert it.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }


    }
}
