using System;
using System.IO;
using System.Linq;
using TableInterface;

namespace TableExample
{
	/// <summary>
	/// Saves a daily table with Table.SaveFile and reads it back with Table.ReadFile.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			FileInfo file = new FileInfo(Path.Combine(Path.GetTempPath(), "example-table.txt"));
			Table table = new Table { Title = "Example", Description = "Day number, 1 to 360", Data = Enumerable.Range(1, 360).Select(day => (double)day).ToArray() };
			Table.SaveFile(file, table);
			Table read = Table.ReadFile(file);
			Console.WriteLine(read.Title + ": day 360 = " + read.Data[359]);
		}
	}
}
