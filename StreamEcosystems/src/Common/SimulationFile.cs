using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ModelBase;
using StreamEcosystems.Results;
using StreamEcosystems.Controls;

namespace StreamEcosystems.Common
{
	/// <summary>
	/// Handles the input and output of the simulation parameters file.
	/// </summary>
	public static class SimulationFile
	{
		/// <summary>
		/// Reads a simulation parameters file to get the simulation information.
		/// </summary>
		/// <param name="modelFileInfo">File to read</param>
		/// <param name="simulationInfo">Basic model information</param>
		/// <returns><code>Information for the simulation specified in the simulation
		/// parameters file.</code> Null if File exists, but can't be opened.</returns>
		public static IModelInfo Read(FileInfo modelFileInfo, IModelInfo simulationInfo)
		{
			// Any exception other than FormatException makes Read return null, so a missing file,
			// a bad number or an index outside the arrays all look the same to the caller.
			try
			{
				// Start fresh
				simulationInfo.Reset();

				// Go through file line by line
				int level = 1;
				using StreamReader reader = modelFileInfo.OpenText();
				while (!reader.EndOfStream)
				{
					// Get next line and get rid of end of file character
					string currentLine = reader.ReadLine().Replace("\x1A", "");

					// Process any non-blank line
					if (currentLine.Contains("="))
					{
						// Only lines containing "=" get here. The first three characters pick the
						// kind of line, so a line shorter than three characters throws and the
						// whole read returns null.
						switch (currentLine.Substring(0, 3).ToUpper())
						{
							// Parameter setting
							case "IM(":     // Initial Missing Data (ignore this value)
								continue;

							// An IB line fills whichever level was set by the most recent LEVEL
							// line. Until a LEVEL line appears, values go to the Daily level.
							case "IB(":     // Initial Parameter values
							{
								// Get indexes to fill
								List<int> indexRange = readIndexRange(currentLine);

								// Get parameter values to set
								List<double> parameterRange = readValueRange(currentLine);

								// Indexes and values are paired by position. If there are more
								// values than indexes, the extra values are ignored. If there are
								// fewer, the read fails and returns null.
								if (level == 1)
								{
									for (int i = 0; i < indexRange.Count; i++)
									{
										simulationInfo.Daily.Parameter[indexRange[i]].Value = parameterRange[i];
									}
								}
								else
								{
									for (int i = 0; i < indexRange.Count; i++)
									{
										simulationInfo.Hourly.Parameter[indexRange[i]].Value = parameterRange[i];
									}
								}
								break;
							}

							// State variable setting
							case "IX(":     // Initial State values
							{
								List<int> indexRange = readIndexRange(currentLine);
								List<double> stateRange = readValueRange(currentLine);

								// Starting states are only read for level 1. IX lines that come
								// after LEVEL=2 are skipped.
								if (level == 1)
								{
									for (int i = 0; i < indexRange.Count; i++)
									{
										simulationInfo.Daily.State[indexRange[i]].StartingValue = stateRange[i];
									}
								}
								break;
							}

							// Table Input Files
							case "TAB":
							{
								int openParenthesis = currentLine.IndexOf('(');
								int closeParenthesis = currentLine.IndexOf(')');
								int index = int.Parse(currentLine.Substring(openParenthesis + 1, closeParenthesis - openParenthesis - 1));
								// The ID is looked up in Daily first and then in Hourly. Single
								// throws if neither level has the ID, so the read fails rather
								// than reaching the null check.
								TableInfo tableInfo = simulationInfo.Daily.Table.Where(tables => tables.ID == index).SingleOrDefault() ??
														simulationInfo.Hourly.Table.Where(tables => tables.ID == index).Single();
								if (tableInfo == null)
									continue;
								// A relative value is taken from the folder of the parameter file.
								// For example, "TABLE(3)=flow.txt" read from C:\Runs\a.sim gives
								// C:\Runs\flow.txt. An absolute path, which Save writes for a table
								// outside that folder, is kept as it is.
								string location = currentLine.Substring(currentLine.IndexOf("=") + 1);
								tableInfo.Location = Path.IsPathRooted(location) ? location : modelFileInfo.DirectoryName + @"\" + location;
							    // A path to a file that exists is kept. A *DEFAULT*
							    // entry, or a file that can't be found, falls back to the copy in
							    // the working folder's Default Tables folder.
							    if (!tableInfo.Location.Contains("*DEFAULT*") && File.Exists(tableInfo.Location))
							    {
							        continue;
							    }
							    tableInfo.Location = StartForm.WorkingFolder + @"\Default Tables\" + tableInfo.DefaultFilename;
							    break;
							}

							// Simulation Attributes
							default:
								// The text before "=" is the key, compared without regard to case.
								// Keys not listed here are ignored.
								switch (currentLine.Substring(0, currentLine.IndexOf("=")).ToUpper())
								{
									case "MODELID":
										// A different MODELID ends the read with a
										// FormatException, which Read passes on to the caller. A
										// MODELID that isn't a valid Guid also throws
										// FormatException, so it is reported the same way.
										if(simulationInfo.Guid != new Guid(currentLine.Substring(currentLine.IndexOf("=") + 1)))
										{	// Download new executable
											reader.Close();
											throw new FormatException();
										}
										break;

									case "LEVEL":
										// This changes which level the IB, IX and SSET lines that
										// follow apply to. Any value other than 1 is treated as
										// the Hourly level.
										level = int.Parse(currentLine.Substring(currentLine.IndexOf("=") + 1));
										break;

									case "SSET":
									{
										// The letter right after "SSET=" picks the variable group,
										// as in "SSET=X(1:3,7)". An unknown letter leaves every
										// watch flag as it was.
										char graph = currentLine[5];
										switch (graph.ToString().ToUpper())
										{
											case "X":
												if (level == 1)
												{
													// All watch flags for the group are cleared first,
													// so the indexes listed on the line become the
													// complete watched set for that group and level.
													foreach (StateInfo variable in simulationInfo.Daily.State)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Daily.State[index].Watch = true;
													}
												}
												else
												{
													foreach (FunctionInfo variable in simulationInfo.Hourly.State)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Hourly.State[index].Watch = true;
													}
												}
												break;

											case "Y":
												if (level == 1)
												{
													foreach (FunctionInfo variable in simulationInfo.Daily.Output)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Daily.Output[index].Watch = true;
													}
												}
												else
												{
													foreach (FunctionInfo variable in simulationInfo.Hourly.Output)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Hourly.Output[index].Watch = true;
													}
												}
												break;

											case "G":
												if (level == 1)
												{
													foreach (FunctionInfo variable in simulationInfo.Daily.Intermediate)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Daily.Intermediate[index].Watch = true;
													}
												}
												else
												{
													foreach (FunctionInfo variable in simulationInfo.Hourly.Intermediate)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Hourly.Intermediate[index].Watch = true;
													}
												}
												break;

											case "Z":
												if (level == 1)
												{
													foreach (FunctionInfo variable in simulationInfo.Daily.Input)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Daily.Input[index].Watch = true;
													}
												}
												else
												{
													foreach (FunctionInfo variable in simulationInfo.Hourly.Input)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Hourly.Input[index].Watch = true;
													}
												}
												break;

