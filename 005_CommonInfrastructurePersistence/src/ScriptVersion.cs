/*
 * A three-part script version that is checked when it is built and ordered by major, then minor,
 * then script number. Equality, hashing and all operators come from the private Equals and
 * CompareTo. A default(ScriptVersion) skips the constructor, so all three of its parts are zero.
 */
using System;

namespace Common.Infrastructure.Persistence {

  public struct ScriptVersion : IComparable<ScriptVersion> {
    public static ScriptVersion BuildFrom(int major, int minor, int scriptNumber) {
      return new ScriptVersion(major, minor, scriptNumber);
    }

    ScriptVersion(int major, int minor, int scriptNumber)  {
      // Major and minor may be zero, but the script number must be at least 1. That makes 0.0.1
      // the smallest version BuildFrom accepts. Anything else throws InvalidOperationException.
      if (scriptNumber < 1 || major < 0 || minor < 0) {
        throw new InvalidOperationException($"{nameof(ScriptVersion)} does not support next value: {major} {minor} {scriptNumber}");
      }

      Major = major;
      Minor = minor;
      ScriptNumber = scriptNumber;
    }

    public int Major { get; }
    public int Minor { get; }
    public int ScriptNumber { get; }

    bool Equals(ScriptVersion other) {
      return Major == other.Major && Minor == other.Minor && ScriptNumber == other.ScriptNumber;
    }

    /// <summary>
    /// Returns only -1, 0 or 1. For example, 1.2.9 against 1.3.1 gives -1 at the minor step,
    /// whatever the script numbers are.
    /// </summary>
    public int CompareTo(ScriptVersion other) {
      if (this == other) {
        return 0;
      }

      if (Major != other.Major) {
        return Major < other.Major ? -1 : 1;
      }

      if (Minor != other.Minor) {
        return Minor < other.Minor ? -1 : 1;
      }

      // Reached only when major and minor match and the equality check above has failed, so the
      // script numbers differ and the result is never 0.
      return ScriptNumber < other.ScriptNumber ? -1 : 1;
    }

    public override bool Equals(object obj) {
      if (obj is null) {
        return false;
      }

      if (obj is ScriptVersion typedObj) {
        return Equals(typedObj);
      }
      return false;
    }

    /// <summary>
    /// Equal versions always hash the same, because each part is hashed and XOR-combined.
    /// </summary>
    public override int GetHashCode() {
      return Major.GetHashCode() ^ Minor.GetHashCode() ^ ScriptNumber.GetHashCode();
    }

    public static bool operator == (ScriptVersion left, ScriptVersion right) {
      return left.Equals(right);
    }

    public static bool operator !=(ScriptVersion left, ScriptVersion right) {
      return !left.Equals(right);
    }

    public static bool operator <(ScriptVersion version1, ScriptVersion version2) {
      return version1.CompareTo(version2) < 0;
    }

    public static bool operator >(ScriptVersion version1, ScriptVersion version2) {
      return version1.CompareTo(version2) > 0;
    }

    /// <summary>
    /// Checking equality first gives the same answer as CompareTo alone, since CompareTo returns 0
    /// exactly when the parts are equal.
    /// </summary>
    public static bool operator <=(ScriptVersion version1, ScriptVersion version2) {
      return version1.Equals(version2) || version1.CompareTo(version2) < 0;
    }

    public static bool operator >=(ScriptVersion version1, ScriptVersion version2) {
      return version1.Equals(version2) || version1.CompareTo(version2) > 0;
    }
  }
}
