/*
 * Callback signature that carries an error message when process access fails.
 */
namespace Web_Browser {
    
    public delegate void ProcessAccessFailedEventHandler(string error);
}
