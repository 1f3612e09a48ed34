/*
 * Holds one account's link to an API: its name and API code, the key, secret and public and
 * private key values, and a creation time. DisplayApiSecret is the only derived member. It gives a
 * masked form of the secret for display, while every other property returns exactly what was
 * assigned.
 */
using System;

using LocalizeUtils;

namespace Entity
{
    public class CoinsAccountInfo
    {
        private long _ID;
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _AccountName;
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        private string _ApiCode;
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }

        private string _ApiName;
        public string ApiName
        {
            get { return _ApiName; }
            set { _ApiName = value; }
        }

        /// <summary>
        /// Nothing here masks ApiKey, ApiSecret or PrivateKey. DisplayApiSecret is the only masked
        /// view.
        /// </summary>
        private string _ApiKey;
        public string ApiKey
        {
            get { return _ApiKey; }
            set { _ApiKey = value; }
        }

        private string _ApiSecret;
        public string ApiSecret
        {
            get { return _ApiSecret; }
            set { _ApiSecret = value; }
        }
        private string _PublicKey;
        public string PublicKey
        {
            get { return _PublicKey; }
            set { _PublicKey = value; }
        }

        private string _PrivateKey;
        public string PrivateKey
        {
            get { return _PrivateKey; }
            set { _PrivateKey = value; }
        }

        public string DisplayApiSecret
        {
            get {
                // A secret longer than four characters shows its first four followed by eight
                // asterisks, e.g. "abcdefgh" becomes "abcd********". Four characters or fewer are
                // returned whole, and so is a null secret.
                if (_ApiSecret != null && _ApiSecret.Length > 4)
                {
                    return _ApiSecret.Substring(0, 4) + "********";
                }
                return _ApiSecret;
            }
        }

        private DateTime _CreateTime;
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
    }
}
