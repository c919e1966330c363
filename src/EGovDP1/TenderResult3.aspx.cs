/*
 * Shows one bid's tender result rows, joined with their detail rows, in a grid, and offers a way
 * back to the bid list. The bid id comes from the query string. Button1 returns to TenderResult2
 * with the tender id that TenderResult2 sent as Output3.
 */
namespace EGovDP1 {
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	
	

	/// <summary>
	///		Summary description for TenderResult3.
	/// </summary>
	public class TenderResult3 : System.Web.UI.Page
	{
	


		protected System.Web.UI.WebControls.TextBox txtBidID;
		protected System.Web.UI.WebControls.DataGrid dgBidDetails;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox txtPercent;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Query string lookups ignore case, so "output1" reads the Output1 value that
			// TenderResult2 sends.
			txtBidID.Text=Request.QueryString["output1"];
			txtPercent.Text=Request.QueryString["output2"];
			if(!IsPostBack)
			{
				string sCon=System.Configuration.ConfigurationSettings.AppSettings["Con"];
				SqlConnection lcon=new SqlConnection(sCon);
		
				SqlCommand lcmd=lcon.CreateCommand();
				lcmd.CommandType=CommandType.Text;
				// Because of the inner join, a result with no detail rows is not shown, and a
				// result with three detail rows appears three times.
				lcmd.CommandText="select * from tenderresult t inner join tenderresultdetails td on t.TenderProcessID=td.TenderProcessID where t.bidid=@bidid";
				lcmd.Parameters.AddWithValue("@bidid",txtBidID.Text);
				SqlDataAdapter ada=new SqlDataAdapter();
				DataSet ds=new DataSet();
				ada.SelectCommand=lcmd;
				ada.Fill(ds,"select");
				dgBidDetails.DataSource=ds;
				dgBidDetails.DataBind();
				

			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Passing output3 back as Output1 reopens TenderResult2 on the same tender.
			Response.Redirect("TenderResult2.aspx?Output1=" +Request.QueryString["output3"]);
		}
	}
}
