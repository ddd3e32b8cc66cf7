namespace CDO
{
    public enum CdoMHTMLFlags
    {
        cdoSuppressNone = 0
    }
}
