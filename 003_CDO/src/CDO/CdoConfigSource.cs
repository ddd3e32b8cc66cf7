namespace CDO
{
    public enum CdoConfigSource
    {
    }
}
