/*
 * Packs two shorts into one int with the Cantor pairing function and unpacks it again. For
 * example, Encode(2, 3) gives 18, and Decode(18) recovers 2 and 3.
 */
using System;
using System.Collections.Generic;

public class ParingFuncion {
    public ParingFuncion(){}

    public static int Encode(short integer1, short integer2) {
        return (integer1+ integer2) * (integer1+ integer2 + 1) / 2 + integer2;
    }

    public static KeyValuePair<short, short> Decode(int encodedInt) {

        var z = (int)Math.Floor((-1 + Math.Sqrt(1 + 8 * encodedInt)) / 2);
        var x = z * (z+3)/2 - encodedInt;
        var y = encodedInt - (z * (z + 1)/2);
        return new KeyValuePair<short, short>((short) x, (short) y);
    }
}
