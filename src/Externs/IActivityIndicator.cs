/*
 * Contract for the device's busy indicator, set up with Init, then started and stopped.
 */
namespace Externs
{
	public interface IActivityIndicator
	{
		void Init();
		void StartAnimation();
		void StopAnimation();
	}
}
