/*
 * Builds a tree of market indices for the logged-in user on the first page load and ticks the ones
 * the user has saved. SetIndexes turns the user's allowed-exchange string into market segment ids
 * and filters the index scrip master table to those segments. FillTreeView walks the filtered
 * rows, creating a parent node through AddParentTreeViewNodes the first time a segment appears and
 * a child per row through AddChildTreeViewNodes. Children are added to tnExchanges, the parent
 * created most recently, so a parent must be created before its children. Saved selections come
 * from ExchangeManager.GetIndicesData and are matched by token and segment id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using FT;
using FT.TradingBL;
using FT.GenericBL;

public class UserControls_ExchangeListUC : BaseUC
{
    #region Declaration

    protected FTWebControl.FTWebLiteral selExch;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Label lblMessage;
    protected Button btnSubmit;
    protected TreeView tvMain;

    /// <summary>
    /// Holds '|'-separated entries whose first ':'-separated field is an exchange.
    /// </summary>
    public string strExAllowed;
    public string strExChecked;
    public List<string> exchangeList;
    private TreeNode trMain;
    /// <summary>
    /// Holds the exchange node most recently created by AddParentTreeViewNodes;
    /// AddChildTreeViewNodes adds every child here.
    /// </summary>
    private TreeNode tnExchanges;

    /// <summary>
    /// Holds segment ids in the order FillTreeView first meets them; a new segment's position here
    /// is also used as its position in exchangeList.
    /// </summary>
    public List<int> lstExchangeIndices = new List<int>();
    /// <summary>
    /// Read once, when the control is constructed.
    /// </summary>
    private User objUser = SessionManager.GetLoggedinUser;
    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Builds the tree only on the first request, not on postbacks.
        if (!this.Page.IsPostBack)
        {
            SetIndexes();
        }
    }

    #endregion

    #region Method

    /// <summary>
    /// Get indexes data acc ExchangeList and put UI.
    /// </summary>
    public void SetIndexes()
    {
        char[] SEPERATOR = new char[] { ':' };

        try
        {
            strExAllowed = CommonMethods.AllowedExchInst(true, true, true, true, objUser.ExchangesAllowed, null, false, false);

            string[] arrExchangeInst = null;
            exchangeList = new List<string>();
            // For example, "A:1|B:2" gives the entries "A:1" and "B:2", and the loop then collects
            // ["A", "B"].
            string[] strIndicesAllowedOptions = strExAllowed.Split("|".ToCharArray());
            for (int i = 0; i < strIndicesAllowedOptions.Length; i++)
            {
                arrExchangeInst = strIndicesAllowedOptions[i].Split(SEPERATOR);
                exchangeList.Add(arrExchangeInst[0]);
            }

            DataSet dsIndexScripMaster = GatewayManager.GetIndexScripMaster(SessionManager.GetLoggedinUser.UserInfo.OMConString);
            DataTable oDataTable = dsIndexScripMaster.Tables[0];

            DataView dvIndexScripMaster = oDataTable.DefaultView;

            string strIndCodes = null;
            int nMarketSegmentId;

            foreach (string exchange in exchangeList)
            {
                nMarketSegmentId = CommonMethods.GetMappedMarketSegmentId(exchange);
                // Appends each id followed by a comma, so segments 1 and 2 give "1,2,".
                strIndCodes = string.Concat(strIndCodes, nMarketSegmentId, ",");
            }

            dvIndexScripMaster.RowFilter = "nMarketSegmentId in (" + strIndCodes + ")";

            if (dvIndexScripMaster.Table.Rows.Count > 0)
            {                
                FillTreeView(dvIndexScripMaster);
            }

        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so the page keeps whatever tree was built
            // before the failure.
            ErrorLog.WriteLog("ExchangeListUC.ascx", "SetIndexes", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// To fill treeview
    /// </summary>
    /// <param name="dvIndexScripMaster"></param>
    private void FillTreeView(DataView dvIndexScripMaster)
    {
        // tvMain must already hold a root node, because Nodes[0] is indexed directly.
        trMain = tvMain.Nodes[0];

        // ToTable copies only the rows that pass RowFilter; column 0 is the segment id, 1 the
        // token and 3 the description.
        DataTable resIndexScripMaster = dvIndexScripMaster.ToTable();

        for (int i = 0; i < resIndexScripMaster.Rows.Count; i++)
        {
            // A segment seen before adds its child under the current tnExchanges, so one segment's
            // rows must be contiguous or they land under another exchange.
            if (lstExchangeIndices.Contains(Convert.ToInt32(resIndexScripMaster.Rows[i][0])))
            {
                // Like its first row below, the rows that follow for segment 256 get no node.
                if (Convert.ToInt32(resIndexScripMaster.Rows[i][0]) != 256)
                {
                    AddChildTreeViewNodes(resIndexScripMaster.Rows[i][3].ToString(), resIndexScripMaster.Rows[i][1].ToString(), resIndexScripMaster.Rows[i][0].ToString());
                }
            }
            else
            {               
                lstExchangeIndices.Add(Convert.ToInt32(resIndexScripMaster.Rows[i][0]));

                // This is the position of the segment just recorded.
                int index = lstExchangeIndices.Count - 1;
                string exchange = exchangeList[index];

                // Segment 256 is recorded in lstExchangeIndices but gets no parent node, and none of
                // its rows is added to the tree.
                if (lstExchangeIndices[index] != 256)
                {
                    // The parent node shows the exchange name for the segment, with the segment id
                    // as its value, and the row's own child follows under it.
                    AddParentTreeViewNodes(CommonMethods.GetExchangeNameFromMappedSegmentId(lstExchangeIndices[index]), resIndexScripMaster.Rows[i][0].ToString());
                    AddChildTreeViewNodes(resIndexScripMaster.Rows[i][3].ToString(), resIndexScripMaster.Rows[i][1].ToString(), resIndexScripMaster.Rows[i][0].ToString());
                }
            }
        }
    }

    /// <summary>
    /// Update check box as par user's setting
    /// </summary>
    private void UpdateCheckBox()
    {
        strExChecked = ExchangeManager.GetIndicesData(objUser.UserCode, objUser.UserInfo.OCTransactionDBConString);

        string[] arrIndicesGroup = null;
        char[] SEPERATOR1 = new char[] { '|' };
        string[] arrIndices = strExChecked.Split(SEPERATOR1);
        string[] arrExchageScrip = null;

        TreeNodeCollection nodes = tvMain.Nodes;
        // Only the children of the first exchange node under the root are visited.
        TreeNodeCollection childNodes = nodes[0].ChildNodes[0].ChildNodes;

        foreach (TreeNode childNode in childNodes)
        {
            foreach (string strIndicesGroup in arrIndices)
            {
                // Split takes each '@' as a separator, so "X@@26027@@2" gives ["X", "", "26027",
                // "", "2"], and index 2 holds the token.
                arrIndicesGroup = strIndicesGroup.Split("@@".ToCharArray());
                // A value such as "$$26027$$2$$" splits on each '$' into ["", "", "26027", "", "",
                // "2", "", ""], so index 2 is the token.
                arrExchageScrip = childNode.Value.Split("$$".ToCharArray());

                if (arrExchageScrip[2] == arrIndicesGroup[2])
                {
                    childNode.Checked = true;
                }
            }
        }
    }

    /// <summary>
    /// To add ChildTreeViewNodes
    /// </summary>
    /// <param name="strSecurityDesc"></param>
    /// <param name="strToken"></param>
    /// <param name="strSegmentId"></param>
    private void AddChildTreeViewNodes(string strSecurityDesc, string strToken, string strSegmentId)
    {
        try
        {

            TreeNodeCollection nodes = tvMain.Nodes;

            // The node value wraps the token and the segment id in "$$", in the form
            // UpdateCheckBox parses.
            TreeNode trChild = new TreeNode(strSecurityDesc, "$$" + strToken + "$$" + strSegmentId + "$$");
            tnExchanges.ChildNodes.Add(trChild);

            // The saved selections are fetched again for every child added.
            strExChecked = ExchangeManager.GetIndicesData(objUser.UserCode, objUser.UserInfo.OCTransactionDBConString);

            string[] arrIndicesGroup = null;
            char[] SEPERATOR1 = new char[] { '|' };
            string[] arrIndices = strExChecked.Split(SEPERATOR1);

            if (strExChecked.Length > 0)
            {
                // The root is ticked whenever the user has any saved selection.
                nodes[0].Checked = true;

                foreach (string strIndicesGroup in arrIndices)
                {
                   if (strIndicesGroup != string.Empty)
                    {
                         arrIndicesGroup = strIndicesGroup.Split("@@".ToCharArray());

                    // For "X@@26027@@2", index 2 is "26027" and index 4 is "2", so a child with
                    // token 26027 in segment 2 is ticked.
                    if (strToken == arrIndicesGroup[2] && strSegmentId == arrIndicesGroup[4])
                    {
                        trChild.Checked = true;

                        if (arrIndicesGroup[4] == strSegmentId)
                        {
                            // The current exchange node is ticked along with the matching child.
                            tnExchanges.Checked = true;
                        }
                    }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, including the case where tnExchanges has not yet
            // been set.
            ErrorLog.WriteLog("ExchangeListUC.ascx", "AddChildTreeViewNodes", ex.ToString());
        }

    }

    /// <summary>
    /// To add AddParentTreeViewNodes
    /// </summary>
    /// <param name="strParentNode"></param>
    /// <param name="strMarketSegId"></param>
    private void AddParentTreeViewNodes(string strParentNode, string strMarketSegId)
    {
        try
        {
            tnExchanges = new TreeNode(strParentNode, strMarketSegId);
            // Setting tnExchanges here makes the following AddChildTreeViewNodes calls attach
            // under this exchange.
            trMain.ChildNodes.Add(tnExchanges);

            // Segment 1 also gets three fixed children. Their values carry segment id "2", so they
            // are ticked by saved entries for segment 2.
            if (strMarketSegId == "1")
            {
                AddChildTreeViewNodes("DOW JONES IND AVG", "26027", "2");
                AddChildTreeViewNodes("S&P500", "26028", "2");
                AddChildTreeViewNodes("FTSE100", "26039", "2");
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, and FillTreeView carries on with the next row.
            ErrorLog.WriteLog("ExchangeListUC.ascx", "AddParentTreeViewNodes", ex.ToString());
        }
    }
    #endregion
}
