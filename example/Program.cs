// Stand-in of the Welririx host, which is not to be had: opens the screen, saves the four
// positions given on the command line (first, middle, last, title) as the page's boxes would, and closes it.
namespace Welririx.Billing.Example
{
	using System;
	using Welririx.Core;

	public static class Program
	{
		public static int Main(string[] args)
		{
			MailToConfigurationApplet applet = new MailToConfigurationApplet();
			Result r = applet.Open();
			IMailToConfiguration component = applet.CompList.GetByID("MailToConfiguration") as IMailToConfiguration;
			if (r.IsSuccess && args.Length == 4)
			{
				component.FirstNameOrder = int.Parse(args[0]);
				component.MiddleNameOrder = int.Parse(args[1]);
				component.LastNameOrder = int.Parse(args[2]);
				component.TitleOrder = int.Parse(args[3]);
				r += applet.OnTextChanged();
				r += applet.DefaultSaveRule();
			}
			applet.Close();

			Console.WriteLine("Tab title: " + applet.TabTitle);
			Console.WriteLine("View page: " + applet.ViewPage);
			applet.Page.Commands.ForEach(command => Console.WriteLine("Command: " + command));
			applet.MessageBoxes.ForEach(text => Console.WriteLine("Message box: " + text));
			if (component != null)
				Console.WriteLine($"Positions: first {component.FirstNameOrder}, middle {component.MiddleNameOrder}, last {component.LastNameOrder}, title {component.TitleOrder}");
			Console.WriteLine(r.IsSuccess ? "Result: success" : $"Result: failed, code {r.Code}: {r.Message}");
			return r.IsSuccess ? 0 : 1;
		}
	}
}
