// The namespace that HightlightObjectToggle.cs imports; none of its members are used.
namespace ExtensionMethods
{
	static class ExtensionMethodsNamespace
	{
	}
}
