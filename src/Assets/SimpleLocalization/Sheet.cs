/*
 * Serializable record pairing a sheet name with a numeric id.
 */
using System;

namespace Assets.SimpleLocalization
{
    [Serializable]
    public struct Sheet
    {
        public string Name;
        public long Id;
    }
}
