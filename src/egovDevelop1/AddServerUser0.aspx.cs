/*
 * Login step for adding server users. Button1_Click passes the user name and password to the
 * GetGroupID stored procedure. When its group output comes back non-empty, the ID is stored in
 * Session["GroupID"] and sent as Output1 to AddServerUsr.aspx, which compares the two before doing
 * anything else.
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
	///		Summary description for AddServerUser0.
	/// </summary>
	public class AddServerUser0 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.TextBox txtUserName;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		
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
			string connStr= System.Configuration.ConfigurationSettings.AppSettings["Con"];
				SqlConnection sqlConnection1 = new SqlConnection(connStr);
				SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();
				sqlCommand1.CommandType=CommandType.StoredProcedure;
				sqlCommand1.CommandText="GetGroupID";
				 
                sqlCommand1.Parameters.Add(new SqlParameter("@USername", SqlDbType.VarChar));
				sqlCommand1.Parameters.Add(new SqlParameter("@Password", SqlDbType.VarChar));
				sqlCommand1.Parameters.Add(new SqlParameter("@Groupid",SqlDbType.Int));

				// The parameter was added as "@Groupid"; the collection's lookup by name falls
				// back to a case-insensitive match, so "@GroupID" finds it.
				sqlCommand1.Parameters["@GroupID"].Direction=ParameterDirection.Output;
                sqlCommand1.Parameters["@USername"].Value=txtUserName.Text;
				sqlCommand1.Parameters["@Password"].Value=txtPassword.Text;

				sqlConnection1.Open();
				sqlCommand1.ExecuteNonQuery();

					string Output1=Convert.ToString(sqlCommand1.Parameters["@GroupID"].Value);
					sqlConnection1.Close();

					// DBNull from an unset output converts to "", so a failed login returns here,
					// with the form shown again and no session value.
					if(Output1=="")
					{
						return;
					}
					Session["GroupID"]=Output1;
               	Response.Redirect("AddServerUsr.aspx?Output1=" + Output1 + "");
		}
	}
}
