/*
 * Two serializable enums: screen versus additive bloom blending, and an auto, on or off HDR
 * switch.
 */
using System;

[Serializable]
public enum BloomScreenBlendMode
{
    Screen = 0,
    Add = 1,
}

[Serializable]
public enum HDRBloomMode
{
    Auto = 0,
    On = 1,
    Off = 2,
}
