/*
 * Adds a login for one of a group's servers. Page_Load takes the group ID from output1 and
 * redirects to AddServerUser0.aspx unless it equals Session["GroupID"]. On first load it fills
 * ddlServerName with that group's rows from groupserver, showing DataSource and keeping serverid
 * as the value. Button1_Click inserts the chosen server ID, with the typed user name and password,
 * into serveruser.
 */
namespace egovDevelop1
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;


	/// <summary>
	///		Summary description for AddServerUsr.
	/// </summary>
	public class AddServerUsr : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtServerID;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DropDownList ddlServerName;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.TextBox txtGroupID;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Request[...] searches the query string, then form, cookies and server variables, and
			// its keys ignore case, so "output1" matches the Output1 sent by AddServerUser0.
			txtGroupID.Text=Request["output1"];
			// A missing session gives null and a missing output1 leaves the text empty, so the two
			// differ and Redirect ends the request before the list is filled or Button1 runs.
			if((string)Session["GroupID"]!=txtGroupID.Text)
			{
				Response.Redirect("AddServerUser0.aspx");
			}
			txtServerID.Text=Request["output2"];
			if(IsPostBack==false)
			{
				SqlConnection sqlConnection1 = new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["Con"]);
				SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();
				sqlCommand1.CommandType=CommandType.Text;
				sqlCommand1.CommandText="Select * from groupserver where GroupID=@GroupID";
				sqlCommand1.Parameters.Add(new SqlParameter("@GroupID", SqlDbType.VarChar));
				sqlCommand1.Parameters["@GroupID"].Value=txtGroupID.Text;
			
				SqlDataAdapter sqlDataAdapter1 = new SqlDataAdapter();
				DataSet objDataSet = new DataSet();
				sqlDataAdapter1.SelectCommand=sqlCommand1;
				sqlDataAdapter1.Fill(objDataSet,"server");
			

				ddlServerName.DataSource=objDataSet;
				ddlServerName.DataTextField="DataSource";
				ddlServerName.DataValueField="serverid";
				// Binding only on the first load lets view state keep the list, and the user's
				// pick, across the postback that Button1 makes.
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string strCon=System.Configuration.ConfigurationSettings.AppSettings["Con"];

			SqlConnection SC=new SqlConnection(strCon); 
			string strSQL="insert into serveruser(serverid,username,password) values(@serverid,@username,@password)";
			
			SqlCommand SCmd=new SqlCommand(strSQL,SC);
			SCmd.Parameters.Add(new SqlParameter("@serverid", SqlDbType.VarChar));
			SCmd.Parameters.Add(new SqlParameter("@username", SqlDbType.VarChar));
			SCmd.Parameters.Add(new SqlParameter("@password", SqlDbType.VarChar));
			// SelectedValue is the serverid column of the chosen row, set as DataValueField in
			// Page_Load.
			SCmd.Parameters["@serverid"].Value=ddlServerName.SelectedValue;
			SCmd.Parameters["@username"].Value=txtUserName.Text;
			SCmd.Parameters["@password"].Value=txtPassword.Text;
			SC.Open();
			SCmd.ExecuteNonQuery();
			SC.Close();
		}
	}
}
