namespace BeastBreaker
{
    /// <summary>
    /// The base of what one scene hands the next.
    /// </summary>
    public class SceneData
    {
    }
}
