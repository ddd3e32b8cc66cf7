using System;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Import of program sources (button "Programm Quellen" of the import console): each chosen source file is
	/// imported as a text document through TxtImportForm.
	/// </summary>
	public class ImportForm : XmlFileReader
	{
		public ImportForm() : base("ImportForm", "Programm Quellen", "Program sources (*.cs;*.vb;*.c;*.cpp;*.h;*.java;*.js;*.pas;*.bas;*.sql)|*.cs;*.vb;*.c;*.cpp;*.h;*.java;*.js;*.pas;*.bas;*.sql|All files (*.*)|*.*", "")
		{
		}

		public override string ImportFile(string fileName)
		{
			TxtImportForm txtForm = new TxtImportForm();
			string error = txtForm.ImportTextAndGetResult(fileName);
			txtForm.Dispose();
			return error;
		}
	}
}
