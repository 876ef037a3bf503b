namespace Welririx.Billing
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Page Class: Billing Class
	/// </summary>
	public class MailToConfigurationSetup : Page
	{
		/// <summary>
		/// Each name part's position is entered in its own box. The save rule rejects two parts
		/// with the same value.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebFirstName;
		protected Welririx.UI.Web.Controls.EditBox ebMiddleName;
		protected Welririx.UI.Web.Controls.EditBox ebLastName;
		protected Welririx.UI.Web.Controls.Button btnSave;
		protected Welririx.UI.Web.Controls.Button btnSpacer;
		protected Welririx.UI.Web.Controls.Button btnCancel;
		protected Welririx.UI.Web.Controls.Label lblMailToConfig;
		protected Welririx.UI.Web.Controls.GroupArea grpOrderSelection;
		/// <summary>
		/// The applet disables and enables btnSave through this control by the name "NavBar", so
		/// its ID must not change.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar NavBar;
	
		protected Welririx.UI.Web.Controls.EditBox ebTitle;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region		Override methods

		/// <summary>
		///		  Method   : OnInit
		///		  Purpose  : Overridden for custom page configurations
		///		  Parameters:
		///		  Return   :
		///		  Notes    : 
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Registers the Load handler before the base init runs, as the designer expects.
			InitializeComponent();
			base.OnInit(e);
		}

		#endregion

		#region		Web Form Designer generated code

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
	
	}
}
