/*
 * Each frame, reads the device orientation from DeviceRotation.Get, strips out where the forward
 * axis points, and logs the remaining roll angle in degrees from 0 to 360.
 */
using UnityEngine;

public class FlightControl : MonoBehaviour {

	public float calibrationValue;
	void Start () {

		// Stores the accelerometer y at start; nothing in this class reads it later.
		calibrationValue = Input.acceleration.y;
	}

	void Update()
	{
		
		Quaternion staticRotation = Quaternion.identity;
		Quaternion curRot = DeviceRotation.Get();
		
		// With identity as the reference, this undoes the rotation taking world forward to the
		// device's forward, leaving only the twist about that axis.
		Quaternion diffFromStatic = Quaternion.Inverse( Quaternion.FromToRotation(staticRotation * Vector3.forward,curRot * Vector3.forward));
		Quaternion normRot = diffFromStatic * curRot;

		float roll = normRot.eulerAngles.z ;

		Debug.Log(DeviceRotation.Get()+ "   ------     " + roll);
		
		
	}
}
