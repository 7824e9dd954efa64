// Stand-in for PlayMaker's action attributes: editor hints only, they hold nothing.
using System;

namespace HutongGames.PlayMaker
{
	public class ActionCategoryAttribute : Attribute { public ActionCategoryAttribute(string category) { } }
	public class CheckForComponentAttribute : Attribute { public CheckForComponentAttribute(Type type) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
}
