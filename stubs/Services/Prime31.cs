// Stand-in for the Prime31 plug-ins' namespace: src imports it and uses none of its types.
namespace Prime31
{
	internal class Placeholder { }
}
