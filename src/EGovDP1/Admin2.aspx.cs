/*
 * Signs an administrator in and hands them a freshly copied page. Button1_Click looks up the typed
 * user name and password in the user table; with no match it does nothing and the page renders
 * again. On a match it copies Reusable.aspx into the temp folder under a new name and runs that
 * copy on the server. It then redirects the browser to the copy with its own file name as Output1,
 * and logs the page name, date, client address, user name and group in pageregistry.
 */
namespace EGovDP1
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using System.IO;
    using System.Configuration;
    /// <summary>
    /// Summary description for Admin.
    /// </summary>
    public class Admin : System.Web.UI.Page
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
            /*
             * Admin Code
             * */
            string Connection=System.Configuration.ConfigurationSettings.AppSettings["Con"];
            SqlConnection conn=new SqlConnection(Connection);
            SqlCommand cmd=conn.CreateCommand();  
            cmd.CommandType=CommandType.Text;
            
            // The table name is bracketed because user is a reserved word in SQL Server.
            cmd.CommandText="Select * from [user] where UserName=@UserName and Password=@Password";
            cmd.Parameters.Add(new SqlParameter("@UserName",this.txtUserName.Text));
            cmd.Parameters.Add(new SqlParameter("@Password",this.txtPassword.Text));
                
            SqlDataAdapter da=new SqlDataAdapter();
            DataSet ds=new DataSet();
            da.SelectCommand=cmd;
            // Fill opens the closed connection and closes it again, so the later conn.Open call
            // starts from a closed connection.
            da.Fill(ds,"select");
            if(ds.Tables["select"].Rows.Count>=1)
            {
                // Only the first matching row is used, for its GroupID.
                DataRow dr=ds.Tables["select"].Rows[0];
                
                /*
                 * File Transfer Code
                 * */
                string filnam=String.Format("Home{0}{1}{2}{3}xwe.aspx",System.DateTime.Now.DayOfYear,System.DateTime.Now.Month,System.DateTime.Now.Year,System.DateTime.Now.Ticks);
                // The file name built above joins day of year, month, year and tick count with no
                // separators; the ticks make two names very unlikely to repeat.
                string source1=Request.MapPath("Reusable.aspx");
                string dest=Request.MapPath("temp");
                string Stamp=String.Format("{0}/{1}/{2}",System.DateTime.Now.Month,System.DateTime.Now.Day,System.DateTime.Now.Year);
                string CientAdd=Request.UserHostAddress;
                // File.Copy throws if a file of that name already exists in temp.
                System.IO.File.Copy(source1,dest+"\\"+filnam);
                
                
                /*
                 * Executing
                 * */
                
                StringWriter stw=new StringWriter();
                Server.Execute("temp\\"+filnam,stw);
                
                // Passing false keeps the request running, so the registry insert below still
                // happens after the redirect is issued.
                Response.Redirect("temp\\"+filnam+"?Output1="+filnam,false);
                
                /*
                 * Regestry
                 * */
                
                string ins="insert pageregistry(PageValue,DateTime,IPAddress,UserName,[Group])values(@PageValue,@DateTime,@IPAddress,@UserName,@Group)";
                       
                SqlCommand cmd_ins=new SqlCommand(ins,conn); 
                cmd_ins.Parameters.Add(new SqlParameter("@PageValue",filnam));
                // The date is stored as the month/day/year text built above.
                cmd_ins.Parameters.Add(new SqlParameter("@DateTime",Stamp));
                cmd_ins.Parameters.Add(new SqlParameter("@IPAddress",CientAdd));
                cmd_ins.Parameters.Add(new SqlParameter("@UserName",this.txtUserName.Text));
                cmd_ins.Parameters.Add(new SqlParameter("@Group",dr["GroupID"].ToString()));
                conn.Open();
                cmd_ins.ExecuteNonQuery();
                conn.Close();
            }

        }    
    }

}
