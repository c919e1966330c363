/*
 * Second step of adding a service. Page_Load takes the group ID from the query string and sends
 * the visitor back to AddServiceW0.aspx unless it equals the ID that the login page stored in
 * Session["GroupID"]. Button1_Click inserts the service through insertservicedp1 and reads the new
 * service ID from an output parameter. It then redirects to AddServiceW2.aspx, carrying the owner
 * ID, name, type, item count and service ID in the query string as Output1 to Output7.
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
	/// Summary description for WebForm1.
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox ServiceDesc;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList ddlServiceType;
		protected System.Web.UI.WebControls.TextBox txtServiceType;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtNumber;
		protected System.Web.UI.WebControls.TextBox ServiceName;
		protected System.Web.UI.WebControls.TextBox txtMinistryID;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			txtMinistryID.Text=Request.QueryString["GroupID"];
			// Both sides are typed string, so this compares text. A missing session gives null,
			// while TextBox.Text returns an empty string for a missing query value, so the pair
			// still differs and the redirect fires. Response.Redirect ends the request, so neither
			// the postback branch nor any click handler runs after a mismatch.
			if((string)Session["GroupID"]!=txtMinistryID.Text)
			{
				Response.Redirect("AddServiceW0.aspx");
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

		private void ServiceName_TextChanged(object sender, System.EventArgs e)
		{
		
		}

	
		private void Button1_Click(object sender, System.EventArgs e)
		{
                string connectionString=ConfigurationSettings.AppSettings["Con"];
				SqlConnection sqlConnection1 = new SqlConnection(connectionString);

			SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();
			sqlCommand1.CommandType=CommandType.StoredProcedure;
			sqlCommand1.CommandText="insertservicedp1";
			sqlCommand1.Parameters.Add(new SqlParameter("@serviceownerid",SqlDbType.Int,4,"serviceownerid"));
			sqlCommand1.Parameters.Add(new SqlParameter("@servicename",SqlDbType.VarChar,50,"servicename")); 
			sqlCommand1.Parameters.Add(new SqlParameter("@servicedesc",SqlDbType.VarChar,50,"servicedesc")); 
			sqlCommand1.Parameters.Add(new SqlParameter("@Servicetype",SqlDbType.Int,4,"Servicetype")); 
			sqlCommand1.Parameters.Add(new SqlParameter("@serviceid",SqlDbType.Int,4,"serviceid")); 
			
			// @serviceid is output only; the value the procedure places on it becomes Output7
			// below.
			sqlCommand1.Parameters["@serviceid"].Direction=ParameterDirection.Output;
			sqlCommand1.Parameters["@serviceownerid"].Value=txtMinistryID.Text;
			sqlCommand1.Parameters["@servicename"].Value=ServiceName.Text;
			sqlCommand1.Parameters["@servicedesc"].Value=ServiceDesc.Text;
			sqlCommand1.Parameters["@Servicetype"].Value=ddlServiceType.SelectedValue;
 
		
			sqlConnection1.Open();
			sqlCommand1.ExecuteNonQuery();

		// If the procedure leaves @serviceid unset, its Value is DBNull, and DBNull's ToString
		// gives an empty Output7.
		string Output7=sqlCommand1.Parameters["@serviceid"].Value.ToString();
			sqlConnection1.Close(); 


			

		txtServiceType.Text=ddlServiceType.SelectedValue;
				// The name and item count go through Server.UrlEncode so that spaces or & in them
				// cannot split the query. Output6 is the count of property controls the next page
				// builds.
				Response.Redirect("AddServiceW2.aspx?Output1=" + txtMinistryID.Text + "&Output2=" + Server.UrlEncode(ServiceName.Text) + "&Output3=" + txtServiceType.Text + "&Output4=" + ddlServiceType.SelectedValue + "&Output5=" + ddlServiceType.SelectedItem.ToString() + "&Output6=" + Server.UrlEncode(txtNumber.Text) + "&Output7=" + Output7); 
		}

		




		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ControlPanel.htm");
		}

		
	}
}
