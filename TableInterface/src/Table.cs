/*
 * Reads and writes a table of numbers as a text file that can start with header lines. ReadFile
 * opens the file and takes a TITLE= line, then a DESC= line only if it comes directly after. It
 * splits the rest on commas, line breaks and spaces and accepts exactly 360 or 5760 values, parsed
 * in the invariant culture. SaveFile writes both header lines, turning CRLF in the description
 * into the literal backslash sequence that ReadFile turns back. It then writes the values in the
 * invariant culture. The caught open failures give null or false instead of an exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;
using SourceGrid;


namespace TableInterface
{
	public class Table
	{
        public string Title;
        public string Description;
        public double[] Data;

        /// <summary>
        /// Returns null if the file is missing or can't be opened, if the value count is not 360 or
        /// 5760, or if any value fails to parse.
        /// </summary>
        public static Table ReadFile(System.IO.FileInfo fi)
        {
            if (!fi.Exists)
            {
                return null;
            }
            else
            {
                Table table = new Table();

                System.IO.StreamReader sr;

                try
                {
                    sr = fi.OpenText();
                }
                catch (FileNotFoundException)
                {
                    return null;
                }
                catch (System.Security.SecurityException)
                {
                    return null;
                }
                catch (UnauthorizedAccessException)
                {
                    return null;
                }
                catch (DirectoryNotFoundException)
                {
                    return null;
                }

                string firstLine = sr.ReadLine();

                // Without a TITLE= header the file is reopened below, so that first line is read
                // as data. After a TITLE= line, a second line that is not DESC= has already been
                // read and is not parsed as data.
                if (firstLine != null && firstLine.StartsWith("TITLE="))
                {
                    // Takes everything after the first '=', so "TITLE=a=b" gives the title "a=b".
                    table.Title = firstLine.Substring(firstLine.IndexOf("=") + 1);

                    string secondLine = sr.ReadLine();

                    if (secondLine != null && secondLine.StartsWith("DESC="))
                    {
                        table.Description = secondLine.Substring(secondLine.IndexOf("=") + 1).Replace("\\r\\n", "\r\n");
                    }
                }
                else
                {
                    sr.Close();
                    sr = fi.OpenText();
                }

                string fileContents = sr.ReadToEnd();
                sr.Close();

                // RemoveEmptyEntries drops the empty pieces that come from CRLF pairs or ",,", so
                // only non-empty tokens are counted.
                string[] delimitedValues = fileContents.Split(new char[] { ',', '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                int count = 0;

                switch (delimitedValues.Length)
                {
                    case 360:
                        count = 360;
                        break;
                    case 5760:
                        count = 5760;
                        break;
                    default:
                        return null; 
                }

                double[] data = new double[count];

                for (int i = 0; i < count; i++)
                {
                    // A single unparsable value makes the whole read return null, not a partial
                    // table. Values are read in the invariant culture that SaveFile writes.
                    if (!double.TryParse(delimitedValues[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out data[i]))
                    {
                        return null; 
                    }
                }
                
                table.Data = data;

                return table; 
            }
        }

        public static bool SaveFile(System.IO.FileInfo fi, Table table)
        {
            System.IO.StreamWriter sw;

            try
            {
                sw = fi.CreateText();
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.Security.SecurityException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            sw.WriteLine("TITLE=" + table.Title);
            // A null description is written as an empty DESC= line, so the header pair stays
            // complete.
            sw.WriteLine("DESC=" + (table.Description ?? string.Empty).Replace("\r\n", "\\r\\n"));

            // table and table.Data must be non-null.
            for (int i = 0; i < table.Data.Length; i++)
            {
                sw.Write(table.Data[i].ToString(CultureInfo.InvariantCulture));

                // A line break takes the place of the comma after indexes 12, 24 and so on, so the
                // first row holds 13 values and later rows hold 12. For 360 values, index 359
                // leaves a trailing comma, which ReadFile drops as an empty entry.
                if (i % 12 == 0 && i != 0)
                {
                    sw.WriteLine(); 
                }
                else
                {
                    sw.Write(",");
                }
            }

            sw.Close();

            return true; 
        }
	}
}
