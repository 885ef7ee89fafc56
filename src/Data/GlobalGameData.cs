namespace BeastBreaker.Data
{
    /// <summary>
    /// Holds the running game; the avatar stays null until a game starts.
    /// </summary>
    public class GlobalGameData
    {
        public static GlobalGameData I { get; } = new GlobalGameData();

        public AvatarData avatarData;

        public void NewGame()
        {
            avatarData = new AvatarData();
        }
    }
}
