// The phases of the mark n execute weapon.
public enum MarkStates
{
	Marking,
	RegainingControl,
	Executing
}
