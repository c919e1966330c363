/*
 * Creates a tender for the logged-in group. Page_Load copies the GroupID query value into
 * txttenderOwner and redirects to AddTender_step0.aspx unless it matches Session["GroupID"]; that
 * text box then supplies the owner ID. Button1_Click passes the form fields to the
 * InsertTenderGetTenderID stored procedure and reads the new tender ID from an output parameter.
 * It sends that ID to AddTender_step2.aspx as Output1, and Button2 returns to ControlPanel.htm.
 */
namespace eGovTestOperation1
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using System.Data.SqlClient;
	using System.Configuration;	


	/// <summary>
	///		Summary description for AddTender_step1.
	/// </summary>
	
		public class AddTender_step1 : System.Web.UI.Page
		{
			protected System.Web.UI.WebControls.Label Label1;
			protected System.Web.UI.WebControls.Label Label2;
			protected System.Web.UI.WebControls.Label Label3;
			protected System.Web.UI.WebControls.Label Label4;
			protected System.Web.UI.WebControls.Button Button1;
			protected System.Web.UI.WebControls.TextBox txtTenderName;
			protected System.Web.UI.WebControls.TextBox txtStartDate;
			protected System.Web.UI.WebControls.TextBox txtEndDate;
			protected System.Web.UI.WebControls.TextBox txttenderOwner;
			protected System.Web.UI.WebControls.Label Label6;
			protected System.Web.UI.WebControls.TextBox txtTenderStart;
			protected System.Web.UI.WebControls.TextBox txtTenderMoney;
			protected System.Web.UI.WebControls.Label Label7;
			protected System.Web.UI.WebControls.Button Button2;
			protected System.Web.UI.WebControls.TextBox txtTenderDesc;
	
			private void Page_Load(object sender, System.EventArgs e)
			{
			
			txttenderOwner.Text = Request.QueryString["GroupID"]; 
			// With no session value the cast gives null, and TextBox.Text never returns null, so a
			// visitor without a login is always redirected. Response.Redirect ends the request
			// before any click handler runs.
			if((string)Session["GroupID"]!=txttenderOwner.Text)
			{
				Response.Redirect("AddTender_step0.aspx");
			}
		
			if(IsPostBack==false)
			{
							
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
				this.Button2.Click += new System.EventHandler(this.Button2_Click);
				this.Load += new System.EventHandler(this.Page_Load);

			}
			#endregion




			private void Button1_Click(object sender, System.EventArgs e)
			{

			string ServiceConnectionString;
				ServiceConnectionString	=ConfigurationSettings.AppSettings["Con"];
				SqlConnection sqlConnection1 = new SqlConnection(ServiceConnectionString);
				SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();

				sqlCommand1.CommandType=CommandType.StoredProcedure;
				sqlCommand1.CommandText="InsertTenderGetTenderID";

				sqlCommand1.Parameters.Add(new SqlParameter("@TenderName",SqlDbType.VarChar,50,"TenderName"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderDesc",SqlDbType.VarChar,50,"TenderDesc"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderStartDate",SqlDbType.DateTime,8,"TenderStartDate"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderEndDate",SqlDbType.DateTime,8,"TenderEndDate"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderID",SqlDbType.Int,4,"TenderID"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderStart",SqlDbType.DateTime,8,"TenderStart"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderMoney",SqlDbType.Money,8,"TenderMoney"));
				sqlCommand1.Parameters.Add(new SqlParameter("@TenderOwnerID",SqlDbType.Int,4,"TenderOwnerID"));
		

				// Only @TenderID is an output; the procedure matches all the parameters by name,
				// so the order in which they were added does not matter.
				sqlCommand1.Parameters["@TenderID"].Direction=ParameterDirection.Output;

				sqlCommand1.Parameters["@TenderName"].Value=txtTenderName.Text;
				sqlCommand1.Parameters["@TenderDesc"].Value=txtTenderDesc.Text;
				// The date and money fields are passed as text and converted to DateTime or Money
				// when the command runs, so text that cannot be parsed makes ExecuteNonQuery throw
				// before anything reaches the server.
				sqlCommand1.Parameters["@TenderStartDate"].Value=txtStartDate.Text;
				sqlCommand1.Parameters["@TenderEndDate"].Value=txtEndDate.Text;
				sqlCommand1.Parameters["@TenderStart"].Value=txtTenderStart.Text;
				sqlCommand1.Parameters["@TenderMoney"].Value=txtTenderMoney.Text;
				// The owner ID is the group ID that Page_Load has already checked against the
				// session.
				sqlCommand1.Parameters["@TenderOwnerID"].Value=txttenderOwner.Text;
				
				
				sqlConnection1.Open();
				sqlCommand1.ExecuteNonQuery();
   
			
				// Convert.ToString maps a DBNull output to "", and in that case the redirect below
				// carries an empty Output1.
				string tenderID=Convert.ToString(sqlCommand1.Parameters["@TenderID"].Value);

				sqlConnection1.Close();


			Response.Redirect("AddTender_step2.aspx?Output1=" + tenderID);
			}

			private void Button2_Click(object sender, System.EventArgs e)
			{
				Response.Redirect("ControlPanel.htm");
			}
		}
}
