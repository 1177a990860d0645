/*
 * Describes a version as a name plus major, minor and patch numbers, formats it as "Name 1.2.3",
 * and compares two versions.
 */
using System;

namespace PigeonCoopToolkit.Generic
{
    [Serializable]
    public class VersionInformation
    {
        public string Name;
        public int Major = 1;
        public int Minor;
        public int Patch;

        public VersionInformation(string name, int major, int minor, int patch)
        {
            Name = name;
            Major = major;
            Minor = minor;
            Patch = patch;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}.{2}.{3}", Name, Major, Minor, Patch);
        }

        public bool Match(VersionInformation other, bool looseMatch)
        {
            // A loose match ignores Patch, so "Tool 1.2.3" and "Tool 1.2.9" match loosely but not
            // strictly. A null other throws in both modes.
            if (looseMatch)
            {
                return other.Name == Name &&
                       other.Major == Major &&
                       other.Minor == Minor;
            }
            return other.Name == Name &&
                   other.Major == Major &&
                   other.Minor == Minor &&
                   other.Patch == Patch;
        }
    }
}
