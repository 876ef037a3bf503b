/*
 * The applet drives the mail-to configuration setup page. SetDefaultValues registers one component
 * in CompList, InitialLoad loads the record with a fixed key, and DefaultSaveRule saves it through
 * Add or Update. A "ToModify" state value decides which of these two runs; it is written during
 * load and after each successful save. The Save button is disabled once the stored record matches
 * what is shown, and OnTextChanged enables it again. InitialLoad and DefaultSaveRule both find the
 * component by its id and return an error result when SetDefaultValues has not added it.
 */
namespace Welririx.Billing
{
	using System;

	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Util;

	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	public class MailToConfigurationApplet : VisualApplet
	{
		/// <summary>
		/// The product family that contains this applet
		/// </summary>
		private const string m_sProductFamily = "Billing";

		private const string m_MailToConfigurationMoniker = "Welririx.Billing.MailToConfiguration";

		private const string m_MailToConfiguration = "MailToConfiguration";
		private const string m_Modify	= "ToModify";

		/// <summary>
		/// InitialLoad assigns this key before LoadByKey, so every load asks for the same record.
		/// </summary>
		private const int m_MailToConfigurationKey = 1000;

		public struct ResultCodesApplet 
		{
			/// <summary>
			///		 NULL component in CompList
			/// </summary>
			public const long NULLComponentInCompList = 0;

			/// <summary>
			///		 Failed operation
			/// </summary>
			public const long FAILEDOperation = 1;
		}
		
		protected override string PageUrl
		{
			get
			{   return PagePath + "/MailToConfigurationSetup.aspx";
			}
		}

		public MailToConfigurationApplet()
		{

		}

		protected override void CleanUpStateSettings()
		{
			// Clearing the flag keeps a previous Add or Update choice from carrying over into the
			// next use of the applet.
			this.ClearStateValue(m_Modify);
			base.CleanUpStateSettings();
		}
		public override Result InitView()
		{
			Result r = Result.Success;
			r += SetViewPage(this.PageUrl);

			return r;
		}

		protected override Result SetDefaultValues()
		{
			Result r = Result.Success;
			PageValidationMode = PageValidationMode.DataEntry;

			r += base.SetDefaultValues();

			if (r.IsSuccess)
			{
				CompList.Add(m_MailToConfigurationMoniker, m_MailToConfiguration);
			}

			return r;
		}

		protected override Result InitialLoad()
		{
			Result r = Result.Success;

            if (r.IsSuccess)
			{
				r += this.SetViewTabTitle("Mail To Configuration");
			}

			if (r.IsSuccess)
			{
				IMailToConfiguration mailToConfigurationComponent = CompList.GetByID(m_MailToConfiguration) as IMailToConfiguration;
                if (null != mailToConfigurationComponent )
				{
					mailToConfigurationComponent.MailToConfigurationKey = m_MailToConfigurationKey;
					r += mailToConfigurationComponent.LoadByKey();
				
					if (r.IsSuccess)
					{
						// When a record was found, later saves must Update it and Save starts
						// disabled. When none was found, "false" makes the first save Add it, so
						// Save stays enabled.
						if (!r.IsNoDataFound)
						{
							this.SaveStateValue(m_Modify, "true");
							r += this.Page.AddCommand(new CmdSetInternalButtonDisabled("NavBar", "btnSave", true));
						}
						else
						{
							this.SaveStateValue(m_Modify, "false");
							r += this.Page.AddCommand(new CmdSetInternalButtonDisabled("NavBar", "btnSave", false));
						}					
					}
					else
					{
						r += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("InitialLoadUnabletoLoadComponent", this));
					}
				}
				else
				{
					r += new Result(this, ResultCodesApplet.NULLComponentInCompList, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("InitialLoadNullMailComponent", this));
				}
			}
			else
			{
				r += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("InitialLoadFailed", this));
			}

			// The base load runs even after the errors above; its result is added to theirs.
			r += base.InitialLoad();

			return r;
		}
	
		public override Result DefaultSaveRule()
		{
			Result r = Result.Success;
	
			IMailToConfiguration mailToConfigurationComponent = CompList.GetByID(m_MailToConfiguration) as IMailToConfiguration;
            if (null != mailToConfigurationComponent )
			{
				r = mailToConfigurationComponent.ValidateMailToConfigurationOrder();
				if (r.IsSuccess)
				{
					// The flag is trimmed and compared in lower case. Any value other than "true"
					// leads to Add.
					string modifyFlag = this.GetStateValue(m_Modify).ToString().Trim().ToLower();

					if (modifyFlag.Equals("true"))
					{
						r += mailToConfigurationComponent.Update();
					}
					else
					{
						r += mailToConfigurationComponent.Add();
					}

					if (r.IsSuccess)
					{
						// After a successful Add the record exists, so the flag turns to "true"
						// and the next save Updates it. IsClean and the disabled button hold until
						// OnTextChanged.
						this.SaveStateValue(m_Modify, "true");
						IsClean = true;

						r += this.Page.AddCommand(new CmdSetInternalButtonDisabled("NavBar", "btnSave", true));

					}
					else if (r.Code == 6011 || r.Code == 2018 )
					{
						// For codes 6011 and 2018 the result is replaced rather than added to, so
						// the save error is dropped. Only the "RecordChanged" message and the
						// reload outcome are returned, and the component is reloaded with the
						// stored values.
						this.SaveStateValue(m_Modify, "true");
						r = DisplayMessage("RecordChanged");
						r += mailToConfigurationComponent.LoadByKey();
					}
					else
					{
						r += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("DefaultSaveRuleUnabletoCreateUpdate", this));
					}
				}
				else
				{
					// For this validation code, the error is replaced by the "NOSameOrderValues"
					// message box result.
					if (r.Code == 6025999)
					{
						r = DisplayMessage("NOSameOrderValues");
					}
					else
					{
						r += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("DefaultSaveRuleValidateFailed", this));
					}
				}
			}
			else
			{
				r += new Result(this, ResultCodesApplet.NULLComponentInCompList, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("DefaultSaveRuleNullMaillComponent", this));
			}

			return r;
		}

		public Result OnTextChanged()
		{
			Result r = Result.Success;

			r += Page.AddCommand(new CmdSetInternalButtonDisabled("NavBar", "btnSave", false));
			return r;
		}

        /// <summary>
        /// The text is looked up by message id. The box opens only if that lookup succeeds and the
        /// text is not empty. With no string table, the method returns Success without showing
        /// anything.
        /// </summary>
        private Result DisplayMessage(string p_MsgId)
        {
            Result r = Result.Success;
            string displayMsg = null;

            if (ServerApplication.Strings != null)
            {
                r += ServerApplication.Strings.LoadLocalString(ref displayMsg, this, p_MsgId);
            }

            if (r.IsSuccess && displayMsg != null && displayMsg.Length > 0)
            {
                r += base.OpenMessageBox(displayMsg);
            }

            return r;
        }

    }
}
