public enum GameStatus
{
	/// <summary>
	/// First, so an unset status is PLAY rather than END.
	/// </summary>
	PLAY,
	END
}
