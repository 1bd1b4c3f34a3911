/*
 * Switches between two assigned objects so that exactly one of OpenPhoto and ClosePhoto is active.
 * Both fields must be set.
 */
using UnityEngine;

public class FloorItem : MonoBehaviour
{
    public GameObject OpenPhoto;
    public GameObject ClosePhoto;

    public void OpenState()
    {
        OpenPhoto.SetActive(true);
        ClosePhoto.SetActive(false);
    }

    public void CloseState()
    {
        OpenPhoto.SetActive(false);
        ClosePhoto.SetActive(true);
    }
}
