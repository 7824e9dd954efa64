// The colour a GoKitColorTweenComponent tweens: a 2D sprite's, a text mesh's, an NGUI label's or sprite's, or a material's.
public enum ColorTweenType { color, text2D, guiLabel, nguisprite, meshrenderer }
