namespace EGovDP1
{
	using System;
	using System.Web.UI.WebControls;

	/// <summary>
	///		A caption and a box for one property of a new service (AddServiceW2).
	/// </summary>
	public class EGovAddItem : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblItem;
		protected System.Web.UI.WebControls.TextBox txtItem;

		public string Label
		{
			set { lblItem.Text=value; }
		}

		public string txtValue
		{
			get { return txtItem.Text; }
		}
	}
}
