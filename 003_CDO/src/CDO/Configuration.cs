using System.Runtime.InteropServices;

namespace CDO
{
    [ComImport, Guid("CD000022-8B95-11D1-82DB-00C04FB1625D")]
    public interface Configuration : IConfiguration
    {
    }
}
