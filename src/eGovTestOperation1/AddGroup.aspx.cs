/*
 * Creates a group through the insertgroup stored procedure. Button1_Click sends the name from
 * TextBox1, the description from TextBox2 and the selected value of DropDownList1, then clears
 * both text boxes. Page_Load does nothing, so no code in this class fills the drop-down.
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
	/// Summary description for AddGroup.
	/// </summary>
	public class AddGroup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
	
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string connectionString;		
		
				connectionString=ConfigurationSettings.AppSettings["Con"];
				SqlConnection sqlConnection1 = new SqlConnection(connectionString);
				SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();
				sqlCommand1.CommandType=CommandType.StoredProcedure;
				sqlCommand1.CommandText="insertgroup";
				// The sizes 100 and 200 cap the name and description sent to the procedure; longer
				// input text is cut to that length.
				sqlCommand1.Parameters.Add(new SqlParameter("@GroupName", SqlDbType.VarChar,100,"GroupName"));
				sqlCommand1.Parameters.Add(new SqlParameter("@Groupdesc", SqlDbType.VarChar,200,"Groupdesc"));
				// @GroupEnum is added without a size or source column. Its value is the
				// drop-down's SelectedValue text, converted to Int when the command runs, so an
				// empty or non-numeric selection makes ExecuteNonQuery throw.
				sqlCommand1.Parameters.Add(new SqlParameter("@GroupEnum", SqlDbType.Int));
				sqlCommand1.Parameters["@GroupName"].Value=TextBox1.Text;
				sqlCommand1.Parameters["@Groupdesc"].Value=TextBox2.Text;	
				sqlCommand1.Parameters["@GroupEnum"].Value=DropDownList1.SelectedValue;
				sqlConnection1.Open();
				
				sqlCommand1.ExecuteNonQuery();
				sqlConnection1.Close();

				// Only the two text boxes are reset; the drop-down keeps its current selection.
				TextBox1.Text="";
				TextBox2.Text="";
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("a123132312313123.htm");
		}
	}
}
