/*
 * Shows the print history of one receipt, chosen by the tranID and comid query-string values, in
 * Thai or English. Page_Load sets the language and labels, opens a MySQL connection, fills a
 * read-only shop list, then calls CheckData. CheckData queries the receipt's print records over
 * that same connection and binds them to GridView1. GridView1_RowDataBound turns each receipt
 * number into a link carrying the keys of that print, and OnUnload closes the connection. No-data
 * and error messages reach the browser as a startup alert script.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using POSMySQL.POSControl;
using MySql.Data.MySqlClient;


public partial class InvoiceShowReceiptAll : System.Web.UI.Page,  System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// getInit opens Coninit in Page_Load, and getDB later runs CheckData's query over that same
    /// connection, so the connection must be open before CheckData runs.
    /// </summary>
    CDBUtil  getInit = new CDBUtil();
    MySqlConnection Coninit = new MySqlConnection();
    public string ShopDesc = "";
    public string script = "";
    public string cmd = "";
    public string Receiptid = "";
    public CDBUtil getDB = new CDBUtil();
    public string tranID = "";
    public string comID = "";
    public string PrintType = "";
    public string PrintNo = "";
    public string TypeReceipt = "";
    /// <summary>
    /// CheckData fills this with one row per distinct PrintNo of the receipt.
    /// GridView1_RowDataBound reads its fields by position, so the column order of the query
    /// matters.
    /// </summary>
    public DataTable dtFrist;

  

    protected void Page_Load(object sender, EventArgs e)
    {

        // Language 2 selects Thai text everywhere on the page, and any other value selects
        // English.
        if (Session["LangID"] == null)
        {
            Session["LangID"] = 2;
        }

        int language = Convert.ToInt32(Session["LangID"]);
        setTheme(language);

        Coninit = getInit.EstablishConnection();

        // The list leaves out product level 1 and any level that is deleted or not a shop. It is
        // bound but disabled, so it only displays.
        DataTable dt = getInit.List("select * from  productlevel where productlevelid <> 1 and IsShop = '1' and  Deleted ='0'", Coninit);

        ddlShop.DataSource = dt;
        ddlShop.DataValueField = "ProductLevelID";
        ddlShop.DataTextField = "ProductLevelName";
        ddlShop.Enabled = false;
        ddlShop.DataBind();

        // This runs after Coninit is set, because CheckData reads through that connection.
        CheckData();

    }

    protected void setTheme(int lang)
    {
        if (lang == 2)
        {

            lbQuestionHeader.Text = "รายงาน ใบเสร็จย้อนหลัง";
            lbBranch.Text = "สาขาทำการ";
            lbInvoiceno.Text = "หมายเลขใบเสร็จ";
            Label1.Text = "สถานะใบเสร็จ";

            GridView1.Columns[0].HeaderText = "เลขที่ใบเสร็จ";
            GridView1.Columns[1].HeaderText = "วันที่ออกใบเสร็จ";
            GridView1.Columns[2].HeaderText = "พิมพ์ซ้ำครั้งที่";

        }
        else
        {
            lbQuestionHeader.Text = "E-Journal Report";
            lbBranch.Text = "Shop";
            lbInvoiceno.Text = "Receipt Number";
            Label1.Text = "Status";

            GridView1.Columns[0].HeaderText = "Receipt Number";
            GridView1.Columns[1].HeaderText = "Receipt Date";
            GridView1.Columns[2].HeaderText = "Print Number";

        }
    }

    #region " CheckData "

    protected void CheckData()
    {
        int language = Convert.ToInt32(Session["LangID"]);
        try
        {

            // If either parameter is missing, ToString on the null value throws, and the catch
            // below shows the error alert instead of a grid.
            string TranID = Request.QueryString["tranID"].ToString();
            string ComID = Request.QueryString["comid"].ToString();

          
          

            cmd = " select t4.PrintNo ,t4.PrintReceiptType,t1.TransactionID,t1.ComputerID,t1.ShopID,t1.SaleDate,t1.ReceiptNumber, ifnull(t2.FullTaxNo,'-') as FullTaxNo,t1.TotalItem  \r\n";
            cmd = cmd + " ,t1.TotalPrice,t1.TotalDiscount,t1.TransactionVAT,t1.TransactionExcludeVAT  \r\n";
            cmd = cmd + " ,t1.ServiceCharge,t1.ServiceChargeVAT,t1.GrandTotalPrice,t1.NoOfReprintBill,t1.IsCancelForCreateFullTax,t1.IsVoidReceipt    \r\n";
            // NetAmt is the grand total less VAT, so 107.00 with 7.00 VAT gives 100.00.
            cmd = cmd + " ,DATE_FORMAT(t1.SaleDate,'%d/%m/%y') as DateConv, (t1.GrandTotalPrice - t1.transactionVat ) as NetAmt   \r\n";
            // IDNo packs transaction, computer, print type, print number and reprint count into
            // one comma-separated text, for example 15,3,1,2,1.
            cmd = cmd + " ,CONCAT_WS( ',', t1.TransactionID,t1.ComputerID,t4.PrintReceiptType,t4.PrintNo,t1.NoOfReprintBill) as IDNo  \r\n";
            cmd = cmd + " from eprintreceipttransactiondetail t1  \r\n";
            // The left joins keep the receipt even when it has no full-tax link or font record,
            // and ifnull then shows '-' as the full tax number.
            cmd = cmd + " left join orderfulltaxinvoicelink t2 on t1.TransactionID = t2.TransactionID and t1.ComputerID = t2.ComputerID  \r\n";
            cmd = cmd + " left join  eprintreceiptdetailfonttype t4 on  t1.transactionID = t4.transactionid  \r\n";
            cmd = cmd + " and t1.ComputerID = t4.ComputerID  \r\n";
            cmd = cmd + " where t1.TransactionID ='" + MySqlHelper.EscapeString(TranID) + "' \r\n";
           cmd = cmd + " and t1.ComputerID ='" + MySqlHelper.EscapeString(ComID) + "' \r\n";
            // Grouping on PrintNo gives one grid row for each print of the receipt.
            cmd = cmd + " group by t1.transactionID,t1.Computerid ,t4.PrintNo \r\n";
           



            dtFrist = getDB.List(cmd, Coninit);
            if (dtFrist.Rows.Count > 0)
            {
                // Receipt number and status come from the first row only, because every row is
                // filtered to the same transaction and computer.
                Receiptid = dtFrist.Rows[0]["ReceiptNumber"].ToString();
              
               

                if (language == 2)
                {
                    // A flag of "1" marks a receipt cancelled so a full tax invoice could be
                    // issued, and the status names that invoice number.
                    if (dtFrist.Rows[0]["IsCancelForCreateFullTax"].ToString().Equals("1"))
                    {
                        TypeReceipt = " ยกเลิกเพื่อออกใบกำกับภาษีเต็มรูป หมายเลข : " + dtFrist.Rows[0]["FullTaxNo"].ToString();
                    }
                    else
                    {
                        TypeReceipt = " ใช้งาน ";
                    }
                   
                }
                else 
                {
                    if (dtFrist.Rows[0]["IsCancelForCreateFullTax"].ToString().Equals("1"))
                    {
                        TypeReceipt = " Cancel for Full Tax Invoice No. : " + dtFrist.Rows[0]["FullTaxNo"].ToString();
                    }
                    else
                    {
                        TypeReceipt = " Active ";
                    }
                }
               
                GridView1.DataSource = dtFrist;
                GridView1.DataBind();

            }
            else
            {

                if (language == 2)
                {
                    script = "alert('ไม่พบข้อมูลที่ทำการข้อหา');";

                }
                else
                {
                    script = "alert('No data.');";
                }

            }

        }
        catch (Exception ex)
        {
            if (language == 2)
            {
                script = "alert('เกิดข้อผิดพลาด" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
            }
            else
            {
                script = "alert('Error " + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
            }
          
        }

        // When data is found, script stays empty, so the registered block holds no alert.
        ScriptManager.RegisterStartupScript(this, GetType(), "script_ref_name", script, true);

    }

    

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        int language = Convert.ToInt32(Session["LangID"]);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            e.Row.Attributes["onmouseover"] = "this.style.background = '#CCCCCC';";
            e.Row.Attributes["onmouseout"] = "this.style.background = '#FFFFFF';";

            string showlink = "";
            // By the query's column order, positions 2, 3, 1 and 0 are TransactionID, ComputerID,
            // PrintReceiptType and PrintNo. A row might therefore give "15,3,1,2" as the arguments
            // of the client-side show function.
            showlink = ((System.Data.DataRowView)e.Row.DataItem).Row.ItemArray[2] + "," + ((System.Data.DataRowView)e.Row.DataItem).Row.ItemArray[3] + "," + ((System.Data.DataRowView)e.Row.DataItem).Row.ItemArray[1]+","+((System.Data.DataRowView)e.Row.DataItem).Row.ItemArray[0];

            // Column 6 of the query is ReceiptNumber; both the link argument and the visible text
            // are encoded because they come from the database. A receipt with no recorded print
            // (null PrintNo) has nothing to show, so it keeps the plain receipt number.
            if (((System.Data.DataRowView)e.Row.DataItem).Row.ItemArray[0] != DBNull.Value)
            {
                e.Row.Cells[0].Text = " <a href=\"javascript:show(" + HttpUtility.HtmlAttributeEncode(showlink) + ");\">" + HttpUtility.HtmlEncode(Convert.ToString(((System.Data.DataRowView)e.Row.DataItem).Row.ItemArray[6])) + "</a>";
            }

			// The third cell is the print-number column. A value of 0 marks the first print, so it
			// is replaced with a first-print label in the page language.
			if (e.Row.Cells[2].Text == "0")
			{
				if (language == 2)
				{
					e.Row.Cells[2].Text = "พิมพ์จากระบบครั้งแรก";
				}
				else
				{
					e.Row.Cells[2].Text = "First Print.";
				}
			}
            
        }
    }

    /// <summary>
    /// Closes the connection opened in Page_Load once the page has finished.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        Coninit.Close();
    }

   

    #endregion
}
