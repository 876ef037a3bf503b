/*
 * Each test points the shared static connection string at a freshly deleted database file, then
 * opens applets and sets positions through their component. It saves with DefaultSaveRule and
 * reads back the queued button commands and the shown messages. xUnit runs the tests of one class
 * one after another, so the shared setting is not changed during a test.
 */
namespace Welririx.Billing.Tests
{
	using System.IO;
	using System.Linq;
	using Welririx.UI.Web;
	using Xunit;

	// Drives the applet as the example host does, each test on a database file of its own.
	public class MailToConfigurationAppletTests
	{
		/// <summary>
		/// Because the database starts empty, the first Open finds no row and leaves Save enabled.
		/// After saving, Save is disabled and Close drops the ToModify state. A second applet loads
		/// 1, 2, 3, 4 with Save disabled until OnTextChanged enables it.
		/// </summary>
		[Fact]
		public void SaveAddsThenUpdatesEditEnablesSaveAndCloseClearsState()
		{
			UseDatabase("add-update");
			MailToConfigurationApplet first = Open();
			Assert.False(SaveDisabled(first));
			Set(first, 1, 2, 3, 4);
			Assert.True(first.DefaultSaveRule().IsSuccess);
			Assert.True(SaveDisabled(first));
			first.Close();
			Assert.Null(first.GetStateValue("ToModify"));

			MailToConfigurationApplet second = Open();
			Assert.True(SaveDisabled(second));
			Assert.Equal(new[] { 1, 2, 3, 4 }, Positions(second));
			second.OnTextChanged();
			Assert.False(SaveDisabled(second));
			Set(second, 2, 1, 3, 4);
			Assert.True(second.DefaultSaveRule().IsSuccess);
			Assert.Equal(new[] { 2, 1, 3, 4 }, Positions(Open()));
		}

		/// <summary>
		/// Nothing is written here, so a later Open again finds no row and leaves Save enabled.
		/// </summary>
		[Fact]
		public void TwoPartsAtOnePositionShowTheMessageAndWriteNothing()
		{
			UseDatabase("same-position");
			MailToConfigurationApplet applet = Open();
			Set(applet, 1, 1, 2, 3);
			applet.DefaultSaveRule();
			Assert.Equal(new[] { "Two name parts cannot have the same position." }, applet.MessageBoxes);
			Assert.False(SaveDisabled(Open()));
		}

		/// <summary>
		/// Both applets open on an empty database. After other adds the row, mine's add fails, so
		/// mine shows the message once and reloads 1, 2, 3, 4. Its next save then succeeds without
		/// adding a message.
		/// </summary>
		[Fact]
		public void SaveAfterAnotherAddShowsRecordChangedReloadsThenUpdates()
		{
			UseDatabase("changed-elsewhere");
			MailToConfigurationApplet mine = Open();
			MailToConfigurationApplet other = Open();
			Set(other, 1, 2, 3, 4);
			other.DefaultSaveRule();
			Set(mine, 4, 3, 2, 1);
			mine.DefaultSaveRule();
			Assert.Equal(new[] { "The record was changed by someone else; it has been reloaded." }, mine.MessageBoxes);
			Assert.Equal(new[] { 1, 2, 3, 4 }, Positions(mine));
			Set(mine, 4, 3, 2, 1);
			Assert.True(mine.DefaultSaveRule().IsSuccess);
			Assert.Single(mine.MessageBoxes);
			Assert.Equal(new[] { 4, 3, 2, 1 }, Positions(Open()));
		}

		[Fact]
		public void UpdateWithoutTheRowFailsWithTheReloadCode()
		{
			UseDatabase("no-row");
			// Key 1000 is absent from the fresh file, so the update affects no row and returns
			// 6011.
			Assert.Equal(6011, new MailToConfiguration { MailToConfigurationKey = 1000 }.Update().Code);
		}

		private static void UseDatabase(string name)
		{
			// File.Delete does not throw when the file is missing, which is the case on a first
			// run.
			File.Delete(name + ".db");
			MailToConfiguration.ConnectionString = "Data Source=" + name + ".db";
		}

		private static MailToConfigurationApplet Open()
		{
			MailToConfigurationApplet applet = new MailToConfigurationApplet();
			Assert.True(applet.Open().IsSuccess);
			return applet;
		}

		private static IMailToConfiguration Component(MailToConfigurationApplet applet) =>
			(IMailToConfiguration)applet.CompList.GetByID("MailToConfiguration");

		/// <summary>
		/// The arguments go in the order first, middle, last, title, the same order Positions
		/// returns, so its arrays compare directly with Set's arguments.
		/// </summary>
		private static void Set(MailToConfigurationApplet applet, int first, int middle, int last, int title)
		{
			IMailToConfiguration component = Component(applet);
			component.FirstNameOrder = first;
			component.MiddleNameOrder = middle;
			component.LastNameOrder = last;
			component.TitleOrder = title;
		}

		private static int[] Positions(MailToConfigurationApplet applet)
		{
			IMailToConfiguration component = Component(applet);
			return new[] { component.FirstNameOrder, component.MiddleNameOrder, component.LastNameOrder, component.TitleOrder };
		}

		/// <summary>
		/// Only the latest queued command is read, and it must be the button toggle. An empty list
		/// makes Last throw, and any other command type makes the cast fail.
		/// </summary>
		private static bool SaveDisabled(MailToConfigurationApplet applet) =>
			((CmdSetInternalButtonDisabled)applet.Page.Commands.Last()).Disabled;
	}
}
