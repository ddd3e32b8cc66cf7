using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The server's import of files that come with an .ipi side file ("Key=Value;" lines: ImportedFrom, Directory,
	/// FileName, LastWriteUTC, Archiv, Versions, ...; for Outlook items MailUNC and TheID): the file becomes a record
	/// through XmlDataImporter, the .ipi lines its properties, and the archive list notes which record holds which
	/// version of the file (deletebyarchiv finds it there). The FileWatcher imports through it in the process; the
	/// files that clients upload wait in the Import folder of the database until ImportAll takes them.
	/// </summary>
	public class AutoImporter
	{
		public bool mbolAbortRequest = false;
		private int importedCount = 0;

		public void Initialize()
		{
			mbolAbortRequest = false;
			importedCount = 0;
		}

		/// <summary>
		/// Makes the folders of the database: Import, Import\NotPossible, Archiv.
		/// </summary>
		public void Open()
		{
			Directory.CreateDirectory(Settings.DataFolder + "Import");
			Directory.CreateDirectory(Settings.DataFolder + "Import\\NotPossible");
			Directory.CreateDirectory(Settings.DataFolder + "Archiv");
		}

		/// <summary>
		/// Imports fileName with its side file ipiFile (both relative to folder; "" for full paths) and gives the
		/// handle of the new record. With archiveFolder the file then goes there as "handle_org.ext" (and the .ipi is
		/// deleted), otherwise a copy goes into the archive when the .ipi says Archiv=true. A file that cannot be
		/// imported goes with its .ipi into notPossibleFolder (-1); without that folder the error is thrown.
		/// </summary>
		public int ImportFile(string folder, string ipiFile, string fileName, string archiveFolder, string notPossibleFolder)
		{
			ipiFile = Path.Combine(folder, ipiFile);
			fileName = Path.Combine(folder, fileName);
			SortedList info = ReadIpi(ipiFile);
			string extension = Path.GetExtension(fileName);
			int handle;
			try
			{
				handle = Insert(fileName, extension, info);
			}
			catch (Exception e)
			{
				if (notPossibleFolder == "")
				{
					throw;
				}
				Console.WriteLine("AutoImporter: " + fileName + " not imported: " + e.Message);
				File.Delete(Path.Combine(notPossibleFolder, Path.GetFileName(fileName)));
				File.Move(fileName, Path.Combine(notPossibleFolder, Path.GetFileName(fileName)));
				File.Delete(Path.Combine(notPossibleFolder, Path.GetFileName(ipiFile)));
				File.Move(ipiFile, Path.Combine(notPossibleFolder, Path.GetFileName(ipiFile)));
				return -1;
			}
			importedCount++;

			string archiveName = handle.ToString() + "_org" + extension;
			if (archiveFolder != "")
			{
				File.Move(fileName, Path.Combine(archiveFolder, archiveName));
				File.Delete(ipiFile);
			}
			else if (Value(info, "Archiv").ToLower() == "true")
			{
				File.Copy(fileName, Path.Combine(Settings.DataFolder + "Archiv", archiveName), true);
			}
			return handle;
		}

		/// <summary>
		/// Imports every file that waits with its .ipi in the Import folder, shows the file and the progress, and
		/// moves it to Archiv (imported) or Import\NotPossible; stops when mbolAbortRequest is set.
		/// </summary>
		public void ImportAll(ProgressBar progress, TextBox fileBox)
		{
			Initialize();
			Open();
			string importFolder = Settings.DataFolder + "Import";
			string[] ipiFiles = Directory.GetFiles(importFolder, "*.ipi");
			Array.Sort(ipiFiles);
			progress.Minimum = 0;
			progress.Maximum = ipiFiles.Length;
			progress.Value = 0;
			for (int i = 0; i < ipiFiles.Length && !mbolAbortRequest; i++)
			{
				string ipiName = Path.GetFileName(ipiFiles[i]);
				string fileName = ipiName.Substring(0, ipiName.Length - 4);
				progress.Value = i + 1;
				if (!File.Exists(Path.Combine(importFolder, fileName)))
				{
					continue;
				}
				fileBox.Text = fileName;
				fileBox.Refresh();
				Application.DoEvents();
				ImportFile(importFolder, ipiName, fileName, Settings.DataFolder + "Archiv", Settings.DataFolder + "Import\\NotPossible");
			}
			if (importedCount > 0)
			{
				BuildIndex();
				Settings.IsAutoImportPending = true;
			}
		}

		/// <summary>
		/// What the command dispatcher does after inserts that added structures: the depths of the structure tree.
		/// </summary>
		public void BuildIndex()
		{
			StructNodes.ComputeDepths();
			Settings.IsStructureDepthDirty = false;
		}

		private static SortedList ReadIpi(string ipiFile)
		{
			SortedList info = new SortedList();
			StreamReader reader = new StreamReader(ipiFile, Encoding.UTF8, true);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.Trim();
				int equal = line.IndexOf('=');
				if (equal < 1)
				{
					continue;
				}
				string value = line.Substring(equal + 1);
				if (value.EndsWith(";"))
				{
					value = value.Substring(0, value.Length - 1);
				}
				string key = line.Substring(0, equal);
				// several attachments: Attachment, Attachment1, ...
				while (info.ContainsKey(key))
				{
					key = key + "1";
				}
				info.Add(key, value);
			}
			reader.Close();
			return info;
		}

		private static string Value(SortedList info, string key)
		{
			return info.ContainsKey(key) ? (string)info[key] : "";
		}

		/// <summary>
		/// The record of the file: .txt as Text (type 9), .htm/.html as html (type 7, the text without tags), .xtxt
		/// (Outlook items of the FileWatcher) and .xml as they are; the .ipi lines are its properties. Other types
		/// have no converter in the server.
		/// </summary>
		private static int Insert(string fileName, string extension, SortedList info)
		{
			string content;
			switch (extension.ToLower())
			{
				case ".txt":
					content = "<Text type=\"9\"><TheText>" + ServerUtilities.EscapeXmlText(ReadText(fileName)) + "</TheText></Text>";
					break;
				case ".htm":
				case ".html":
					content = "<html type=\"7\"><TheText>" + ServerUtilities.EscapeXmlText(HtmlText(ReadText(fileName))) + "</TheText></html>";
					break;
				case ".xtxt":
				case ".xml":
					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					doc.XmlResolver = null;
					FileStream stream = File.OpenRead(fileName);
					try
					{
						doc.Load(stream);
					}
					finally
					{
						stream.Close();
					}
					content = doc.DocumentElement.OuterXml;
					break;
				default:
					throw new NotSupportedException("no converter for " + extension);
			}

			StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><root><InsertData><InsertDefaultProps>");
			for (int i = 0; i < info.Count; i++)
			{
				string key = System.Xml.XmlConvert.EncodeLocalName((string)info.GetKey(i));
				xml.Append("<" + key + ">" + ServerUtilities.EscapeXmlText((string)info.GetByIndex(i)) + "</" + key + ">");
			}
			xml.Append("</InsertDefaultProps>" + content + "</InsertData></root>");

			string result = XmlDataImporter.ApplyInsertData(xml.ToString(), null, Settings.WordlistStore);
			if (ServerError.HasError() || Convert.ToInt32(result) < 0)
			{
				throw new InvalidDataException("not inserted: " + ServerError.BuildErrorXml());
			}
			int handle = Convert.ToInt32(result);
			AddToArchive(info, handle);
			return handle;
		}

		/// <summary>
		/// Notes the record under "computer|file" (file = Directory\FileName, for Outlook items MailUNC + TheID) and
		/// the version (LastWriteUTC). Without Versions=true the records of the older versions leave the index.
		/// </summary>
		private static void AddToArchive(SortedList info, int handle)
		{
			string file;
			string directory = Value(info, "Directory");
			if (directory != "")
			{
				// joined as on the computer the file comes from
				string separator = directory.IndexOf('\\') < 0 && directory.IndexOf('/') > -1 ? "/" : "\\";
				file = directory.TrimEnd('\\', '/') + separator + Value(info, "FileName");
			}
			else if (Value(info, "MailUNC") != "")
			{
				file = Value(info, "MailUNC") + Value(info, "TheID");
			}
			else
			{
				return;
			}
			string key = (Value(info, "ImportedFrom") + "|" + file).ToLower();
			SortedList versions = (SortedList)Archiv.ArchivList[key];
			if (versions == null)
			{
				versions = new SortedList();
				Archiv.ArchivList.Add(key, versions);
			}
			if (Value(info, "Versions").ToLower() != "true")
			{
				for (int i = 0; i < versions.Count; i++)
				{
					XmlDataImporter.HideNeuronTree(versions.GetByIndex(i).ToString(), -1, true);
				}
				versions.Clear();
			}
			string version = Value(info, "LastWriteUTC");
			versions[version != "" ? version : DateTime.UtcNow.ToString()] = handle;
			Settings.IsArchiveDirty = true;
		}

		private static string ReadText(string fileName)
		{
			StreamReader reader = new StreamReader(fileName, Encoding.Default, true);
			string text = reader.ReadToEnd();
			reader.Close();
			return text;
		}

		private static string HtmlText(string html)
		{
			html = Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			html = Regex.Replace(html, "<[^>]*>", " ");
			return WebUtility.HtmlDecode(html);
		}
	}
}
