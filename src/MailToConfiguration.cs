/*
 * Keeps one record of name-part positions in a SQLite table and checks that the four positions
 * differ. Every database call goes through Run. Run opens a fresh connection, puts the
 * table-creating statement in front, binds all five properties as parameters and hands the command
 * to a callback. Write narrows this to statements that must touch exactly one row. Add and Update
 * write the properties as they stand, so callers set the key and the positions first.
 */
namespace Welririx.Billing
{
	using System;
	using System.Linq;
	using Mono.Data.Sqlite;
	using Welririx.Core;

	/// <summary>
	/// The mailing-name order record, kept in the SQLite table MailToConfiguration.
	/// </summary>
	public class MailToConfiguration : IMailToConfiguration
	{
		// The database setting; tests point it at a file of their own.
		public static string ConnectionString = "Data Source=MailToConfiguration.db";

		/// <summary>
		/// Because this goes in front of every statement, a new database file gets its table on
		/// whichever call comes first.
		/// </summary>
		private const string m_Schema = "CREATE TABLE IF NOT EXISTS MailToConfiguration (MailToConfigurationKey INTEGER PRIMARY KEY, "
			+ "TitleOrder INTEGER, FirstNameOrder INTEGER, MiddleNameOrder INTEGER, LastNameOrder INTEGER);";

		public int MailToConfigurationKey { get; set; }
		public int TitleOrder { get; set; }
		public int FirstNameOrder { get; set; }
		public int MiddleNameOrder { get; set; }
		public int LastNameOrder { get; set; }

		public Result LoadByKey() => Run("SELECT TitleOrder, FirstNameOrder, MiddleNameOrder, LastNameOrder FROM MailToConfiguration WHERE MailToConfigurationKey = @Key", command =>
		{
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				// When no row has the key, this returns NoDataFound and leaves all four properties
				// as they were. The key itself is never read back.
				if (!reader.Read())
					return Result.NoDataFound;
				TitleOrder = reader.GetInt32(0);
				FirstNameOrder = reader.GetInt32(1);
				MiddleNameOrder = reader.GetInt32(2);
				LastNameOrder = reader.GetInt32(3);
				return Result.Success;
			}
		});

		// Fails with 2018 when the row was added elsewhere since the screen loaded.
		public Result Add() => Write("INSERT OR IGNORE INTO MailToConfiguration VALUES (@Key, @Title, @First, @Middle, @Last)", 2018, "The record already exists.");

		// Fails with 6011 when no row has the key.
		public Result Update() => Write("UPDATE MailToConfiguration SET TitleOrder = @Title, FirstNameOrder = @First, MiddleNameOrder = @Middle, LastNameOrder = @Last WHERE MailToConfigurationKey = @Key", 6011, "The record no longer exists.");

		public Result ValidateMailToConfigurationOrder()
		{
			// Only the four values need to differ, so zero or negative positions pass. For
			// example, {4, 1, 1, 2} has 3 distinct values against a length of 4, which gives
			// 6025999.
			int[] orders = { TitleOrder, FirstNameOrder, MiddleNameOrder, LastNameOrder };
			return orders.Distinct().Count() == orders.Length ? Result.Success
				: new Result(this, 6025999, ResultSeverity.Error, "Two name parts have the same position.");
		}

		/// <summary>
		/// Success needs exactly one affected row. INSERT OR IGNORE on an existing key, or UPDATE
		/// on a missing one, affects 0 rows, so the call returns the failure code passed in.
		/// </summary>
		private Result Write(string sql, long failCode, string failMessage) =>
			Run(sql, command => command.ExecuteNonQuery() == 1 ? Result.Success : new Result(this, failCode, ResultSeverity.Error, failMessage));

		private Result Run(string sql, Func<SqliteCommand, Result> work)
		{
			using (SqliteConnection connection = new SqliteConnection(ConnectionString))
			using (SqliteCommand command = new SqliteCommand(m_Schema + sql, connection))
			{
				connection.Open();
				command.Parameters.AddWithValue("@Key", MailToConfigurationKey);
				command.Parameters.AddWithValue("@Title", TitleOrder);
				command.Parameters.AddWithValue("@First", FirstNameOrder);
				command.Parameters.AddWithValue("@Middle", MiddleNameOrder);
				command.Parameters.AddWithValue("@Last", LastNameOrder);
				// The callback runs while the connection is still open, and its result is returned
				// before both objects are disposed.
				return work(command);
			}
		}
	}
}
