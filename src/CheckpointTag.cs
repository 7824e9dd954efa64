/// <summary>
/// Where a level starts the player: from the beginning or from the last checkpoint reached.
/// </summary>
public enum CheckpointTag
{
	STARTPOS,
	CHECKPOINT
}
