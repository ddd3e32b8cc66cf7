// Stand-in for the namespace Microsoft.Office.Interop.Excel (the Excel primary interop assembly):
// PPT_Import.cs names it in an alias it never uses, so the namespace only has to exist.
namespace Microsoft.Office.Interop.Excel
{
	internal class NamespaceMarker
	{
	}
}
