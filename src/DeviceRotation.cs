using UnityEngine;

public static class DeviceRotation {

	public static Quaternion Get () {
		Input.gyro.enabled = true;
		Quaternion attitude = Input.gyro.attitude;
		//the gyro is right-handed: flip z and w into the engine's left-handed frame, then turn it so the device held upright looks forward
		return Quaternion.Euler (90, 0, 0) * new Quaternion (attitude.x, attitude.y, -attitude.z, -attitude.w);
	}
}
