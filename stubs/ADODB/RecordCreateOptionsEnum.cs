// Stands in for Microsoft's ADODB interop (adodb.dll, ActiveX Data Objects): only what 003_CDO names.
namespace ADODB
{
    public enum RecordCreateOptionsEnum
    {
    }
}
