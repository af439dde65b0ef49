/*
 * Holds one placed resource prototype instance with its locations and age.
 */
using UnityEngine;

namespace Gaia
{
    public struct ProtoDNAInst
    {
        public ResourceProtoDNA dna;
        public Vector3 locationWU;
        public Vector3 locationTU;
        public int age;
    }
}
