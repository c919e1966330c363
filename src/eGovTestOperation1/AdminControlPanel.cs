/*
 * Admin menu page that sends the user to one of five setup pages chosen in a drop-down list.
 * Changing the selection copies its value into the text box, and Button1_Click turns the selected
 * value into a number that picks the target page.
 */
namespace eGovTestOperation1
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Summary description for AdminControlPanel.
    /// </summary>
    public class AdminControlPanel : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DropDownList ddlExplore;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox txtExploreItem;
        protected System.Web.UI.WebControls.Label Label1;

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
            this.ddlExplore.SelectedIndexChanged += new System.EventHandler(this.ddlExplore_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		
        #endregion

        #region Manual Coded Functions
        private void ddlExplore_SelectedIndexChanged(object sender, System.EventArgs e)
        {
           
            // Runs only when the page posts back with a changed selection.
            this.txtExploreItem.Text=this.ddlExplore.SelectedValue;
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
       
            // A non-numeric value makes Convert.ToInt16 throw; a number outside 0 to 4 matches no
            // case, so no redirect happens and the page renders again.
            switch(Convert.ToInt16(ddlExplore.SelectedValue))
            {
             
                case 0:
                    // Response.Redirect ends the response here, so the break after it is never
                    // reached.
                    Response.Redirect("AddGroup.aspx");
                    break;
                case 1:
                    Response.Redirect("AddEgovUser.aspx");
                    break;
                case 2:
                    Response.Redirect("AddServiceW0.aspx");
                    break;
                case 3:
                    Response.Redirect("AddTender_step0.aspx");
                    break;
                case 4:
                    Response.Redirect("AddServerUser0.aspx");
                break;
            }
        }
        #endregion
}
}
