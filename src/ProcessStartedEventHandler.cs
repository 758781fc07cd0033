/*
 * Callback signature that carries an integer process value when a process starts.
 */
namespace Web_Browser {
    
    public delegate void ProcessStartedEventHandler(int process);
}
