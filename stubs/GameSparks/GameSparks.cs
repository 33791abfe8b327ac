// Stand-in for the GameSparks SDK: only the types that the game's files name, empty.
namespace GameSparks.Platforms
{
    public interface IGameSparksTimer { }
}
