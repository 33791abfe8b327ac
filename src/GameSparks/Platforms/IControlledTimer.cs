/*
 * Adds to IGameSparksTimer an Update method that takes a tick count as a long.
 */
namespace GameSparks.Platforms
{
	public interface IControlledTimer : IGameSparksTimer
	{
		void Update(long ticks);
	}
}
