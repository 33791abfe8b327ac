// Stand-in for the MasterAudio plug-in: only the types that the game's files name, empty.
namespace DarkTonic.MasterAudio
{
    public class AudioEventGroup { }
}
