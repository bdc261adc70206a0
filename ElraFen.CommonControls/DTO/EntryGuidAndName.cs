/*
 * Holds a Guid string and a display Name, with equality and hashing based only on the Guid.
 */
using System;

namespace ElraFen.CommonControls.DTO
{
    public class EntryGuidAndName:IEquatable<EntryGuidAndName>
    {
        public string Guid { get; set; } = default!;
        public string Name { get; set; } = default!;

        public override string ToString()
        {
            return $"{Name} - {Guid}";
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as EntryGuidAndName);
        }

        public bool Equals(EntryGuidAndName? other)
        {
            // Name plays no part, so two entries with the same Guid but different names compare
            // equal.
            return this.Guid == other?.Guid;
        }

        public override int GetHashCode()
        {
            // Hashes the same field that Equals compares, so equal entries land together in
            // hash-based collections.
            return Guid.GetHashCode();
        }
    }
}
