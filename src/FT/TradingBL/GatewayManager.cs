using System.Data;
using Mono.Data.Sqlite;

namespace FT.TradingBL
{
    /// <summary>
    /// Reads the market data of the order management database.
    /// </summary>
    public static class GatewayManager
    {
        #region Method

        /// <summary>
        /// Get the index scrip master: nMarketSegmentId, token, symbol and description, its rows
        /// grouped by segment in ascending order.
        /// </summary>
        /// <param name="strConString"></param>
        public static DataSet GetIndexScripMaster(string strConString)
        {
            DataSet dsIndexScripMaster = new DataSet();
            using (SqliteDataAdapter objAdapter = new SqliteDataAdapter("SELECT nMarketSegmentId, nToken, strSymbol, strDescription FROM tblIndexScripMaster ORDER BY nMarketSegmentId", strConString))
            {
                objAdapter.Fill(dsIndexScripMaster);
            }
            return dsIndexScripMaster;
        }

        #endregion
    }
}
