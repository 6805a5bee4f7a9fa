/*
 * Holds shared settings: version, screen size in pixels, and the two direction values sprites
 * compare.
 */
using System;

namespace Welvetra
{
    public static class Globals
    {
        
        public static Version VERSION = new Version(0,2,0);

        public static int SCREENWIDTH = 1280;
        public static int SCREENHEIGHT = 720;

        public static int LEFT = 0;
        public static int RIGHT = 1;


    }
}
