// Talks HTTP to the pages that ./start.sh serves, over the data that seed.sql loads.
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// One client is shared by all tests. Each request path resolves against this base address,
    /// where the pages must already be running.
    /// </summary>
    static readonly HttpClient Client = new HttpClient { BaseAddress = new System.Uri("http://127.0.0.1:8080/") };

    [Fact]
    public async Task ReportListsEachPrintOfTheReceipt()
    {
        string html = await Client.GetStringAsync("InvoiceShowReceiptAll.aspx?tranID=10&comid=5");

        Assert.Contains("รายงาน ใบเสร็จย้อนหลัง", html);
        Assert.Contains("<span id=\"lbBranch\">สาขาทำการ</span>", html);
        Assert.Contains("<span id=\"lbInvoiceno\">หมายเลขใบเสร็จ</span> R0000123", html);
        Assert.Contains("<span id=\"Label1\">สถานะใบเสร็จ</span>  ใช้งาน ", html);
        // The capture takes each option's text, so the branch list must hold exactly one entry.
        Assert.Equal(new[] { "Shop Two" }, Regex.Matches(html, "<option[^>]*>([^<]*)</option>").Select(m => m.Groups[1].Value));
        // Two show( links mean two recorded prints for transaction 10 on computer 5.
        Assert.Equal(2, Regex.Matches(html, "javascript:show\\(").Count);
        // The show arguments are tranID, comid, PrintType and PrintNo. The PrintNo 0 row has a
        // label in its last column, where the later print shows its number.
        Assert.Contains("<a href=\"javascript:show(10,5,1,0);\">R0000123</a></td><td>01/12/26</td><td>พิมพ์จากระบบครั้งแรก</td>", html);
        Assert.Contains("<a href=\"javascript:show(10,5,1,1);\">R0000123</a></td><td>01/12/26</td><td>1</td>", html);
    }

    [Fact]
    public async Task CancelledReceiptShowsItsFullTaxInvoice()
    {
        string html = await Client.GetStringAsync("InvoiceShowReceiptAll.aspx?tranID=11&comid=5");

        // For a cancelled receipt, the full tax invoice number follows the status text.
        Assert.Contains("<span id=\"Label1\">สถานะใบเสร็จ</span>  ยกเลิกเพื่อออกใบกำกับภาษีเต็มรูป หมายเลข : FT0000456", html);
    }

    [Fact]
    public async Task UnknownReceiptAlertsNoData()
    {
        string html = await Client.GetStringAsync("InvoiceShowReceiptAll.aspx?tranID=999&comid=5");

        Assert.Contains("alert('ไม่พบข้อมูลที่ทำการข้อหา');", html);
        // An unmatched transaction yields the alert and no print rows.
        Assert.DoesNotContain("javascript:show(", html);
    }

    [Fact]
    public async Task MissingComidAlertsError()
    {
        // Without comid the page reaches its error alert, and only the start of the message is
        // checked.
        string html = await Client.GetStringAsync("InvoiceShowReceiptAll.aspx?tranID=10");

        Assert.Contains("alert('เกิดข้อผิดพลาด", html);
    }

    [Fact]
    public async Task PrintViewShowsOnlyThatPrintsLinesInOrder()
    {
        string html = await Client.GetStringAsync("InvoiceShowReceipt.aspx?tranID=10&comid=5&PrintType=1&PrintNo=1");

        Assert.Contains("<pre>Reprint line one\nReprint line two\n</pre>", html);
        // Text from another print of the same receipt must not appear.
        Assert.DoesNotContain("First print", html);
    }
}
