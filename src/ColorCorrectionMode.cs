/*
 * Serializable switch between a simple and an advanced colour correction mode.
 */
using System;

[Serializable]
public enum ColorCorrectionMode
{
    Simple = 0,
    Advanced = 1,
}
