// Stand-in for PlayMaker's FSM variables: plain value holders.
namespace HutongGames.PlayMaker
{
	public class NamedVariable { }

	public class FsmFloat : NamedVariable
	{
		public float Value;
		public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
	}

	public class FsmString : NamedVariable
	{
		public string Value;
		public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
	}

	// Always means the FSM's own GameObject here.
	public class FsmOwnerDefault { }
}