											case "B":
												if (level == 1)
												{
													foreach (ParameterInfo variable in simulationInfo.Daily.Parameter)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Daily.Parameter[index].Watch = true;
													}
												}
												else
												{
													foreach (ParameterInfo variable in simulationInfo.Hourly.Parameter)
													{
														if (variable != null)
															variable.Watch = false;
													}
													foreach (int index in readIndexRange(currentLine))
													{
														simulationInfo.Hourly.Parameter[index].Watch = true;
													}
												}
												break;
										}
									}
									break;

									case "SINT":
										simulationInfo.SimulationInterval = int.Parse(currentLine.Substring(currentLine.IndexOf("=") + 1));
										break;

									case "TSTOP":
										simulationInfo.SimulationLength = int.Parse(currentLine.Substring(currentLine.IndexOf("=") + 1));
										break;
								}
								break;
						}
					}
				}
				reader.Close();
			}
			catch (FormatException)
			{
				// This is the MODELID mismatch (or a malformed id). The caller gets the exception
				// instead of null.
				throw; // Outside caller needs to know explicitly. It needs to download an updated Simulator exe.
			}
			catch (Exception)
			{
				return null;
			}
			return simulationInfo;
		}

		/// <summary>
		/// Reads a series of indexes from a string.
		/// </summary>
		/// <param name="line">String contiaing the indexes</param>
		/// <remarks>Normally used in the following forms:<p>
		/// <code>IX(1:14)=23.94824,650,...</code><p>
		/// <code>IB(1:25)=0.02483136,...</code></remarks>
		/// <returns>Indexes from String</returns>
		private static List<int> readIndexRange(string line)
		{
			// This reads the first pair of parentheses in the line. "IB(11:20)=..." gives "11:20".
			int openParenthesis = line.IndexOf('(');
			int closeParenthesis = line.IndexOf(')');
			return readRangeOfInts(line.Substring(openParenthesis + 1, closeParenthesis - openParenthesis - 1));
		}

		/// <summary>
		/// Reads a series of values from a string.
		/// </summary>
		/// <param name="line">String contiaing the values</param>
		/// <remarks>Normally used in the following forms:<p>
		/// <code>IX(1:14)=23.94824,650,...</code></remarks>
		/// <returns>Values from String</returns>
		private static List<double> readValueRange(string line)
		{
			// Everything after the first "=" is read as comma-separated doubles, parsed with the
			// invariant culture that Save writes them in.
			return readRangeOfDoubles(line.Substring(line.IndexOf('=') + 1));
		}

		/// <summary>
		/// Reads a series of integers from a string.
		/// </summary>
		/// <param name="line">String contiaing the integers</param>
		/// <remarks>Usually used to read indexes represented in the following format:<p>
		/// <code>1:14, 21</code><p>
		/// Which means: 1,2,3,4,5,6,7,8,9,10,11,12,13,14,21<p>
		/// OR, it may be a list of integers, as follows:<p>
		/// <code>1,4,7,21</code></remarks>
		/// <returns>Integers contining in the string</returns>
		private static List<int> readRangeOfInts(string line)
		{
			List<int> range = new List<int>();
			string temp = "";
			for (int i = 0; i < line.Length; i++)
			{
				switch (line[i])
				{
					case ',':
						// Characters other than digits, ":" and "," are skipped, so spaces are
						// allowed. Two commas in a row, or a trailing comma, call int.Parse on an
						// empty string and throw.
						range.Add(int.Parse(temp));
						temp = "";
						break;

					case ':':
						// This reads an inclusive range. The end bound stops at the first
						// character that isn't a digit, and that character is skipped along with
						// it. "1:3,5" gives 1,2,3,5. If start is greater than end, nothing is
						// added.
						int start = int.Parse(temp);
						i++;
						temp = "";
						while (i < line.Length && Char.IsNumber(line, i))
						{
							temp += line[i];
							i++;
						}
						int end = int.Parse(temp);
						for (int index = start; index <= end; index++)
						{
							range.Add(index);
						}
						temp = "";
						break;

					default:
						if (Char.IsNumber(line, i))
							temp += line[i];
						break;
				}
			}
			// Picks up the last number, since there is no comma after it.
			if (!string.IsNullOrEmpty(temp))
				range.Add(int.Parse(temp));

			return range;
		}

		/// <summary>
		/// Reads a series of values from a string.
		/// </summary>
		/// <param name="line">String contiaing the values</param>
		/// <remarks>Normally used in the following forms:<p>
		/// <code>IX(1:14)=23.94824,650,...</code></remarks>
		/// <returns>Reads a list of values from a string delimited by commas.</returns>
		private static List<double> readRangeOfDoubles(string line)
		{
			List<double> range = new List<double>();
			string temp = "";
			for (int i = 0; i < line.Length; i++)
			{
				switch (line[i])
				{
					case ',':
						// Spaces are kept in temp; double.Parse accepts them around the number. An
						// empty field throws.
						range.Add(double.Parse(temp, CultureInfo.InvariantCulture));
						temp = "";
						break;

					default:
						temp += line[i];
						break;
				}
			}
			if (!string.IsNullOrEmpty(temp))
				range.Add(double.Parse(temp, CultureInfo.InvariantCulture));

			return range;
		}

		/// <summary>
		/// Saves a simulation parameters file.
		/// </summary>
		/// <param name="simulationFileInfo">File to save to</param>
		/// <param name="simulationInfo">Simeluation parameters to save</param>
		public static bool Save(FileInfo simulationFileInfo, IModelInfo simulationInfo)
		{
			try
			{
				// The writer is closed whether Save ends or fails. An exception other than the ones
				// caught below escapes Save.
				using StreamWriter modelWriter = simulationFileInfo.CreateText();
				modelWriter.WriteLine("MODELID=" + simulationInfo.Guid);
				#region Save general information

				// Save the parameter values
				modelWriter.WriteLine("LEVEL=1");

				// Index 0 is never written. Parameters are written ten to a line as "IB(i:i+9)",
				// with the last line capped at the final index. For example, with a Length of 26
				// the headers are IB(1:10), IB(11:20) and IB(21:25).
				for (int i = 1; i < simulationInfo.Daily.Parameter.Length; i++)
				{
					if (simulationInfo.Daily.Parameter[i] != null)
					{
						// The header claims ten consecutive indexes. A null entry in the middle
						// leaves fewer values than indexes, and Read then fails on that line.
						if (i % 10 == 1) // New Line
						{
							modelWriter.Write("\nIB(" + i + ":");
							modelWriter.Write(Math.Min(i + 9, simulationInfo.Daily.Parameter.Length - 1).ToString());
							modelWriter.Write(")=" + simulationInfo.Daily.Parameter[i].Value.ToString(CultureInfo.InvariantCulture));
						}
						else
						{
							modelWriter.Write("," + simulationInfo.Daily.Parameter[i].Value.ToString(CultureInfo.InvariantCulture));
						}
					}
				}

				// Save the initial states
				for (int i = 1; i <= 14; i++)
				{
					if (simulationInfo.Daily.State[i] != null)
					{
						switch (i)
						{
							case 1:
								// States are written as a fixed 1:11 and 12:14 split, which
								// assumes Daily.State has at least 15 slots (index 0 unused).
								modelWriter.Write("\nIX(1:11)=" + simulationInfo.Daily.State[i].StartingValue.ToString(CultureInfo.InvariantCulture));
								break;

							case 12:
								modelWriter.Write("\nIX(12:14)=" + simulationInfo.Daily.State[i].StartingValue.ToString(CultureInfo.InvariantCulture));
								break;

							default:
								modelWriter.Write("," + simulationInfo.Daily.State[i].StartingValue.ToString(CultureInfo.InvariantCulture));
								break;
						}
					}
				}
				// Each IB or IX line starts with "\n". This final line break ends the last one
				// before the SSET lines.
				modelWriter.WriteLine();

				// Save the SSET section
				modelWriter.Write(createSSETLine(simulationInfo, 1));

				#endregion

				// Save level information if it exists
				if (simulationInfo.MultipleLevels)
				{
					modelWriter.WriteLine("LEVEL=2");

					for (int i = 1; i < simulationInfo.Hourly.Parameter.Length; i++)
					{
						if (simulationInfo.Hourly.Parameter[i] != null)
						{
							if (i % 10 == 1) // New Line
							{
								modelWriter.Write("\nIB(" + i + ":");
								modelWriter.Write(Math.Min(i + 9, simulationInfo.Hourly.Parameter.Length - 1).ToString());
								modelWriter.Write(")=" + simulationInfo.Hourly.Parameter[i].Value.ToString(CultureInfo.InvariantCulture));
							}
							else
							{
								modelWriter.Write("," + simulationInfo.Hourly.Parameter[i].Value.ToString(CultureInfo.InvariantCulture));
							}
						}
					}
					modelWriter.WriteLine();

					// Save the SSET section
					modelWriter.Write(createSSETLine(simulationInfo, 2));
				}

				// Save the other properties
				modelWriter.WriteLine("SINT=" + simulationInfo.SimulationInterval);
				modelWriter.WriteLine("TSTOP=" + simulationInfo.SimulationLength);

				// Save any Table Input Files
				IEnumerable<TableInfo> tables = simulationInfo.Daily.Table;
				if (simulationInfo.MultipleLevels)
					tables = simulationInfo.Daily.Table.Concat(simulationInfo.Hourly.Table);
				foreach (TableInfo table in tables)
				{
					// Tables still pointing at the default copy are saved as *DEFAULT*, and Read
					// maps that back to the same location.
					if (table.Location == StartForm.WorkingFolder + @"\Default Tables\" + table.DefaultFilename)
						modelWriter.WriteLine("TABLE(" + table.ID + ")=*DEFAULT*");
					else
						modelWriter.WriteLine("TABLE(" + table.ID + ")=" + table.Location.Replace(simulationFileInfo.DirectoryName + @"\", ""));
				}
				
				modelWriter.Close();
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets a list of state variables that the simulation parameter says should be
		/// saved in the results.
		/// </summary>
		/// <param name="sim">Cntains the SSET list to parse</param>
		/// <param name="level">Level to determine states of</param>
		/// <returns>List of state variables that should be saved in the results</returns>
		private static string createSSETLine(IModelInfo sim, int level)
		{
			// Produces one "SSET=<letter>(<indexes>)" line for each group with at least one
			// watched entry, using "\n" line ends. Index 0 is never included.
			StringBuilder sset = new StringBuilder();

			// X's
			List<int> X = new List<int>();
			if (level == 1)
			{
				for (int index = 1; index < sim.Daily.State.Length; index++)
				{
					if (sim.Daily.State[index] != null && sim.Daily.State[index].Watch)
						X.Add(index);
				}
			}
			else
			{
				for (int index = 1; index < sim.Hourly.State.Length; index++)
				{
					if (sim.Hourly.State[index] != null && sim.Hourly.State[index].Watch)
						X.Add(index);
				}
			}
			if (X.Count != 0)
			{
				sset.Append("SSET=X(");
				sset.Append(showRange(X));
				sset.Append(")\n");
			}

			// Z's
			List<int> Z = new List<int>();
			if (level == 1)
			{
				for (int index = 1; index < sim.Daily.Input.Length; index++)
				{
					if (sim.Daily.Input[index] != null && sim.Daily.Input[index].Watch)
						Z.Add(index);
				}
			}
			else
			{
				for (int index = 1; index < sim.Hourly.Input.Length; index++)
				{
					if (sim.Hourly.Input[index] != null && sim.Hourly.Input[index].Watch)
						Z.Add(index);
				}
			}
			if (Z.Count != 0)
			{
				sset.Append("SSET=Z(");
				sset.Append(showRange(Z));
				sset.Append(")\n");
			}

			// G's
			List<int> G = new List<int>();
			if (level == 1)
			{
				for (int index = 1; index < sim.Daily.Intermediate.Length; index++)
				{
					if (sim.Daily.Intermediate[index] != null && sim.Daily.Intermediate[index].Watch)
						G.Add(index);
				}
			}
			else
			{
				for (int index = 1; index < sim.Hourly.Intermediate.Length; index++)
				{
					if (sim.Hourly.Intermediate[index] != null && sim.Hourly.Intermediate[index].Watch)
						G.Add(index);
				}
			}
			if (G.Count != 0)
			{
				sset.Append("SSET=G(");
				sset.Append(showRange(G));
				sset.Append(")\n");
			}

			// Y's
			List<int> Y = new List<int>();
			if (level == 1)
			{
				for (int index = 1; index < sim.Daily.Output.Length; index++)
				{
					if (sim.Daily.Output[index] != null && sim.Daily.Output[index].Watch)
						Y.Add(index);
				}
			}
			else
			{
				for (int index = 1; index < sim.Hourly.Output.Length; index++)
				{
					if (sim.Hourly.Output[index] != null && sim.Hourly.Output[index].Watch)
						Y.Add(index);
				}
			}
			if (Y.Count != 0)
			{
				sset.Append("SSET=Y(");
				sset.Append(showRange(Y));
				sset.Append(")\n");
			}

			// B's
			List<int> P = new List<int>();
			if (level == 1)
			{
				for (int index = 1; index < sim.Daily.Parameter.Length; index++)
				{
					if (sim.Daily.Parameter[index] != null && sim.Daily.Parameter[index].Watch)
						P.Add(index);
				}
			}
			else
			{
				for (int index = 1; index < sim.Hourly.Parameter.Length; index++)
				{
					if (sim.Hourly.Parameter[index] != null && sim.Hourly.Parameter[index].Watch)
						P.Add(index);
				}
			}
			if (P.Count != 0)
			{
				sset.Append("SSET=B(");
				sset.Append(showRange(P));
				sset.Append(")\n");
			}

			return sset.ToString();
		}

		/// <summary>
		/// Compresses sorted ascending indexes. Three or more consecutive values become a
		/// "start:end" range. For example, 1,2,3,5,7,8 gives "1:3,5,7,8".
		/// </summary>
		private static string showRange(IList<int> variablesToShow)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < variablesToShow.Count; i++)
			{
				// If next two variables can be included in a range, do so
				if (i + 2 < variablesToShow.Count && variablesToShow[i + 2] == variablesToShow[i] + 2)
				{
					int end = i;
					// The run goes as far as the values keep increasing by one.
					while (end + 1 < variablesToShow.Count && variablesToShow[end] + 1 == variablesToShow[end + 1])
						end++;
					result.Append(variablesToShow[i] + ":" + variablesToShow[end]);
					if (end + 1 != variablesToShow.Count)
						result.Append(",");
					i = end;
				}
				else
				{
					if (i + 1 < variablesToShow.Count)
						result.Append(variablesToShow[i] + ",");
					else
						result.Append(variablesToShow[i].ToString());
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Export results to a CSV file.
		/// </summary>
		/// <param name="csvInfo">CSV file to save to</param>
		/// <param name="results">Results to save</param>
		/// <param name="interval">Interval to output data at</param>
		/// <returns><code>True</code> if successful, <code>False</code> otherwise.</returns>
		public static bool CsvExport(FileInfo csvInfo, ReadOnlyCollection<Result> results, int interval)
		{
			// An empty result set writes nothing and returns false.
			if (results.Count == 0)
				return false;

			try
			{
				using StreamWriter csvWriter = csvInfo.CreateText();

				foreach (Result result in results)
				{
					// Every header cell ends with a tab followed by a comma.
					csvWriter.Write((result.Name + "\t").Replace("�", "^-").Replace('�', '1').Replace('�', '2') + ",");
				}
				csvWriter.Write("\n");

				// Row count comes from the first result. A result with fewer points throws
				// IndexOutOfRange, and that exception isn't caught here.
				for (int j = 0; j < results[0].Data.Length; j++)
				{
					// Only every interval-th point is written, starting at point 0. An interval of
					// 0 throws DivideByZeroException.
					if (j % interval == 0)
					{
						for (int i = 0; i < results.Count; i++)
						{
							csvWriter.Write(results[i].Data[j].ToString(CultureInfo.InvariantCulture) + ",");
						}
						csvWriter.Write("\n");
					}
				}
				csvWriter.Close();
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Export results to a TXT file.
		/// </summary>
		/// <param name="txtFileInfo">TXT file to save to</param>
		/// <param name="results">Results to save</param>
		/// <param name="interval">Interval to output data at</param>
		/// <returns><code>True</code> if successful, <code>False</code> otherwise.</returns>
		public static bool TxtExport(FileInfo txtFileInfo, ReadOnlyCollection<Result> results, int interval)
		{
			if (results.Count == 0)
				return false;

			try
			{
				using StreamWriter txtWriter = txtFileInfo.CreateText();

				foreach (Result result in results)
				{
					// The header row uses the same tab-plus-comma cells as the CSV export. Only
					// the data rows are tab-separated.
					txtWriter.Write((result.Name + "\t").Replace("�", "^-").Replace('�', '1').Replace('�', '2') + ",");
				}
				txtWriter.Write("\n");

				for (int j = 0; j < results[0].Data.Length; j++)
				{
					// As in CsvExport, an interval of 0 throws DivideByZeroException.
					if (j % interval == 0)
					{
						for (int i = 0; i < results.Count; i++)
						{
							txtWriter.Write(results[i].Data[j] + "\t");
						}
						txtWriter.Write("\n");
					}
				}
				txtWriter.Close();
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
			return true;
		}
	}
}
