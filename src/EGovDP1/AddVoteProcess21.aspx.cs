/*
 * Adds parties to an existing vote process. Page_Load takes the process ID from the Output2 query
 * value on every request. Button1_Click inserts one Party row with the typed name and description
 * linked to that ID, then redirects to AddVoteProcess2.aspx carrying the same ID. Button2_Click
 * goes on to AddVoteProcess3.aspx without saving anything.
 */
namespace EGovDP1
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    /// <summary>
    /// Summary description for AddVoteProcess21.
    /// </summary>
    public class AddVoteProcess21 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtpartyname;
        protected System.Web.UI.WebControls.TextBox txtpartydesc;
        protected System.Web.UI.WebControls.TextBox txtProcessID;

        private void Page_Load(object sender, System.EventArgs e)
        {
            txtProcessID.Text = Request.QueryString["Output2"] ;

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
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

        #region Manual Code

        private void Button1_Click(object sender, System.EventArgs e)
        {
            
            
            SqlConnection conn=new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["Con"]);
            // Values go in as parameters, so the typed text is never spliced into the SQL.
            string qurey="Insert into Party(PartyName,PartyDesc,VoteProcessID)values(@PartyName,@PartyDesc,@VoteProcessID)";
           
        
            SqlCommand cmd=new SqlCommand(qurey,conn);
            cmd.Parameters.Add(new SqlParameter("@PartyName",txtpartyname.Text));
            cmd.Parameters.Add(new SqlParameter("@PartyDesc",txtpartydesc.Text));
            // The process ID is passed as text; its SQL type is inferred from the string and the
            // server converts it to the column's type.
            cmd.Parameters.Add(new SqlParameter("@VoteProcessID",txtProcessID.Text));
            
            
            conn.Open();
            
            cmd.ExecuteNonQuery();

            // Closed before redirecting because Response.Redirect ends the response and skips any
            // later code.
            conn.Close();
            Response.Redirect("AddVoteProcess2.aspx?Output2="+txtProcessID.Text);
			
        }

        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AddVoteProcess3.aspx?Output2="+txtProcessID.Text);
        }
        #endregion
    }
}
