/*
 * Checks reading and saving of table files. It also provides withDecimalComma, which the other
 * test classes use to run code under a culture with a comma decimal separator. Each table is
 * written to a temp file, read back and compared. A missing file, a wrong value count or an
 * unparsable value all make ReadFile return null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using TableInterface;
using Xunit;

namespace StreamEcosystems.Tests
{
	public class TableTests
	{
		private static FileInfo tempFile(string contents)
		{
			string path = Path.GetTempFileName();
			// When contents is null, the empty temp file is left as created, for tests where
			// SaveFile writes the file.
			if (contents != null)
				File.WriteAllText(path, contents);
			return new FileInfo(path);
		}

		/// <summary>
		/// Runs the action where the current culture writes a decimal comma, as de-DE does.
		/// </summary>
		internal static void withDecimalComma(Action action)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				action();
			}
			finally
			{
				// Restoring in finally keeps the caller's culture even when an assertion inside
				// the action throws, so later code on this thread is unaffected.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void SavedTableReadsBackWithItsTitleDescriptionAndValues()
		{
			FileInfo file = tempFile(null);
			// Steps of 0.5 give fractional values that a comma culture would print as 0,5, and the
			// description spans two lines.
			Table table = new Table { Title = "Light", Description = "First line\r\nSecond line", Data = Enumerable.Range(0, 360).Select(i => i * 0.5).ToArray() };

			Assert.True(Table.SaveFile(file, table));
			Table read = Table.ReadFile(file);

			Assert.Equal("Light", read.Title);
			Assert.Equal("First line\r\nSecond line", read.Description);
			Assert.Equal(table.Data, read.Data);

			// A decimal comma in the culture must not split the values.
			withDecimalComma(() => Assert.True(Table.SaveFile(file, table)));
			withDecimalComma(() => read = Table.ReadFile(file));
			Assert.Equal(table.Data, read.Data);
		}

		[Fact]
		public void HourlyTableWithoutHeaderHas5760Values()
		{
			// A file of bare values with no TITLE or DESC lines is accepted at the hourly length
			// of 5760 and leaves Title null.
			Table read = Table.ReadFile(tempFile(string.Join(",", Enumerable.Repeat("1.5", 5760))));

			Assert.Null(read.Title);
			Assert.Equal(5760, read.Data.Length);
			Assert.Equal(1.5, read.Data[5759]);
		}

		[Fact]
		public void MissingFileWrongCountOrBadValueGiveNull()
		{
			Assert.Null(Table.ReadFile(new FileInfo(Path.Combine(Path.GetTempPath(), "no-such-table.txt"))));
			// One value short of 360 is rejected, and so is a non-number in the first position.
			Assert.Null(Table.ReadFile(tempFile("TITLE=t\nDESC=d\n" + string.Join(",", Enumerable.Repeat("1", 359)))));
			Assert.Null(Table.ReadFile(tempFile("TITLE=t\nDESC=d\nx," + string.Join(",", Enumerable.Repeat("1", 359)))));
		}
	}
}
