/*
 * Splits one combined integer of at most 99999 into a ScriptVersion.
 */
using System;
using System.Linq;

namespace Common.Infrastructure.Persistence {
  public static class NumberScriptVersionParser {
    public static ScriptVersion BuildFromCombinedNumber(int combinedNumber) {
      if (combinedNumber > 99999) {
        throw new InvalidOperationException($"{nameof(ScriptVersion)} does not support building from {combinedNumber}");
      }

      int major;
      int minor;
      int button;
      // Five digits give major, two minor digits and two script digits: 10203 gives 1.2.3.
      if (9999 < combinedNumber) {
        major = combinedNumber / 10000;
        minor = combinedNumber % 10000 / 100;
        button = combinedNumber % 10000 % 100;
      } else if (combinedNumber < 1000) {
        return ScriptVersion.BuildFrom(0, 0, combinedNumber);
      } else {
        // Four digits give one major digit, one minor digit and two script digits: 1203 gives
        // 1.2.3.
        major = combinedNumber / 1000;
        minor = combinedNumber % 1000 / 100;
        button = combinedNumber % 100;
      }

      try {
        return ScriptVersion.BuildFrom(major, minor, button);
      } catch (Exception e) {
        throw new InvalidOperationException($"{nameof(ScriptVersion)} does not support building from {nameof(combinedNumber)}: {combinedNumber}", e);
      }
    }
  }
}
