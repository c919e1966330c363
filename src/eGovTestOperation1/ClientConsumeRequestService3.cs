/*
 * Builds an entry form for a table named in the Output1 query value and inserts one row into it.
 * For each column, Page_Load adds to Panel1 a read-only box showing the column name and a value
 * box whose ID is that name, with the UNN column prefilled from Output2 and locked. It records the
 * column count in txtColCount. Button3_Click reads that count, fetches the table's columns again
 * in the same order, finds each value box by column name and builds a parameterized INSERT from
 * them. Because the boxes are recreated on every load, their posted values are there when
 * Button3_Click runs.
 */
namespace eGovTestOperation1
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.UI;
    using System.Configuration;
    using System.Data.SqlClient;

    /// <summary>
    /// Summary description for ClientConsumeRequestService3.
    /// </summary>
    public class ClientConsumeRequestService3 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.TextBox txtSrviceName;
        protected System.Web.UI.WebControls.TextBox txtColCount;
        protected System.Web.UI.WebControls.TextBox txtUNN;
        protected System.Web.UI.WebControls.TextBox txtServiceID;
        protected System.Web.UI.WebControls.TextBox txtMinistryID;
        protected System.Web.UI.WebControls.Label Label1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            /*
             *  Grabbing Required Parameters
             * */
            
            txtSrviceName.Text=Request.QueryString["Output1"];
            txtUNN.Text=Request.QueryString["Output2"];
            txtServiceID.Text=Request.QueryString["Output3"];
            /*
             * Find Service And  Data Base
             * */
            string Connection=ConfigurationSettings.AppSettings["Con"];
            SqlConnection conn=new SqlConnection(Connection);
            SqlCommand cmd=conn.CreateCommand();
            cmd.CommandType=CommandType.Text;
            cmd.CommandText="select eg.serverid,gs.servername from egovobject eg inner join groupserver gs  on eg.serverid=gs.serverid where eg.EGOwnerID=@EGOwnerID";
            cmd.Parameters.Add(new SqlParameter("@EGOwnerID",txtServiceID.Text));
            
            SqlDataAdapter da=new SqlDataAdapter();
            DataSet ds=new DataSet();
            da.SelectCommand=cmd;
            da.Fill(ds,"GetServerID");
            // If no egovobject row matches the ID from Output3, Rows[0] throws and the page fails.
            DataRow dr=ds.Tables["GetServerID"].Rows[0];
                
            // The command still holds @EGOwnerID from the first query, so only @serverid needs
            // adding.
            cmd.CommandText="select servername from ministryserver where serverid=@serverid and EGOwnerID=@EGOwnerID";
            cmd.Parameters.Add(new SqlParameter("@serverid",dr["serverid"].ToString()));
            da.SelectCommand=cmd;
            
            da.Fill(ds,"GetServerName");
                        
            Connection=ConfigurationSettings.AppSettings["Con"];
            conn=new SqlConnection(Connection);
            cmd=conn.CreateCommand();
            string Temp=txtSrviceName.Text;
            // The table name comes from the query string, so it is bracket-quoted rather than used
            // as typed.
            string Select="Select * from "+QuoteName(Temp);
            cmd.CommandType=CommandType.Text;
            cmd.CommandText=Select;
            ds=new DataSet();
            da=new SqlDataAdapter();
            da.SelectCommand=cmd;
            da.Fill(ds,Temp);
            // The column count is kept in txtColCount so Button3_Click knows how many boxes to
            // read.
            int i=ds.Tables[Temp].Columns.Count;
            txtColCount.Text=Convert.ToString(i);

            for(int j=0;j<i;j++)
            {
               
                /*
                 *TextBox Creation and FillUp
                 *
                 * */
                TextBox txtLabel=new TextBox();

                txtLabel.ReadOnly=true;
                txtLabel.Text=ds.Tables[Temp].Columns[j].ColumnName;
                TextBox txtValue=new TextBox();
                if (txtLabel.Text=="UNN")
                {

                    // The value box's ID is the column name, which is the key Button3_Click uses
                    // with FindControl.
                    txtValue.ID=ds.Tables[Temp].Columns[j].ToString();
                    txtValue.Text=txtUNN.Text;
                    txtValue.ReadOnly=true;
                }
                else
                {
                    txtValue.ID=ds.Tables[Temp].Columns[j].ToString();
                }
                /*
                 * Some Control
                 * */
                HtmlControl br=new HtmlGenericControl("br");
                
             
                /*
                 * Controls Added for rendring
                 * */
                
                Panel1.Controls.Add(txtLabel);
                Panel1.Controls.Add(txtValue);
                                                                   
                // A line break separates each label and value pair.
                Panel1.Controls.Add(br);
            }
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket inside it, so a]b becomes
        /// [a]]b] and reads as one identifier.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "["+name.Replace("]","]]")+"]";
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
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        #region Manual Code
        private void Button2_Click(object sender, System.EventArgs e)
        {
           
         
        }

        private void Button3_Click(object sender, System.EventArgs e)
        {
            /*
             * FillUp sub B's
             * */
            
            int i=Convert.ToInt16(txtColCount.Text);
            string Connection=ConfigurationSettings.AppSettings["Con"];
            SqlConnection conn=new SqlConnection(Connection);

            SqlCommand cmd=conn.CreateCommand();
            cmd.CommandType=CommandType.Text;
            // The table is read again only for its columns, which come back in the same order
            // Page_Load used to build the boxes.
            cmd.CommandText="Select * from "+QuoteName(txtSrviceName.Text);
            DataSet ds = new DataSet();
            SqlDataAdapter da=new SqlDataAdapter();
            da.SelectCommand=cmd;
            da.Fill (ds,txtSrviceName.Text);
			 string ins="Insert into "+QuoteName(txtSrviceName.Text)+"(";
			 for(int j=0;j<i;j++)
			 {
			 
				 // A comma goes before every column but the first; with columns A, B and C in
				 // table T the text becomes Insert into [T]([A],[B],[C])Values(@p0,@p1,@p2).
				 if(j>0&&j<i)
				 {
                
					 ins+=",";
                
				 }
                
				 TextBox txt=(TextBox)Panel1.FindControl(ds.Tables[txtSrviceName.Text].Columns[j].ColumnName);
				 ins+=QuoteName(txt.ID);
			
			 }
			 cmd=new SqlCommand();
			 ins+=")Values(";
			 for(int j=0;j<i;j++)
			 {
			 
				 if(j>0&&j<i)
				 {
                
					 ins+=",";
                
				 }
                
				 TextBox txt=(TextBox)Panel1.FindControl(ds.Tables[txtSrviceName.Text].Columns[j].ToString());
				 ins+="@p"+j;
				 // Each value is sent as text; the server converts it to the column's type and
				 // fails the insert if it cannot.
				 cmd.Parameters.Add(new SqlParameter("@p"+j,txt.Text));
			
			 }
			 ins+=")";
            

			 cmd.CommandText=ins;
			 // The new command gets the connection only here, after the SQL text is complete.
			 cmd.Connection=conn;
            conn.Open();
            cmd.ExecuteNonQuery();

           
            conn.Close();


        }
        #endregion

    }
}
