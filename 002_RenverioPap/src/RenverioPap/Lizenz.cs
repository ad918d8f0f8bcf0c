namespace RenverioPap
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Lizenz
    {
    }
}
