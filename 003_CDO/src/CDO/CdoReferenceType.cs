namespace CDO
{
    public enum CdoReferenceType
    {
    }
}
