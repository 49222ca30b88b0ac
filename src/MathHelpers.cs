using UnityEngine;

public static class MathHelpers
{
  // Static Funtion

  /// <summary>
  /// Calculate n raised to a natural power and return its value.
  /// </summary>
  /// <param name="n">Base number</param>
  /// <param name="exp">Degree</param>
  /// <returns>Caculated value</returns>
  public static float PowNatural( float n, int exp )
  {
    // result starts at n, so the loop skips its first multiply and exp 1 returns n. For example,
    // PowNatural(2, 3) = 8.
    float result = n;
    // Negative exponents are treated as 0 and return 1.
    exp = Mathf.Max( exp, 0 );

    if ( exp == 0 ) result = 1;
    else if ( exp == 2 ) result = n * n;
    else if ( exp > 2 ) for ( int t = 0; t < exp; t++ ) { if ( t > 0 ) result *= n; }

    return result;
  }

  /// <summary>
  /// Accept multiple float values and recognize the value
  /// which has highest absolute value.
  /// </summary>
  /// <param name="nums">Ambiguous length floats</param>
  /// <returns>Highest absoulte value including sign</returns>
  public static float MaxAbs( params float[] nums )
  {
    // An empty argument list returns 0.
    float result = 0;

    for ( int i = 0; i < nums.Length; i++ )
    {
      // The strict comparison keeps the first of equal magnitudes, so (5, -5) returns 5.
      if ( Mathf.Abs( nums[ i ] ) > Mathf.Abs( result ) ) result = nums[ i ];
    }

    return result;
  }

}
