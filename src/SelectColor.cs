/*
 * Names five selectable colours numbered from 1, so the default value 0 matches no member.
 */
using UnityEngine;

public enum SelectColor
{
    Red = 1,
    Green = 2,
    Blue = 3,
    White = 4,
    Black = 5,
}
