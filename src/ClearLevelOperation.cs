/*
 * Destroys every child of this object when it wakes; Destroy is deferred, so childCount stays
 * fixed while the loop runs.
 */
using UnityEngine;

public class ClearLevelOperation : MonoBehaviour
{
    private void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
