/*
 * Login step of the add-tender flow, parallel to AddServiceW0. Button1_Click sends the user name
 * and password to GetServiceName and reads the group ID back from the @groupid output parameter. A
 * non-empty result is stored in Session["GroupID"] and passed as GroupID to AddTender_step1.aspx,
 * whose Page_Load requires the two to agree. Button2 returns to ControlPanel.htm.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Configuration;	


namespace eGovTestOperation1
{
	/// <summary>
	/// Summary description for AddTender_step0.
	/// </summary>
	public class AddTender_step0 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label2;
	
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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

			string connStr;
                connStr	= ConfigurationSettings.AppSettings["Con"];
				SqlConnection sqlConnection1 = new SqlConnection(connStr);
				SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();
				sqlCommand1.CommandType = CommandType.StoredProcedure;
				sqlCommand1.CommandText = "GetServiceName";	 				
				sqlCommand1.Parameters.Add(new SqlParameter("@Username", SqlDbType.VarChar));
				sqlCommand1.Parameters.Add(new SqlParameter("@Password", SqlDbType.VarChar));
				sqlCommand1.Parameters.Add(new SqlParameter("@groupid",SqlDbType.Int));

				// The other two parameters are inputs whose VarChar length follows the text that
				// is sent.
				sqlCommand1.Parameters["@groupid"].Direction=ParameterDirection.Output;
				
				sqlCommand1.Parameters["@Username"].Value=txtUserName.Text;
				sqlCommand1.Parameters["@Password"].Value=txtPassword.Text;
				
				sqlConnection1.Open();
				sqlCommand1.ExecuteNonQuery();
				
				string Output1=Convert.ToString(sqlCommand1.Parameters["@groupid"].Value);
				sqlConnection1.Close(); 

				// Convert.ToString turns a DBNull output into "", so failed credentials stop here
				// and the form is shown again without a session value.
				if(Output1=="")
				{
					return;
				}
				// The session must be set before the redirect, because step1 compares this value
				// with the GroupID in its URL; the redirect also ends the request.
				Session["GroupID"]=Output1;
					Response.Redirect("AddTender_step1.aspx?GroupID=" + Output1);
 
			
			}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ControlPanel.htm");
		}
	}
}
