// Does the editor's part: builds the scene objects the scripts expect, sets the level from the first
// argument and runs frames, then hands each typed "next" or "skip" line to the tutorial.
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.SetInt("CurrentLevel", int.Parse(args[0]));
		BuildScene();
		PlayerLoop.RunFrame(0.1f);
		foreach(Stoper st in Object.FindObjectsOfType<Stoper>())
			Console.WriteLine(st.gameObject.name+" at "+st.transform.position+" scale "+st.transform.localScale
				+" shows ["+Names(new[]{st.stationStop,st.roadCrossingObj,st.speedSign}.Where(p => p.activeSelf))+"]"
				+(st.speedSign.activeSelf?" speed "+st.TrainSpeedLimit+" material "+st.speedSign.GetComponent<Renderer>().material.name:"")
				+" drive "+st.trainDrive+" dual "+st.dualCurve);
		Tutorial tutorial=(Tutorial)Object.FindObjectOfType(typeof(Tutorial));
		Console.WriteLine("start: "+State(tutorial));
		for(int f=1; f<40; f++)
			PlayerLoop.RunFrame(0.1f);
		Console.WriteLine("after 4 s: "+State(tutorial));
		for(string line; (line=Console.ReadLine())!=null; )
		{
			if(line=="next")
				tutorial.next();
			else if(line=="skip")
				tutorial.deactivate();
			Console.WriteLine(line+": "+State(tutorial));
		}
	}

	/// <summary>
	/// The gameplay object with its piece prefabs and five marker roots of 20 markers, odd markers
	/// mirrored; and the tutorial with its pointers, message bar, buttons and slider.
	/// </summary>
	public static void BuildScene()
	{
		Material[] mats=new[]{"10","30","40","50","60","80","100","120","other"}.Select(s => new Material{name="speed"+s}).ToArray();
		// Prefabs are assets, not scene objects: an inactive holder keeps them out of the frames.
		GameObject assets=new GameObject("prefabs");
		assets.SetActive(false);
		GameObject gameplay=new GameObject("gameplay");
		gameplay.AddComponent<CarGameplay>();
		loadGameBg bg=gameplay.AddComponent<loadGameBg>();
		bg.a=Prefabs(assets, "a", mats);
		bg.b=Prefabs(assets, "b", mats);
		bg.c=Prefabs(assets, "c", mats);
		bg.d=Prefabs(assets, "d", mats);
		bg.e=Prefabs(assets, "e", mats);
		bg.trackpathNumber=new GameObject[5];
		for(int type=0; type<5; type++)
		{
			bg.trackpathNumber[type]=new GameObject("track "+"abcde"[type]);
			for(int k=0; k<20; k++)
			{
				Transform marker=Child(bg.trackpathNumber[type], "abcde"[type]+"_"+k, true).transform;
				marker.position=new Vector3(k*10, 0, type*100);
				marker.rotation=new Quaternion(0, MathF.Sin(k*0.1f), 0, MathF.Cos(k*0.1f));
				marker.localScale=new Vector3(k%2==0?1:-1, 1, 2);
			}
		}

		GameObject tutorialObj=new GameObject("tutorial");
		Tutorial tutorial=tutorialObj.AddComponent<Tutorial>();
		tutorial.pointer=Enumerable.Range(0, 4).Select(k => Child(tutorialObj, "pointer"+k, false)).ToArray();
		tutorial.msg_bar=Child(tutorialObj, "message bar", false);
		tutorial.msg=tutorial.msg_bar.AddComponent<Text>();
		tutorial.bttn=Child(tutorialObj, "next button", true);
		tutorial.buttns=Enumerable.Range(0, 3).Select(k => new GameObject("button"+k).AddComponent<Button>()).ToArray();
		tutorial.slider=new GameObject("slider").AddComponent<Slider>();
	}

	static GameObject[] Prefabs(GameObject assets, string letter, Material[] mats)
	{
		GameObject[] prefabs=new GameObject[2];
		for(int k=0; k<2; k++)
		{
			prefabs[k]=Child(assets, letter+k, true);
			Stoper st=prefabs[k].AddComponent<Stoper>();
			st.stationStop=Child(prefabs[k], "station", false);
			st.roadCrossingObj=Child(prefabs[k], "crossing", false);
			st.speedSign=Child(prefabs[k], "sign", false);
			st.speedSign.AddComponent<Renderer>();
			st.speedMats=mats;
		}
		return prefabs;
	}

	static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child=new GameObject(name);
		child.SetActive(active);
		child.transform.parent=parent.transform;
		return child;
	}

	// What the player sees of the tutorial: the message, the pointers, and the controls unlocked.
	static string State(Tutorial t)
	{
		CarGameplay gameplay=(CarGameplay)Object.FindObjectOfType(typeof(CarGameplay));
		return "message \""+(t.msg_bar.activeInHierarchy?t.msg.text:"")+"\", pointers ["+Names(t.pointer.Where(p => p.activeInHierarchy))
			+"], tutorial "+(t.gameObject.activeSelf?"shows":"hidden")+", _tutactive "+gameplay._tutactive
			+", unlocked ["+Names(t.buttns.Append<Selectable>(t.slider).Where(c => c.interactable).Select(c => c.gameObject))+"]";
	}

	static string Names(IEnumerable<GameObject> objects)
	{
		return string.Join(" ", objects.Select(o => o.name));
	}
}
