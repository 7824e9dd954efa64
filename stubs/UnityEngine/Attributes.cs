// Stand-in for the Unity engine's script attributes, enums and empty namespaces (value holders only).
using System;

namespace UnityEngine
{
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type[] types;
		public RequireComponent(Type t) { types = new[] { t }; }
		public RequireComponent(Type t, Type t2) { types = new[] { t, t2 }; }
		public RequireComponent(Type t, Type t2, Type t3) { types = new[] { t, t2, t3 }; }
	}
	public sealed class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// These attribute constructors drop their arguments; Unity's HeaderAttribute keeps header, its
	/// RangeAttribute min and max.
	/// </summary>
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public sealed class HideInInspector : Attribute { }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class SerializeField : Attribute { }
	public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	/// <summary>
	/// Only two of Unity's key codes, with Unity's values.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27 }
	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, WindowsEditor = 7, Android = 11 }
	[Flags] public enum HideFlags { None = 0, DontSave = 52 }
	public enum Space { World, Self }
}
namespace UnityEngine.SocialPlatforms { internal class Placeholder { } }
namespace UnityEngine.EventSystems { internal class Placeholder { } }
