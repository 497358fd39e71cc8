/*
 * Declares lens flare style and tweak-mode enums with explicit zero-based values.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2
	}

	public enum TweakMode34
	{
		Basic = 0,
		Complex = 1
	}
}
