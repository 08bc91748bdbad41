/*
 * Scales coordinates written for an 800 by 480 reference screen to the current screen size.
 */
using UnityEngine;

namespace OldUtils
{
    public class Utils
    {
        public static float getX(float valX)
        {
            // For example, an input of 400 on a 1600-pixel-wide screen is 50 percent, which gives
            // 800 pixels.
            float perc = valX / 800f * 100f;
            return perc / 100f * Screen.width;
        }

        public static float getY(float valY)
        {
            float perc = valY / 480f * 100f;
            return perc / 100f * Screen.height;
        }

        public bool isBackKeyPressed()
        {
            return Input.GetKeyDown(KeyCode.Escape);
        }

        /// <summary>
        /// percX and percY compute the same values as getX and getY.
        /// </summary>
        public static float percX(float valX)
        {
            float perc = valX / 800f * 100f;
            return perc / 100f * Screen.width;
        }

        public static float percY(float valY)
        {
            float perc = valY / 480f * 100f;
            return perc / 100f * Screen.height;
        }
    }
}
