/*
 * Combinable bit flags: FlipX, FlipY and Rot90 occupy bits 24 to 26.
 */
using System;

/// @cond HIDDEN_FROM_DOCS
[Flags]
public enum tk2dTileFlags
{
    None = 0,

    FlipX = 1 << 24,
    FlipY = 1 << 25,
    Rot90 = 1 << 26,
}
/// @endcond
