/*
 * Computes chained button-size ratios as static float values, writing each intermediate result
 * into a static field that the next step reads.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {

    public static float zval = 0;
    public static float xval = 0;
    public static float xdashval = 0;
    public static float ydashval = 0;
    public static float buttonwidth = 0;
    public static float buttonheight = 0;
    public static float pageres = 0;
    public static float minscreen = 0;
    
    public static void xfun(float buttonwidth, float buttonheight)
    {
         xval = buttonwidth / buttonheight;
    }
    public static void xdashfun(float  buttonwidth , float pageres , float minscreen)
    {
         xdashval = buttonwidth * minscreen / pageres;

    }
    public static void ydashfun(float minscreen , float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    public static void zfun()
    {
        zval = xval * ydashval;
    }
    /// <summary>
    /// The order matters because ydashfun uses xdashval and zfun uses xval and ydashval. For
    /// example, width 200, height 100, pageres 1000 and minscreen 500 give xval 2, xdashval 100,
    /// ydashval 5 and zval 10. A zero divisor yields infinity or NaN rather than an exception.
    /// </summary>
    public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres , float minscreen)
    {
        xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth , pageres , minscreen);
		ydashfun(minscreen , xdashval);
		zfun();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
