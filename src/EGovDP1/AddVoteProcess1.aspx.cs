/*
 * Records a new vote process for a group and comes back to itself with the process ID the database
 * assigned. Page_Load copies the group ID and process ID from the Output1 and Output2 query values
 * into their text boxes on every request, postbacks included, so those values replace whatever was
 * posted before Button1_Click reads them. Button1_Click sends the typed name, description and
 * dates, with the group ID as owner, to the AddVoteProcess stored procedure. It then redirects
 * with only the returned ID as Output2, so the group box is empty on the next load.
 */
namespace EGovDP1
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Data;
    /// <summary>
    /// Summary description for AddVoteProcess1.
    /// </summary>
    public class AddVoteProcess1 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtGroupID;
        protected System.Web.UI.WebControls.TextBox txtVoteProcessName;
        protected System.Web.UI.WebControls.TextBox txtVoteProcessDesc;
        protected System.Web.UI.WebControls.TextBox txtVoteProcessID;
        protected System.Web.UI.WebControls.TextBox txtStartDate;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button Button1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            txtGroupID.Text = Request.QueryString["Output1"] ;
            txtVoteProcessID.Text = Request.QueryString["Output2"] ;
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

            SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["Con"]);
            SqlCommand cmd=conn.CreateCommand();
				
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "AddVoteProcess";
            cmd.Parameters.Add(new SqlParameter("@VoteProcessName",SqlDbType.NVarChar,50));
            cmd.Parameters.Add(new SqlParameter("@VoteProcessDesc",SqlDbType.NVarChar,50));
            // The group ID text is converted to an int only when the command runs, so non-numeric
            // text makes ExecuteNonQuery throw.
            cmd.Parameters.Add(new SqlParameter("@VoteProcessOwnerID",SqlDbType.Int,4));
            cmd.Parameters.Add(new SqlParameter("@ProcessID",SqlDbType.Int,4));
            // Both dates are sent as text of up to 20 characters; nothing here checks or parses
            // them.
            cmd.Parameters.Add(new SqlParameter("@VoteStartDate",SqlDbType.NVarChar,20));
            cmd.Parameters.Add(new SqlParameter("@VoteEnddate",SqlDbType.NVarChar,20));
            
            // Marking @ProcessID as output lets the procedure hand back the new process ID, which
            // is read once the command has run.
            cmd.Parameters["@ProcessID"].Direction=ParameterDirection.Output;
            
            
            cmd.Parameters["@VoteProcessName"].Value= txtVoteProcessName.Text ;
            cmd.Parameters["@VoteProcessDesc"].Value= txtVoteProcessDesc.Text;
            cmd.Parameters["@VoteProcessOwnerID"].Value= txtGroupID.Text;
            cmd.Parameters["@VoteStartDate"].Value= txtStartDate.Text ;
            cmd.Parameters["@VoteEnddate"].Value= txtEndDate.Text;
            
            conn.Open();
            
            cmd.ExecuteNonQuery();

            string vp=Convert.ToString(cmd.Parameters["@ProcessID"].Value);
            
            // The connection is closed first because Response.Redirect ends the response and any
            // code after it never runs.
            conn.Close();
            Response.Redirect("AddVoteProcess1.aspx?Output2="+vp);

            
		
        }
    }
}
