namespace RenverioPap
{
    /// <summary>
    /// Has no members; kept only as a type.
    /// </summary>
    public class Pap
    {
    }
}
