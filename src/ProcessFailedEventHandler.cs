/*
 * Callback signature that carries an error message string when a process fails.
 */
namespace Web_Browser {
    
    public delegate void ProcessFailedEventHandler(string error);
}
