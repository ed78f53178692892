using System.Collections.Generic;

namespace FT
{
    /// <summary>
    /// Methods shared by the site's pages and controls.
    /// </summary>
    public static class CommonMethods
    {
        #region Declaration

        /// <summary>Each market segment id that the data uses, with its exchange's name.</summary>
        private static readonly Dictionary<int, string> dictSegments = new Dictionary<int, string>
        {
            { 1, "NSE" },
            { 3, "BSE" },
            { 256, "NCDEX" }
        };

        #endregion

        #region Method

        /// <summary>
        /// Get the user's allowed exchanges as "NAME:instruments" entries joined by '|'. The other
        /// arguments that callers pass carry no meaning here.
        /// </summary>
        /// <param name="strExchangesAllowed">The user's allowed exchanges, in that form</param>
        public static string AllowedExchInst(bool bOption1, bool bOption2, bool bOption3, bool bOption4, string strExchangesAllowed, List<string> lstOption, bool bOption5, bool bOption6)
        {
            return strExchangesAllowed;
        }

        /// <summary>
        /// Get the market segment id of an exchange, or 0 when the name has none.
        /// </summary>
        /// <param name="strExchange"></param>
        public static int GetMappedMarketSegmentId(string strExchange)
        {
            foreach (KeyValuePair<int, string> kvSegment in dictSegments)
            {
                if (kvSegment.Value == strExchange)
                {
                    return kvSegment.Key;
                }
            }
            return 0;
        }

        /// <summary>
        /// Get the name of the exchange of a market segment id.
        /// </summary>
        /// <param name="nSegmentId"></param>
        public static string GetExchangeNameFromMappedSegmentId(int nSegmentId)
        {
            return dictSegments[nSegmentId];
        }

        #endregion
    }
}
