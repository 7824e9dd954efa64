// The phases of mark n execute: Marking, then RegainingControl, then Executing.
public enum MarkStates
{
	Marking,
	RegainingControl,
	Executing
}
