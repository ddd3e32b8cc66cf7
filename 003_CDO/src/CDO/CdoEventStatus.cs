namespace CDO
{
    public enum CdoEventStatus
    {
    }
}
