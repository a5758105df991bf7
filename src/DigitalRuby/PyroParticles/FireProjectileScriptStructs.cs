/*
 * Serializable min and max pairs of ints and floats, so ranges can be edited in the Inspector.
 */
using System;
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    [Serializable]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }

    [Serializable]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }
}
