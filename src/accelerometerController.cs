using UnityEngine;

public class accelerometerController : MonoBehaviour
{


    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {


        // Only the device's x acceleration drives steering.
        VehicleControl.steerAmount = Input.acceleration.x;
       



	}
}
