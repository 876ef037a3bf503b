namespace Welririx.Billing
{
	using Welririx.Core;

	/// <summary>
	/// The business component behind MailToConfigurationApplet: one record of name-part positions.
	/// </summary>
	public interface IMailToConfiguration
	{
		int MailToConfigurationKey { get; set; }
		int TitleOrder { get; set; }
		int FirstNameOrder { get; set; }
		int MiddleNameOrder { get; set; }
		int LastNameOrder { get; set; }

		Result LoadByKey();
		Result Add();
		Result Update();
		Result ValidateMailToConfigurationOrder();
	}
}
