/*
 * Serializable option enums for a depth-of-field effect, covering quality, resolution, blurriness,
 * bokeh target and an axis choice.
 */
using System;

[Serializable]
public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}

[Serializable]
public enum DofResolution
{
    High = 2,
    Medium = 3,
    Low = 4,
}

[Serializable]
public enum DofBlurriness
{
    Low = 1,
    High = 2,
    VeryHigh = 4,
}

[Serializable]
public enum BokehDestination
{
    Background = 1,
    Foreground = 2,
    /// <summary>
    /// Its value 3 equals Background (1) plus Foreground (2), so it combines the two single values.
    /// </summary>
    BackgroundAndForeground = 3,
}

[Serializable]
public enum ConstraintAxis
{
    X = 0,
    Y = 1,
    Z = 2,
}
