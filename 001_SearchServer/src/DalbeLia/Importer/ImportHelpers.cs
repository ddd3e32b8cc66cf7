/*
 * Static helpers for the importer: they format a seconds count as text, report the managed heap
 * size, choose the data drive and set the working paths on ImportConfig, wrap an export file in a
 * header and footer, and read a text file into one string. DetectDataDrive and the export pair
 * write shared static state on ImportConfig. EndExport uses the LogWriter that BeginExport
 * creates, so BeginExport must run first.
 */
using System;
using System.Text;
using System.IO;
using BrameRia.Lizenzen;


namespace DalbeLia.Importer
{
	public class ImportHelpers
	{
		public static string FormatElapsedTime(double seconds)
		{
			string result = "";
			int hours = 0;
			int minutes = 0;
			string minuteText = "";
			int wholeSeconds = 0;
			// Hours come from subtracting the remainder of 3600 and dividing; minutes are found
			// the same way from what is left. For 3725: the remainder is 125, hours is 1, minutes
			// is (125-5)/60 = 2 and seconds is 5, giving "1:02,5". Seconds are not padded.
			double hourRemainder = seconds % 3600d;
			hours = (int) (seconds - hourRemainder) / 3600;
			seconds -= (double) hours * 3600d;
			double minuteRemainder = hourRemainder % 60d;
			minutes = (int) (seconds - minuteRemainder) / 60;
			seconds -= (double) minutes * 60d;
			wholeSeconds = (int) seconds;
			if (minutes < 10)
			{
				minuteText = "0" + minutes;
			}
			else
			{
				minuteText = minutes.ToString();
			}
			string[] parts = new string[5];
			parts[0] = hours.ToString();
			parts[1] = ":";
			parts[2] = minuteText;
			parts[3] = ",";
			parts[4] = wholeSeconds.ToString();
			result = string.Concat(parts);
			return result;
		}

		public static string GetMemoryUsage()
		{
			// Passing true forces a collection first, so the figure is the heap after garbage is
			// freed; the F2 format follows the current culture.
			long bytes = GC.GetTotalMemory(true);
			double megabytes = 0d;
			megabytes = (double) bytes / 1024d / 1024d;
			string text = $"{megabytes:F2} MB";
			return text;
		}

		public static void DetectDataDrive()
		{
			string[] drives;
			int index;
			string[] letters = new string[6];
			letters[0] = "c";
			letters[1] = "d";
			letters[2] = "e";
			letters[3] = "f";
			letters[4] = "g";
			letters[5] = "h";
			drives = letters;
			// Drives c to h are tried in order and the first one holding the product folder wins;
			// if none matches, the ImportConfig paths stay unchanged.
			for (index = 0; index < drives.Length; index++)
			{
				if (Directory.Exists(drives[index] + ":\\" + DalbeLia.SearchServer.Settings.ProductCode))
				{
					ImportConfig.WordlistPrefix = drives[index];
					ImportConfig.WorkingDirectory = drives[index] + ":\\" + ImportConfig.ImportTag + "\\";
					ImportConfig.OutputDirectory = drives[index] + ":\\" + ImportConfig.ImportTag + "\\temp\\";
					break;
				}
			}
		}

		public static void BeginExport()
		{
			// The export file is overwritten, not appended to, and the header goes first so that
			// EndExport's footer closes it.
			ImportConfig.LogWriter = new StreamWriter(ImportConfig.ConfigText, false, Encoding.UTF8);
			ImportConfig.LogWriter.WriteLine(ImportConfig.XmlHeader);
			ImportConfig.ImportMsg.Append("Export to File started.\nExportfile:" + ImportConfig.ConfigText + " opened.\n");
			ImportConfig.IsCancelled = true;
		}

		public static void EndExport()
		{
			ImportConfig.LogWriter.WriteLine(ImportConfig.XmlFooter);
			ImportConfig.LogWriter.Close();
			ImportConfig.ImportMsg.Append("\nExport to File ended.\nExportfile:" + ImportConfig.ConfigText + " closed.\n");
			ImportConfig.IsCancelled = false;
		}

		public static string ReadFileText(string path)
		{
			StringBuilder builder = new StringBuilder();
			string text;
			FileInfo fileInfo = new FileInfo(path);
			if (fileInfo.Exists)
			{
				// A missing file gives an empty string. Each line gets "\n" appended, so line
				// endings become LF and the result ends with one.
				StreamReader streamReader = new StreamReader(path, Encoding.Default, true);
				while ((text = streamReader.ReadLine()) != null)
				{
					builder.Append(text + "\n");
				}
				streamReader.Close();
			}
			return builder.ToString();
		}
	}
}
