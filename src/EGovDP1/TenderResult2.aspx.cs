/*
 * Lists the bids for the tender named by the Output1 query value, lets the user narrow them by a
 * minimum overall score, and sends a chosen bid on to the details page. On the first load the list
 * box is filled with bid ids from biddp1. Button2 refills it from tenderresult, showing TenderName
 * but keeping BidID as each entry's value. Picking an entry copies that value into txtBidID, and
 * Button1 sends it, with the tender id, to TenderResult3.aspx.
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
	///		Summary description for TenderResult2.
	/// </summary>
	public class TenderResult2 : System.Web.UI.Page
	{
	

		protected System.Web.UI.WebControls.TextBox txtTenderID;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Button1;

		protected System.Web.UI.WebControls.TextBox txtPercent;
		protected System.Web.UI.WebControls.TextBox txtBidID;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextPercent;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.ListBox lbBids;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on every request, postbacks included, so the buttons always use the tender
			// id from the URL rather than any edit made in the box.
			txtTenderID.Text=Request.QueryString["Output1"];
			if(!IsPostBack)
			{
				string sCon=System.Configuration.ConfigurationSettings.AppSettings["Con"];
				SqlConnection lcon=new SqlConnection(sCon);
		
				SqlCommand lcmd=lcon.CreateCommand();
				lcmd.CommandType=CommandType.Text;
				lcmd.CommandText="select * from biddp1 where   tenderid=@tenderid";
				lcmd.Parameters.AddWithValue("@tenderid",txtTenderID.Text);
				SqlDataAdapter ada=new SqlDataAdapter();
				DataSet ds=new DataSet();
				ada.SelectCommand=lcmd;
				// Fill opens and closes the connection itself; the rows go into a table named
				// "select", the DataSet's only table, which the list box binds to because no
				// DataMember is set.
				ada.Fill(ds,"select");

				lbBids.DataSource=ds;
				
				lbBids.DataTextField="bidid";
				lbBids.DataValueField="bidid";
				// Page-level DataBind binds every control on the page, not just the list box.
				DataBind();
			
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
			this.lbBids.SelectedIndexChanged += new System.EventHandler(this.lbBids_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			
			// Bid 12 on tender 5 gives TenderResult3.aspx?Output1=12&Output3=5; the values are
			// appended as they stand in the boxes.
			Response.Redirect("TenderResult3.aspx?Output1=" +txtBidID.Text + "&Output3=" + txtTenderID.Text);
		
		}

		private void lbBids_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Both list shapes use the bid id as their value field, so txtBidID always receives a
			// bid id.
			txtBidID.Text=lbBids.SelectedValue;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string sCon=System.Configuration.ConfigurationSettings.AppSettings["Con"];
			SqlConnection lcon=new SqlConnection(sCon);
		
			SqlCommand lcmd=lcon.CreateCommand();
			lcmd.CommandType=CommandType.Text;
			// With 60 entered, only result rows for this tender with overall 60 or more are kept.
			lcmd.CommandText="select * from tenderresult   where  tenderid=@tenderid and  overall >=@overall";
			lcmd.Parameters.AddWithValue("@tenderid",txtTenderID.Text);
			lcmd.Parameters.AddWithValue("@overall",txtPercent.Text);
			SqlDataAdapter ada=new SqlDataAdapter();
			DataSet ds=new DataSet();
			ada.SelectCommand=lcmd;
			ada.Fill(ds,"select");

			lbBids.DataSource=ds;
				
			lbBids.DataTextField="TenderName";
			lbBids.DataValueField="BidID";
			DataBind();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ControlPanel.htm");
		}
	}
}
