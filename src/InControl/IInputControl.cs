/*
 * A control with pressed, changed and edge-triggered press or release state that can be cleared.
 */
namespace InControl
{
	public interface IInputControl
	{
		bool HasChanged { get; }
		bool IsPressed { get; }
		bool WasPressed { get; }
		bool WasReleased { get; }

		void ClearInputState();
	}
}
