/*
 * Builds and saves the property list for a service whose IDs arrive in the query string. Page_Load
 * copies the query values into text boxes, then adds one EGovAddItem user control per requested
 * property to Panel1, followed by Insert and Cancel buttons. bInsert_Click finds those controls
 * again by ID, turns each into a new row for serviceitemdp1 and writes the rows through a data
 * adapter before moving on to AddServiceW3.aspx. Because the controls and buttons are built in
 * code, Page_Load must rebuild them on every request, postbacks included, or the Insert click and
 * the typed values would not be found.
 */
namespace EGovDP1
{
	using System;
	using System.Data;
	using System.Web;
    using System.Configuration;	
	using System.Web.UI;
    using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;

	/// <summary>
	///		Summary description for AddServiceW2_1.
	/// </summary>
	public class AddServiceW2_1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtministryID;
		protected System.Web.UI.WebControls.TextBox txtServiceNAme;
		protected System.Web.UI.WebControls.Button btnCreateService;
		protected System.Web.UI.WebControls.TextBox txtServiceType;
		protected System.Web.UI.WebControls.TextBox txtProperties;
		protected System.Web.UI.WebControls.TextBox txtServiceID;
		
		
		protected System.Web.UI.WebControls.Panel Panel1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			txtministryID.Text=Request.QueryString["Output1"];
			txtServiceNAme.Text=Request.QueryString["Output2"];
			txtServiceType.Text=Request.QueryString["Output3"];
			txtServiceID.Text=Request.QueryString["Output7"];
			

			// Convert.ToInt16 turns a missing Output6 into 0, so no property controls are built;
			// non-numeric text throws FormatException and values above 32767 throw
			// OverflowException.
			int serviceprops=Convert.ToInt16(Request.QueryString["Output6"]);

			// The count is stored here so that bInsert_Click can read the same number back.
			txtProperties.Text=Convert.ToString(serviceprops);


			for(int i=0;i<serviceprops;i++)
			{
		
				Control c= this.Page.LoadControl("EGovAddItem.ascx"); 
				// This ID pattern must match the one bInsert_Click searches for; with a count of 3
				// the IDs are "Service Property 0", "Service Property 1" and "Service Property 2".
				c.ID=String.Format("Service Property {0}",i); 
				((EGovAddItem)c).Label= String.Format("Service Property {0}",i); 
				Panel1.Controls.Add(c) ; 
			}
		


		Button InsertButton=new Button();
		InsertButton.Text="  Insert   ";
		InsertButton.Click +=new System.EventHandler(this.bInsert_Click); 
		 
 
        Button CancelButton=new Button();
		CancelButton.Text="  Cancel   ";
		CancelButton.Click +=new System.EventHandler(this.bCancel_Click); 
		


		Control cAny = new HtmlGenericControl("br"); 
		Panel1.Controls.Add(cAny) ; 
		Panel1.Controls.Add(cAny) ; 
		Panel1.Controls.Add(InsertButton) ; 
		Panel1.Controls.Add(CancelButton); 

			Panel1.Controls.Add(cAny) ; 
			Panel1.Controls.Add(cAny) ; 
		Panel1.Controls.Add(cAny) ;
		
		}

		private void bInsert_Click(object sender,System.EventArgs e)
		{

			
			string ServServConnectionString;
			
				ServServConnectionString=ConfigurationSettings.AppSettings["Con"];
				SqlConnection sqlConnection1 = new SqlConnection(ServServConnectionString);
				SqlCommand sqlCommand1 = sqlConnection1.CreateCommand();
				SqlCommand sqlCommand2 = sqlConnection1.CreateCommand();

				sqlCommand1.CommandType=CommandType.Text;
				sqlCommand2.CommandType=CommandType.Text;

				sqlCommand1.CommandText= "select * from serviceitemdp1";
	
			
	
				
				sqlCommand2.CommandText="insert serviceitemdp1(serviceid,serviceitemname)" + "values" + 
					"(@serviceid,@serviceitemname)";

				sqlCommand2.Parameters.Add("@serviceid",SqlDbType.Int,4,"serviceid");
				sqlCommand2.Parameters.Add("@serviceitemname",SqlDbType.VarChar,50,"serviceitemname"); 

					SqlDataAdapter sda=new SqlDataAdapter();
					DataSet dstest=new DataSet();
					sda.SelectCommand=sqlCommand1;
					sda.InsertCommand=sqlCommand2;
					// Fill loads the table's existing rows, which also gives the "insert" table
					// the columns that NewRow needs below.
					sda.Fill(dstest,"insert");

		
					int serviceprops=Convert.ToInt16(txtProperties.Text);
					for(int i=0;i<serviceprops;i++)
					{

						// FindControl searches only inside Panel1, which is where Page_Load placed
						// these controls.
						Control c= Panel1.FindControl(string.Format("Service Property {0}",i));
						DataRow drTest=dstest.Tables["insert"].NewRow();	
						drTest["ServiceItemName"]=((EGovAddItem)c).txtValue;
						drTest["ServiceID"]=txtServiceID.Text;
						
						dstest.Tables["insert"].Rows.Add(drTest);
		
					}
					// Update runs sqlCommand2 once per added row, filling @serviceid and
					// @serviceitemname from each row's matching columns.
					sda.Update(dstest,"insert");
					
			
			Response.Redirect("AddServiceW3.aspx");			
			      
		}
		
		private void bCancel_Click(object sender,System.EventArgs e)
		{
			Response.Redirect("ControlPanel.htm");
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
			this.btnCreateService.Click += new System.EventHandler(this.btnCreateService_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnCreateService_Click(object sender, System.EventArgs e)
		{

		}
	}
}
