/*
 * Holds four string values about a sale (purchase date, last unbrick date, coverage end date and
 * purchase country) as settable properties with no validation or parsing. The fields start as
 * null, so reading a property that was never set returns null. Every accessor is marked
 * NoInlining, so the JIT keeps each get and set as a separate method call.
 */
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
    public class SalesInfoPara
    {
        /// <summary>
        /// Dates are kept as plain strings with no format enforced, so any text a caller assigns is
        /// returned unchanged.
        /// </summary>
        private string _purchaseDate;
        private string _lastUnbrickDate;
        private string _covEndDate;
        private string _purchCountry;

        public string PurchaseDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _purchaseDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _purchaseDate = value;
            }
        }

        public string LastUnbrickDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _lastUnbrickDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _lastUnbrickDate = value;
            }
        }

        public string CovEndDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _covEndDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _covEndDate = value;
            }
        }

        public string PurchCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _purchCountry;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _purchCountry = value;
            }
        }
    }
}
