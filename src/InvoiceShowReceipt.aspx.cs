/*
 * Renders the stored lines of one receipt print as HTML-encoded text. Page_Load opens a connection
 * through CDBUtil, reads the matching LineText rows in LineNo order and appends each one to the
 * public Lines field. OnUnload closes that same connection after the base handler runs.
 */
using System;
using System.Web;
using POSMySQL.POSControl;
using MySql.Data.MySqlClient;


public partial class InvoiceShowReceipt : System.Web.UI.Page
{
    CDBUtil getInit = new CDBUtil();
    /// <summary>
    /// Unopened until Page_Load replaces it, so OnUnload always has an object to close.
    /// </summary>
    MySqlConnection Coninit = new MySqlConnection();
    public string Lines = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The connection opened here is closed in OnUnload.
        Coninit = getInit.EstablishConnection();

        // The lines of one recorded print, matched on the four values of the report's show() link.
        MySqlCommand cmd = new MySqlCommand("select LineText from eprintreceiptdetailfonttype where TransactionID = @tranID and ComputerID = @comID and PrintReceiptType = @PrintType and PrintNo = @PrintNo order by LineNo", Coninit);
        cmd.Parameters.AddWithValue("@tranID", Request.QueryString["tranID"]);
        cmd.Parameters.AddWithValue("@comID", Request.QueryString["comid"]);
        cmd.Parameters.AddWithValue("@PrintType", Request.QueryString["PrintType"]);
        cmd.Parameters.AddWithValue("@PrintNo", Request.QueryString["PrintNo"]);

        using (MySqlDataReader reader = cmd.ExecuteReader())
        {
            while (reader.Read())
            {
                // Every row, the last one too, ends in a newline, so rows A and B give "A\nB\n".
                // Encoding shows markup characters as text.
                Lines += HttpUtility.HtmlEncode(Convert.ToString(reader["LineText"])) + "\n";
            }
        }
    }

    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        Coninit.Close();
    }
}
