// The costume's animation states: the eight compass headings, at rest and dying.
public enum DotCostumeState
{
	North,
	South,
	East,
	West,
	NorthWest,
	NorthEast,
	SouthWest,
	SouthEast,
	AtRest,
	Dying
}
