/*
 * Holds a rectangle as four scale factors given at construction, and returns a pixel Rect computed
 * from the current screen width on every read of rect.
 */
using UnityEngine;

public class SampleAppUIRect{
    private float mX = 0;
    private float mY = 0;
    private float mWidth = 0;
    private float mHeight = 0;
    public SampleAppUIRect(float x,float y,float W,float H){
        mX = x;
        mY = y;
        mWidth = W;
        mHeight= H;
    }


    public Rect rect {    
        get{        
            return new Rect(
                mX * Screen.width,
                mY * Screen.width,
                mWidth * Screen.width,
                mHeight * Screen.width);
        }
    }
}
