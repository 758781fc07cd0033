/*
 * Callback signature that carries an integer process value when a process ends.
 */
namespace Web_Browser {
    
    public delegate void ProcessEndedEventHandler(int process);
}
