/*
 * Turns a ScriptVersion into a DynamicVariantType holding the combined Number and the separate
 * Major, Minor and ScriptNumber entries, the keys that StorageVersionProvider reads back.
 */
using Core.Mapper;

namespace Common.Infrastructure.Persistence {
  public static class ScriptVersionExtensions {
    public static DynamicVariantType ToDynamicVariantType(this ScriptVersion scriptVersion) {
      var buildNumber = BuildNumber(scriptVersion.Major, scriptVersion.Minor, scriptVersion.ScriptNumber);
      var dynamicResult = new DynamicVariantType();
      dynamicResult.Add("Number", buildNumber);
      dynamicResult.Add("Major", scriptVersion.Major);
      dynamicResult.Add("Minor", scriptVersion.Minor);
      dynamicResult.Add("ScriptNumber", scriptVersion.ScriptNumber);
      return dynamicResult;
    }

    /// <summary>
    /// Computes major*10000 + minor*100 + script, so 1.2.3 gives 10203. The checked block makes an
    /// overflow throw OverflowException instead of wrapping.
    /// </summary>
    public static int BuildNumber(int major, int minor, int scriptNumber) {
      checked {
        int last = scriptNumber;
        int center = minor * 100;
        int first = major * 10000;
        var result = first + center + last;
        return result;
      }
    }
  }
}
