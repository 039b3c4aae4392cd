using UnityEngine;

public enum DriveType {FL,FR,RL,RR,LL,RII}

/// <summary>
/// A track piece's settings: its station stop, road crossing and speed-limit sign, and the drive
/// and speed the train takes from it.
/// </summary>
public class Stoper : MonoBehaviour {
	public bool stoper,RoadCrossing,speedLimit,dualCurve;
	public DriveType trainDrive;
	public string TrainSpeedLimit;
	public int matNmber;
	public GameObject stationStop,roadCrossingObj,speedSign;
	// One sign material for each speed, 10 to 120, and a last one for any other value.
	public Material[] speedMats;

	// Shows only the parts that are set, and puts the speed's material on the sign.
	public void loadIngStopperSetUp()
	{
		stationStop.SetActive(stoper);
		roadCrossingObj.SetActive(RoadCrossing);
		speedSign.SetActive(speedLimit);
		if(speedLimit)
			speedSign.GetComponent<Renderer>().material=speedMats[matNmber];
	}
}
