/*
 * Named integer codes 1 to 6 for refresh kinds, such as websites, parental controls, fullscreen,
 * printing, registration and bringing to front.
 */
namespace Web_Browser {
    
    public static class REFRESH_TYPE {
        
        public const int WEBSITES = 1;
        
        public const int PARENTAL = 2;
        
        public const int FULLSCREEN = 3;
        
        public const int PRINTING = 4;
        
        public const int REGISTER = 5;
        
        public const int PULLTOFRONT = 6;
    }
}
