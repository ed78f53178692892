namespace FT
{
    /// <summary>
    /// A signed-in user.
    /// </summary>
    public class User
    {
        #region Properties

        /// <summary>The user's code.</summary>
        public string UserCode { get; set; }

        /// <summary>The exchanges the user may use, as "NAME:instruments" entries joined by '|'.</summary>
        public string ExchangesAllowed { get; set; }

        /// <summary>Where the user's data is kept.</summary>
        public UserInfo UserInfo { get; set; }

        #endregion
    }

    /// <summary>
    /// The connection strings of a user's databases.
    /// </summary>
    public class UserInfo
    {
        #region Properties

        /// <summary>The order management database: the index scrip master.</summary>
        public string OMConString { get; set; }

        /// <summary>The transaction database: the user's saved indices.</summary>
        public string OCTransactionDBConString { get; set; }

        #endregion
    }
}
