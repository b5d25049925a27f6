/*
 * Spins the object 5 degrees about its local y axis every frame, so its speed follows the frame
 * rate.
 */
using UnityEngine;

public class RotationSccript : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        transform.Rotate(0f, 5f, 0f);
    }
}
