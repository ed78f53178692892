using System;
using Mono.Data.Sqlite;

namespace FT.TradingBL
{
    /// <summary>
    /// Reads the users' exchange settings of the transaction database.
    /// </summary>
    public static class ExchangeManager
    {
        #region Method

        /// <summary>
        /// Get the user's saved indices as "exchange@@token@@segment" entries joined by '|', or ""
        /// when the user has none.
        /// </summary>
        /// <param name="strUserCode"></param>
        /// <param name="strConString"></param>
        public static string GetIndicesData(string strUserCode, string strConString)
        {
            using (SqliteConnection objConnection = new SqliteConnection(strConString))
            using (SqliteCommand objCommand = new SqliteCommand("SELECT strIndices FROM tblUserIndices WHERE strUserCode = @UserCode", objConnection))
            {
                objCommand.Parameters.AddWithValue("@UserCode", strUserCode);
                objConnection.Open();
                return Convert.ToString(objCommand.ExecuteScalar());
            }
        }

        #endregion
    }
}
