// The colours a magic missile volley can take; ShotgunPickUp picks its pellet prefab by them.
public enum MagicColor
{
	Blue,
	Green,
	Purple,
	Yellow
}
