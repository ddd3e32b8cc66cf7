namespace CDO
{
    public interface IBodyPart
    {
    }
}
