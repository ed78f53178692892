// Stand-in for the sign-in service, which is not rebuilt here: the signed-in user is the one that
// Web.config's LoggedinUserCode names, with its allowed exchanges read from tblUser.
using System.Configuration;
using Mono.Data.Sqlite;

namespace FT
{
    /// <summary>
    /// Hands out the signed-in user.
    /// </summary>
    public static class SessionManager
    {
        /// <summary>The user that Web.config names, with the connection strings of Web.config.</summary>
        public static User GetLoggedinUser
        {
            get
            {
                User objUser = new User();
                objUser.UserCode = ConfigurationManager.AppSettings["LoggedinUserCode"];
                objUser.UserInfo = new UserInfo();
                objUser.UserInfo.OMConString = ConfigurationManager.ConnectionStrings["OMConString"].ConnectionString;
                objUser.UserInfo.OCTransactionDBConString = ConfigurationManager.ConnectionStrings["OCTransactionDBConString"].ConnectionString;

                using (SqliteConnection objConnection = new SqliteConnection(objUser.UserInfo.OMConString))
                using (SqliteCommand objCommand = new SqliteCommand("SELECT strExchangesAllowed FROM tblUser WHERE strUserCode = @UserCode", objConnection))
                {
                    objCommand.Parameters.AddWithValue("@UserCode", objUser.UserCode);
                    objConnection.Open();
                    objUser.ExchangesAllowed = (string)objCommand.ExecuteScalar();
                }
                return objUser;
            }
        }
    }
}
