/*
 * Named integer codes for colour schemes, with NORMAL as 0 and the others numbered 1 to 5.
 */
namespace Web_Browser {
    
    public static class ColorScheme {
        
        public const int BLUE = 1;
        
        public const int ORANGE = 2;
        
        public const int RAINBOW = 3;
        
        public const int GREEN = 4;
        
        public const int RED = 5;
        
        public const int NORMAL = 0;
    }
}
