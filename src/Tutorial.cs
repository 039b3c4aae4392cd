/*
 * Runs a timed tutorial only when the saved current level is 1. It locks every listed button and
 * the slider and shows a first hint after a delay. Hints then advance through next(), and
 * deactivate() restores the controls and clears the tutorial flag on the CarGameplay instance.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	private int level;
	public GameObject[] pointer;
	public GameObject msg_bar;
	public UnityEngine.UI.Text msg;
	public GameObject bttn;
	int step;
	public UnityEngine.UI.Button[] buttns;
	public UnityEngine.UI.Slider slider;
	private CarGameplay _cargameplay;

	// Use this for initialization
	void Start () {
		level=PlayerPrefs.GetInt("CurrentLevel");
		step=0;
		if(level==1)
		{
			for(int a=0;a<buttns.Length;a++)
			{
				buttns[a].interactable=false;
			}
			slider.interactable=false;
				StartCoroutine(StartTutorial());
		}
		_cargameplay=(CarGameplay)FindObjectOfType(typeof(CarGameplay));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// After 3.8 seconds, unlocks only the first button, so it is the one control the player can
	/// use.
	/// </summary>
	IEnumerator StartTutorial () {
	yield return new WaitForSeconds(3.8f);

		msg.text="Touch camera icon to change camera view ";
		msg_bar.SetActive(true);
		pointer[0].SetActive(true);
		buttns[0].interactable=true;
}
	/// <summary>
	/// Each call advances one step; the third call ends the tutorial, and later calls change
	/// nothing.
	/// </summary>
	public void next(){
		step++;
		if(step==1)
		{
			pointer[1].SetActive(false);
			pointer[2].SetActive(true);
			msg.text="Total number of Station Parkings left to reached";
		}
		else if(step==2)
		{
			pointer[2].SetActive(false);
			pointer[3].SetActive(true);
			msg.text="Keep an eye on speed to avoid collisions";
		}
		else if(step==3)
		{
			deactivate();
		}
	}
	public void deactivate(){
	gameObject.SetActive(false);
		_cargameplay._tutactive=false;
		slider.interactable=true;
		for(int a=0;a<buttns.Length;a++)
		{
			buttns[a].interactable=true;
		}
	}
}
