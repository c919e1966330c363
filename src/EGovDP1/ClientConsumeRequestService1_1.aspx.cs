/*
 * Builds an entry form for one service and saves a consume request with one detail row per service
 * item. Page_Load reads the consumer from Output2 and the service from Output3, then loads that
 * service's ServiceItemDP1 rows. For each row it adds one EGovLabelValue control to Panel1, IDed
 * by its index, and finishes with Insert and Cancel buttons. All of this is rebuilt on every
 * request, so the buttons' Click events can be raised and bInsert_Click can find the item controls
 * by index. bInsert_Click creates the consume record through insertServiceConsume, adds its detail
 * rows through a data adapter and redirects to default.htm.
 */
namespace EGovDP1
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
    /// Summary description for ClientConsumeRequestService1_1.
    /// </summary>
    public class ClientConsumeRequestService1_1 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtMinistryID;
        protected System.Web.UI.WebControls.TextBox txtServiceID;
        protected System.Web.UI.WebControls.TextBox txtUNN;
        protected System.Web.UI.WebControls.TextBox txtColCount;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.TextBox txtSrviceName;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.TextBox txtRowCount;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.Button Button1;
       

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
            cmd.CommandText="select * from ServiceItemDP1 where serviceid=@serviceid";
            cmd.Parameters.Add(new SqlParameter("@serviceid",txtServiceID.Text));
            SqlDataAdapter da=new SqlDataAdapter();
            DataSet ds=new DataSet();
            da.SelectCommand=cmd;
            da.Fill(ds,"serviceitem");
            // The row count drives both the controls built here and the number of detail rows
            // bInsert_Click writes.
            int i=ds.Tables["serviceitem"].Rows.Count;
            
            
            txtSrviceName.Text=Convert.ToString(i);
            // txtRowCount carries that count to bInsert_Click, which reads it after this handler
            // has recomputed it on the same postback.
            txtRowCount.Text=Convert.ToString(i);
            Label lblMainLit=new Label();
            lblMainLit.Text="-  СМЗБ гСЗМЪЙ  ЗбИнЗдЗК -";
            
            Panel1.Controls.Add(lblMainLit);
            for(int j=0;j<i;j++)
            {
                DataRow dr=ds.Tables["serviceitem"].Rows[j];
               
                Control ctl=Page.LoadControl("EGovLabelValue.ascx");
                // IDs are the row index as text, for example 0, 1 and 2 for three items, which is
                // how bInsert_Click finds each control again.
                ctl.ID=String.Format("{0}",j);
                ((EGovLabelValue)ctl).Label=dr["ServiceItemName"].ToString();
                ((EGovLabelValue)ctl).ServiceItemName=dr["ServiceItemName"].ToString();
                ((EGovLabelValue)ctl).ServiceItemID=dr["ServiceItemID"].ToString();
               
               
                Panel1.Controls.Add(ctl);
                                                             
              
            }
            
            /*
             * Finilizag Functions
             * */
            
            Button bInsert=new Button();
            // The buttons get no explicit ID, so their generated IDs match across requests only
            // while controls are added to the page in the same order.
            bInsert.Text="  Insert   ";
            bInsert.Click+=new System.EventHandler(this.bInsert_Click);
            Button bCancel=new Button();
            bCancel.Text="  Cancel   ";
            
            bCancel.Click+=new System.EventHandler(this.bCancel_Click);
            
            
            Panel1.Controls.Add(bInsert);
            Panel1.Controls.Add(bCancel);

            
        }

        private void bInsert_Click(object sender, System.EventArgs e)
        {
            /*
             * DATABASE Code
             * */
            string Connection=ConfigurationSettings.AppSettings["Con"];
            SqlConnection conn=new SqlConnection(Connection);
            SqlCommand cmd=conn.CreateCommand();
            cmd.CommandType=CommandType.StoredProcedure;
            cmd.CommandText="insertServiceConsume";
            cmd.Parameters.Add(new SqlParameter("@ConsumerID", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@Payed", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@Date", SqlDbType.NVarChar, 10));
            cmd.Parameters.Add(new SqlParameter("@ID", SqlDbType.Int, 4));
            cmd.Parameters["@ID"].Direction=ParameterDirection.Output;
            
            // The date is the first of the current month as day-month-year with no zero padding,
            // at most nine characters for a four-digit year, so it fits the 10-character
            // parameter.
            string st=String.Format("1-{0}-{1}",DateTime.Now.Month,DateTime.Now.Year);
            
            cmd.Parameters["@ConsumerID"].Value=txtUNN.Text;
            // The string 0 is converted to the int 0 when the command runs.
            cmd.Parameters["@Payed"].Value="0";
            cmd.Parameters["@Date"].Value=st;
            conn.Open();
            
            cmd.ExecuteNonQuery();
            
            // The procedure's output ID ties each detail row below to this consume record.
            int id=Convert.ToInt32(cmd.Parameters["@id"].Value);       

            conn.Close();
            /*
             * Insert Into Service Consume Suspend DataBase
             * */
           
            SqlCommand cmd1=conn.CreateCommand();
            SqlCommand cmdConsumeSelect=conn.CreateCommand();
            
            SqlDataAdapter da1=new SqlDataAdapter();
            DataSet ds1=new DataSet();
            
            cmd1.CommandType=CommandType.Text;
            cmd1.CommandText="Insert into ServiceConsumeProcessDetailsDP1(ServiceItemID,ServiceConsumeID,ServiceItemValue)values(@ServiceItemID,@ServiceConsumeID,@ServiceItemValue)";
            cmdConsumeSelect.CommandType=CommandType.Text;
            // Filling from this query gives the table the column schema NewRow needs; it also
            // loads every existing row, but Update sends nothing for those because they stay
            // unchanged.
            cmdConsumeSelect.CommandText="select * from ServiceConsumeProcessDetailsDP1";
           
            // Each parameter names a source column, so Update takes the values for every new row
            // from that row's columns.
            cmd1.Parameters.Add("@ServiceItemID",SqlDbType.Int,4,"ServiceItemID");
            cmd1.Parameters.Add("@ServiceConsumeID",SqlDbType.Int,4,"ServiceConsumeID");
            cmd1.Parameters.Add("@ServiceItemValue",SqlDbType.NVarChar,20,"ServiceItemValue");
            da1.SelectCommand=cmdConsumeSelect;
            da1.InsertCommand=cmd1;
            da1.Fill(ds1,"insert");
            
            // Convert.ToInt16 throws on a count above 32767 or on non-numeric text.
            int ColCount=Convert.ToInt16(this.txtRowCount.Text);
            for(int i=0;i<ColCount;i++)
            {
                DataRow dr1=ds1.Tables["insert"].NewRow();
                // Looks up the control by the index ID Page_Load gave it.
                Control ctl=Panel1.FindControl(String.Format("{0}",i));          
                dr1["ServiceItemID"]=((EGovLabelValue)ctl).ServiceItemID;
                dr1["ServiceConsumeID"]=id ;
                dr1["ServiceItemValue"]=((EGovLabelValue)ctl).ServiceItemName;
                ds1.Tables["insert"].Rows.Add(dr1);
                Response.Output.WriteLine("{0}",((EGovLabelValue)ctl).Label);
                
                
            }

            // Update runs the insert command once per row added in the loop, opening and closing
            // the connection itself.
            da1.Update(ds1,"insert"); 
            Response.Redirect("default.htm");
        }

        /// <summary>
        /// Leaves without touching the database.
        /// </summary>
        private void bCancel_Click(object sender, System.EventArgs e)
        {
         
            Response.Redirect("default.htm");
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
            this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button3_Click(object sender, System.EventArgs e)
        {
            
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Like the link button, this only navigates away.
            Response.Redirect("default.htm");

        }

        private void LinkButton1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("default.htm");
        }
    }
}
