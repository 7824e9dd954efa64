/// <summary>
/// Holds the name of one trick in a combo, which is also its string form.
/// </summary>
public class ComboChainLink
{
	private string _linkName;

	public ComboChainLink(string linkName)
	{
		this._linkName = linkName;
	}

	public string LinkName
	{
		get
		{
			return this._linkName;
		}
	}

	public override string ToString()
	{
		return this._linkName;
	}
}
