/// <summary>
/// Declares the callback shapes and the contract for an event dispatcher. Listeners are keyed
/// either by a string name or by an int ID, and they take either no argument or a CEvent. Listeners
/// can be added, removed, fired with or without data, or cleared.
/// </summary>
public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);

public interface IDispatcher
{
	void addEventListener(string eventName, EventHandlerFunction handler);
	void addEventListener(int eventID, EventHandlerFunction handler);
	void addEventListener(string eventName, DataEventHandlerFunction handler);
	void addEventListener(int eventID, DataEventHandlerFunction handler);
	
	void removeEventListener(string eventName, EventHandlerFunction handler);
	void removeEventListener(int eventID, EventHandlerFunction handler);
    void removeEventListener(string eventName, DataEventHandlerFunction handler);
	void removeEventListener(int eventID, DataEventHandlerFunction handler);
	
	/// <summary>
	/// Two firing families, dispatchEvent and dispatch, share the same four key and data overloads.
	/// </summary>
	void dispatchEvent(int eventID);
	void dispatchEvent(int eventID, object data);
    void dispatchEvent(string eventName);
	void dispatchEvent(string eventName, object data);
	
	void dispatch(int eventID);
	void dispatch(int eventID, object data);
    void dispatch(string eventName);
	void dispatch(string eventName, object data);
	
	void clearEvents();
}

/// <summary>
/// Event object passed to a DataEventHandlerFunction.
/// </summary>
public class CEvent
{
}
