/*
 * Formats stored statistics for a list of struct variants. Each part of the definition, such as
 * "min(ref)" or "avg(ref)", names a function and a reference. The reference is resolved to
 * "struct.variant" and that variant's statistic is printed as a plain line (format 0) or as an XML
 * element (format 1).
 */
using System;
using System.Text;

namespace DalbeLia.SearchServer
{
	public class StatisticsFormatter
	{
		public static StringBuilder FormatStatistics(string definition, int format)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string value = "";
			string function = "";
			string reference = "";
			string tag = "";
			string[] parts = definition.Split(';');
			for (int i = 0; i < parts.Length; i++)
			{
				// For "max(Price)" the function is "max" and the reference is "Price". The
				// resolved reference must parse as two integers, for example "3.5".
				int bracketIndex = parts[i].IndexOf("(");
				function = parts[i].Substring(0, bracketIndex);
				reference = parts[i].Substring(bracketIndex + 1);
				bracketIndex = reference.IndexOf(")");
				reference = reference.Substring(0, bracketIndex);
				reference = StructNodes.ResolveReference(reference);
				// After a resolve error, the parts formatted so far are returned and the remaining
				// parts are dropped.
				if (ServerError.HasError())
				{
					return stringBuilder;
				}
				string[] address = reference.Split('.');
				int structIndex = int.Parse(address[0]);
				int variantIndex = int.Parse(address[1]);
				StructNodes structNodes = (StructNodes)StructNodes.arrStruc[structIndex];
				StructVarianten structVarianten = (StructVarianten)structNodes.StructVariantD[variantIndex];
				Statistik statistikDefintion = structVarianten.StatistikDefintion;
				switch (function)
				{
				case "min":
					value = statistikDefintion.min.ToString();
					tag = "Min";
					break;
				case "max":
					value = statistikDefintion.max.ToString();
					tag = "Max";
					break;
				case "avg":
					// The average is sum divided by count, and it stays 0 when nothing was
					// counted, so it never divides by zero.
					double average = 0.0;
					if (statistikDefintion.counter > 0L)
					{
						average = statistikDefintion.sum / (double)statistikDefintion.counter;
					}
					value = average.ToString();
					tag = "Avg";
					break;
				case "sum":
					value = statistikDefintion.sum.ToString();
					tag = "Sum";
					break;
				case "cnt":
					value = statistikDefintion.counter.ToString();
					tag = "Cnt";
					break;
				}
				// A format other than 0 or 1 appends nothing for any part.
				if (format == 0)
				{
					stringBuilder.Append(value + "\n");
				}
				if (format == 1)
				{
					stringBuilder.Append("<" + tag + ">" + value + "</" + tag + ">\n");
				}
			}
			return stringBuilder;
		}
	}
}
