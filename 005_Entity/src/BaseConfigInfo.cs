/*
 * Holds a network type number and a public and private key pair as plain get/set properties;
 * nothing here validates or transforms them.
 */
namespace Entity
{
    public class BaseConfigInfo
    {
        private int _NetworkType;
        public int NetworkType
        {
            get { return _NetworkType; }
            set { _NetworkType = value; }
        }

        private string _PubliceKey;
        public string PubliceKey
        {
            get { return _PubliceKey; }
            set { _PubliceKey = value; }
        }

        private string _PrivateKey;
        public string PrivateKey
        {
            get { return _PrivateKey; }
            set { _PrivateKey = value; }
        }

        
    }
}
