namespace EGovDP1
{
	using System;
	using System.Web.UI.WebControls;

	/// <summary>
	///		A caption and a box for one item of a service that a citizen requests (ClientConsumeRequestService1_1).
	/// </summary>
	public class EGovLabelValue : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblItem;
		protected System.Web.UI.WebControls.TextBox txtItem;
		private string serviceItemID;

		public string Label
		{
			get { return lblItem.Text; }
			set { lblItem.Text=value; }
		}

		public string ServiceItemName
		{
			get { return txtItem.Text; }
			set { txtItem.Text=value; }
		}

		public string ServiceItemID
		{
			get { return serviceItemID; }
			set { serviceItemID=value; }
		}
	}
}
