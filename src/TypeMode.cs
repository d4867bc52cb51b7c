/*
 * Distinguishes a 2D mode from a 3D mode; _2D takes value 0, so it is the default.
 */
using UnityEngine;

[System.Serializable]
public enum TypeMode
{
    _2D,
    _3D,
}
