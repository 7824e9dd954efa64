// The sprite animator of a masked sprite; DotCostumeFrameAdaptor prefers it to the plain one.
public class tk2dSpriteAnimatorMasked : tk2dSpriteAnimator
{
}
