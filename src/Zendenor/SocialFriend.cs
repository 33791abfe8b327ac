/*
 * Holds a friend's display name, set once in the constructor.
 */
namespace Zendenor
{
    public class SocialFriend
    {
        public SocialFriend(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
