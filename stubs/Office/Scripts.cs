// Stands in for the Office core type library as imported under namespace Office (the old Interop.Office.dll,
// mso.dll): only the interfaces 002_InteropPowerPoint names.
namespace Office
{
    public interface Script
    {
    }

    public interface Scripts
    {
    }
}
