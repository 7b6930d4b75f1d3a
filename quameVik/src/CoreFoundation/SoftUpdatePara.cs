/*
 * Carries the parameters for one software update entry: an icon URL, an update URL, an id, a
 * shorthand and several flags describing where the entry came from. Two constructors fill it for
 * two cases. One takes the full set of seller-side values, and the other builds a local entry from
 * only the URLs and the local flag. Both constructors assign through the properties, so the same
 * setters that callers use also run for constructor input. Every accessor is marked NoInlining,
 * keeping each get and set as a real call.
 */
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
    public class SoftUpdatePara
    {
        /// <summary>
        /// String fields start as empty strings, so a constructor that does not set one leaves it
        /// empty rather than null. Passing null explicitly still stores null.
        /// </summary>
        private string _iconUrl = "";
        private string _softUpdateUrl = "";
        /// <summary>
        /// Bool fields default to false, which is what the second constructor leaves in IsChinaNet,
        /// IsBackInfo and IsComeFromSeller.
        /// </summary>
        private bool _isChinaNet;
        private string _shortHand = "";
        private string _softId = "";
        private bool _isBackInfo;
        private bool _isComeFromSeller;
        private bool _isComeFromLocal;

        public string IconUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _iconUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _iconUrl = value;
            }
        }

        public string SoftUpdateUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _softUpdateUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _softUpdateUrl = value;
            }
        }

        public bool IsChinaNet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isChinaNet;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isChinaNet = value;
            }
        }

        public string ShortHand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shortHand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shortHand = value;
            }
        }

        public string SoftId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _softId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _softId = value;
            }
        }

        public bool IsBackInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isBackInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isBackInfo = value;
            }
        }

        public bool IsComeFromSeller
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isComeFromSeller;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isComeFromSeller = value;
            }
        }

        public bool IsComeFromLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isComeFromLocal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isComeFromLocal = value;
            }
        }

        /// <summary>
        /// IsComeFromLocal is not a parameter here, so it stays false for every object built this
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoftUpdatePara(string iconUrl, string softUpdateUrl, bool isChinaNet, string softId, bool isBackInfo, bool isComeFromSeller, string shortHand)
        {
            IconUrl = iconUrl;
            SoftUpdateUrl = softUpdateUrl;
            IsChinaNet = isChinaNet;
            SoftId = softId;
            IsBackInfo = isBackInfo;
            IsComeFromSeller = isComeFromSeller;
            ShortHand = shortHand;
        }

        /// <summary>
        /// Only the two URLs and the local flag are set. ShortHand and SoftId remain empty strings,
        /// and the other three flags stay false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoftUpdatePara(string iconUrl, string softUpdateUrl, bool isComeFromLocal)
        {
            IconUrl = iconUrl;
            SoftUpdateUrl = softUpdateUrl;
            IsComeFromLocal = isComeFromLocal;
        }
    }
}
