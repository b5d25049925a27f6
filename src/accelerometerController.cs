using UnityEngine;

public class accelerometerController : MonoBehaviour
{


    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {


        // Only the device's x acceleration drives steering; the z part of the vector is never
        // read.
        VehicleControl.steerAmount = new Vector2(Input.acceleration.x, -Input.acceleration.z).x;
       



	}
}
