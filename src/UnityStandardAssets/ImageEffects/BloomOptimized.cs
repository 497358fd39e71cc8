/*
 * Declares bloom options: HDR as Auto, On or Off, plus Screen or Add blending.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto = 0,
		On = 1,
		Off = 2
	}

	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1
	}
}
