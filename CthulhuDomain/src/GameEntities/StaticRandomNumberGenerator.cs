using System;
using System.Security.Cryptography;

namespace CthulhuDomain.GameEntities
{
  /// <summary>
  /// Draws from a cryptographic generator through one shared static instance.
  /// </summary>
  public static class StaticRandomNumberGenerator
  {
    private static readonly RandomNumberGenerator RandomGenerator = RandomNumberGenerator.Create();

    public static int RandomNext(int min, int max)
    {
      // min equal to max passes this check, and the empty range then gives min.
      if (min > max)
        throw new ArgumentOutOfRangeException("min");

      // generate new 4-byte unsigned number
      var randomBytes = new byte[4];
      RandomGenerator.GetBytes(randomBytes);
      // The value covers the whole unsigned 32-bit range, so the remainder below is never
      // negative.
      uint randomInt = BitConverter.ToUInt32(randomBytes, 0);

      // calculate the range of generated values
      var range = max - min;

      // return value, which is a remainder of our random value 
      // divided by our range. This keeps the random value within required range.
      // The problem, is that this a range of [0.. (range-1)].
      // To fix that we can add our minimum value, receiving a corrected range.
      return range == 0 ? min : (int)((randomInt % range) + min);
    }
  }
}
