/*
 * Two serializable enums: sun shaft blend mode, and a low, normal or high resolution setting.
 */
using System;

[Serializable]
public enum ShaftsScreenBlendMode
{
    Screen = 0,
    Add = 1,
}

[Serializable]
public enum SunShaftsResolution
{
    Low = 0,
    Normal = 1,
    High = 2,
}
