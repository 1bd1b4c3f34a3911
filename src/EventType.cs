/// <summary>
/// What EventController adds to a level object on Start.
/// </summary>
public enum EventType
{
    None,
    EventDrag,
    EventClick
}
