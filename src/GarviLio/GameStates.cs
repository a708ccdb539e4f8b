/*
 * Game flow states; LOADHUB is zero, so a fresh field starts there.
 */
namespace GarviLio
{
	public enum GameStates
	{
		LOADHUB,
		START,
		STARTSUB,
		WAIT,
		PLAY,
		FAIL,
		BEFOREPLAY,
		SUCCESS
	}
}
