/*
 * Tests the exchange-list code against the seeded src/App_Data/Program.db. One test starts the
 * site through start.sh, waits for its "Serving " line, downloads the page and reads the tree's
 * checkboxes from the HTML. The other tests call the segment table, the two database readers and
 * the error log directly.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using FT;
using FT.GenericBL;
using FT.TradingBL;
using Xunit;

public class ExchangeListTests
{
    #region Declaration

    /// <summary>
    /// Climbs four folders from the test binaries' folder to the folder that holds start.sh and
    /// src.
    /// </summary>
    private static readonly string strRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
    private static readonly string strConString = "Data Source=" + strRoot + "src/App_Data/Program.db";

    #endregion

    #region Tests

    /// <summary>
    /// start.sh serves Default.aspx, whose tree holds the seed's indices under their exchanges and
    /// ticks U1's saved choices, their parent and the root; no index of segment 256 (NCDEX) shows.
    /// </summary>
    [Fact]
    public void PageShowsSeedTreeWithSavedChoicesTicked()
    {
        // setsid gives start.sh and its children their own process group, whose id is this
        // process's id, so the finally block can signal them all at once.
        Process objHost = Process.Start(new ProcessStartInfo("setsid", strRoot + "start.sh") { UseShellExecute = false, RedirectStandardOutput = true });
        try
        {
            string strLine;
            while (!(strLine = objHost.StandardOutput.ReadLine()).StartsWith("Serving "))
            {
            }
            string strPage = null;
            // Retries every 500 ms; a WebException is swallowed only until two minutes have
            // passed, after which it propagates and fails the test.
            for (DateTime dtEnd = DateTime.Now.AddMinutes(2); strPage == null; Thread.Sleep(500))
            {
                try
                {
                    // Substring(8) drops the eight characters of "Serving ", leaving the URL.
                    strPage = new WebClient().DownloadString(strLine.Substring(8));
                }
                catch (WebException) when (DateTime.Now < dtEnd)
                {
                }
            }
            // Each node as its index path, text and a '*' when its box is ticked.
            string[] arrNodes = Regex.Matches(strPage, "_cs_([0-9_]+)\" type=\"checkbox\"( checked)?[^>]*><a [^>]*>([^<]*)</a>")
                .Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[3].Value + (m.Groups[2].Success ? " *" : "")).ToArray();
            Assert.Equal(new[]
            {
                "0 Indices *",
                "0_0 NSE *", "0_0_0 DOW JONES IND AVG *", "0_0_1 S&P500", "0_0_2 FTSE100", "0_0_3 NIFTY 50 *", "0_0_4 NIFTY BANK",
                "0_1 BSE", "0_1_0 SENSEX", "0_1_1 BSE 100"
            }, arrNodes);
        }
        finally
        {
            Process.Start("kill", "-TERM -- -" + objHost.Id).WaitForExit();
        }
    }

    [Fact]
    public void SegmentTableMapsBothWays()
    {
        Assert.Equal(256, CommonMethods.GetMappedMarketSegmentId("NCDEX"));
        Assert.Equal("NCDEX", CommonMethods.GetExchangeNameFromMappedSegmentId(256));
        // An unknown name gives 0, while the reverse lookup indexes the dictionary, so an unknown
        // id there would throw KeyNotFoundException.
        Assert.Equal(0, CommonMethods.GetMappedMarketSegmentId("XYZ"));
    }

    [Fact]
    public void IndicesDataIsEmptyForUserWithoutSavedChoices()
    {
        // With no row, ExecuteScalar yields null, and Convert.ToString turns that into "".
        Assert.Equal("", ExchangeManager.GetIndicesData("U2", strConString));
    }

    [Fact]
    public void IndexScripMasterComesGroupedBySegment()
    {
        DataTable dtIndexScripMaster = GatewayManager.GetIndexScripMaster(strConString).Tables[0];
        // SQLite integers come back as long, hence the cast.
        long[] arrSegments = dtIndexScripMaster.Rows.Cast<DataRow>().Select(r => (long)r[0]).ToArray();

        Assert.Equal("nMarketSegmentId", dtIndexScripMaster.Columns[0].ColumnName);
        // Comparing with a sorted copy checks ascending order: 1,1,3 passes, 3,1 fails.
        Assert.Equal(arrSegments.OrderBy(n => n), arrSegments);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ErrorLogAddsStackTraceOnlyWhenAsked(bool bStackTrace)
    {
        string strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(strDir);
        // Points DataDirectory, which WriteLog reads, at a new empty folder so the log holds only
        // this run's entry.
        AppDomain.CurrentDomain.SetData("DataDirectory", strDir);
        // Throwing the exception gives it a real stack trace; an exception that is only
        // constructed has a null StackTrace.
        Exception ex = Assert.Throws<InvalidOperationException>((Action)(() => { throw new InvalidOperationException("boom"); }));

        ErrorLog.WriteLog("Page.aspx", "Method", bStackTrace, ex);

        string strLog = File.ReadAllText(Path.Combine(strDir, "ErrorLog.txt"));
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d Page.aspx Method: boom", strLog);
        Assert.Equal(bStackTrace, strLog.Contains(ex.StackTrace));
    }

    #endregion
}
