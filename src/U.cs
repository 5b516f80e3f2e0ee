/*
 * Static helpers that turn hex colour strings into Colors and a number of seconds into timer text.
 */
using UnityEngine;

public static class U
{
    public static Color HexToColor( string hex )
    {
        hex = hex.Replace( "0x", string.Empty );
        hex = hex.Replace( "#", string.Empty );

        byte a = 255;
        // Needs at least six hex digits once "0x" and "#" are removed (Replace removes them
        // anywhere in the string), or Substring throws. Example: "#FF8000" gives 255,128,0 with
        // alpha 255.
        byte r = byte.Parse( hex.Substring( 0, 2 ), System.Globalization.NumberStyles.HexNumber );
        byte g = byte.Parse( hex.Substring( 2, 2 ), System.Globalization.NumberStyles.HexNumber );
        byte b = byte.Parse( hex.Substring( 4, 2 ), System.Globalization.NumberStyles.HexNumber );

        if( hex.Length == 8 ) a = byte.Parse( hex.Substring( 6, 2 ), System.Globalization.NumberStyles.HexNumber );

        return new Color32( r, g, b, a );
    }

    public static string FormatSeconds( float timer )
    {
        float timerT = Mathf.Floor( timer * 100 ) / 100;
        int seconds = Mathf.FloorToInt( timerT );
        // Example: 75.456 gives 45 cents and 75 seconds, which become 1 minute and 15 seconds,
        // returning "1:15:45"; 9.5 returns "09:50". Minutes are not zero-padded.
        float cents = Mathf.Floor( timer * 100 ) % 100;
        int minutes = Mathf.FloorToInt( seconds / 60 );
        seconds -= Mathf.FloorToInt( minutes * 60 );
        string sseconds = seconds < 10 ? "0" + seconds : string.Empty + seconds;
        string scents = cents < 10 ? "0" + cents : string.Empty + cents;

        if( minutes > 0 )
        {
            return string.Empty + minutes + ":" + sseconds + ":" + scents;
        }
        else
        {
            return sseconds + ":" + scents;
        }
    }
}
