/*
 * At Start, adds a drag or click handler component chosen by the eventType set in the Inspector,
 * and adds nothing for None.
 */
using UnityEngine;
public class EventController : MonoBehaviour {

    [Header("事件类型")]
    public EventType eventType;
    [Header("序列号")]
    public int index = -1;
    // Use this for initialization
    void Start () {
		switch(eventType)
        {
            case EventType.None:
                break;
            case EventType.EventDrag:
                gameObject.AddComponent<Operation_Drag>();
                break;
            case EventType.EventClick:
                gameObject.AddComponent<Operation_Click>();
                break;
        }
	}
	
}
