/*
 * Objects advanced by an update call given a tick count and elapsed time.
 */
namespace InControl
{
	public interface IUpdateable
	{
		void Update( ulong updateTick, float deltaTime );
	}
}
